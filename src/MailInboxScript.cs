using UnityEngine;
using UnityEngine.UI;

public class MailInboxScript : Manager {

    /// <summary>
    /// Fills the last child from text key remitente + '_' + n (for "Jack" and 2, "Jack_2") and
    /// moves it to the top, so the next call fills the next child up.
    /// </summary>
    public void GenerateMail(string remitente, int n) {
        Transform _Mail = transform.GetChild(transform.childCount - 1);
        Mail _Script = _Mail.GetComponent<Mail>();

        // Any Status other than "Unread" makes a read mail.
        _Script.Unread = _TextManager.GetTextMails("Mails", remitente + '_' +  n, "Status") == "Unread";
        _Script.Remitente = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Remitente");
        _Script.Date = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Date");
        _Script.Message = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Message");

        _Script.Create();

        _Mail.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        _Mail.SetAsFirstSibling();
    }
}
