/*
 * Fills the inbox's last child with the mail whose text key is remitente_n (remitente "Jack", n 1
 * gives "Jack_1"). It builds the entry through Mail.Create, makes it fully opaque and moves it to
 * the top of the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailInboxScript : Manager {

    public void GenerateMail(string remitente, int n) {
        Transform _Mail = transform.GetChild(transform.childCount - 1);
        Mail _MailScript = _Mail.GetComponent<Mail>();

        // Only the exact Status text "Unread" marks the mail unread.
        _MailScript.Unread = _TextManager.GetTextMails("Mails", remitente + '_' +  n, "Status") == "Unread";
        _MailScript.Remitente = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Remitente");
        _MailScript.Date = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Date");
        _MailScript.Message = _TextManager.GetTextMails("Mails", remitente + '_' + n, "Message");

        _MailScript.Create();

        _Mail.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        _Mail.SetAsFirstSibling();
    }
}
