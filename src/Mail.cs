/*
 * Backs one inbox entry. Create shows the read or unread sprite and a "sender - date" label. It
 * also stores SO_Manager.panelMailsReads in the static ReadMail that OpenMail writes into, so
 * Create must run first. OpenMail fills that shared panel with the sender, message, matching icon
 * and any sent answer. It then marks the entry read, lowers EventManager.nMessageUnRead, and calls
 * RefreshMails and OpenMailRead. An empty sender raises a "Mails" disobey event instead.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class Mail : Manager {

    //=========================MAIL SPRITES===========================// 
    public Sprite MailLeido;
    public Sprite MailNoLeido;

    public Sprite JackIcon;
    public Sprite AliceIcon;
    public Sprite MattIcon;

    //=========================MAIL VARIABLES===========================//
    public bool Unread;
    public bool Answered;
    public string Remitente;
    public string Date;
    public string Message;
    public string AnswerSend;

    /// <summary>
    /// Shared by every Mail, so the panel stored by the latest Create is the one all entries open
    /// into.
    /// </summary>
    public static Transform ReadMail;

    public void Create()
    {
        ReadMail = SO_Manager.panelMailsReads;

        if (Unread)
        {
            GetComponent<Image>().sprite = MailNoLeido;
        }

        else
        {
            GetComponent<Image>().sprite = MailLeido;
        }

        GetComponentInChildren<Text>().text = Remitente + " - " + Date;
    }

    public void OpenMail()
    {
        if (Remitente == string.Empty)
        {
            _EventManager.LaunchDisobey("Mails");
            return;
        }

        Transform panelMail = ReadMail.transform.GetChild(0);
        Sprite icon = null;

        // Only Alice and Jack have cases; for any other sender icon stays null, and the check
        // below leaves the panel's previous image in place.
        switch (Remitente)
        {
            case "Dr. Alice Brook":
                icon = AliceIcon;
                break;
            case "Jack Blow":
                icon = JackIcon;
                break;
        }

        //EMISOR
        panelMail.GetChild(0).GetComponent<Text>().text = Remitente;
        //MESSAGE
        panelMail.GetChild(1).GetChild(0).GetComponent<Text>().text = Message;

        //ICON
        if (icon)
            panelMail.GetChild(2).GetComponent<Image>().sprite = icon;

        // When not answered, the reply text is not cleared, so it keeps whatever the last opened
        // mail put there.
        if (Answered) ReadMail.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = AnswerSend;


        //ALICE
        if (Remitente == "Dr. Alice Brook")
        {
            // The Alice branch also clears her own flag.
            EventManager.Mail_Alice_1 = false;

            // Decrements only while still unread, so reopening a read mail leaves the counter
            // unchanged.
            if (Unread) EventManager.nMessageUnRead--;
            Unread = false;
            GetComponent<Image>().sprite = MailLeido;

            _EventManager.RefreshMails();
            _SO_Manager.OpenMailRead(this);
        }
        //JACK
        else if (EventManager.JackBlowMailOpen && Remitente == "Jack Blow")
        {
            // This branch runs only while JackBlowMailOpen is set, and it clears the flag, so
            // later opens of a Jack mail take the last branch.
            EventManager.JackBlowMailOpen = false;

            Unread = false;
            GetComponent<Image>().sprite = MailLeido;
            EventManager.nMessageUnRead--;

            _EventManager.RefreshMails();
            _SO_Manager.OpenMailRead(this);
        }
        //RESTO
        else
        {
            if (Unread) EventManager.nMessageUnRead--;
            Unread = false;
            GetComponent<Image>().sprite = MailLeido;

            _EventManager.RefreshMails();
            _SO_Manager.OpenMailRead(this);
        }
    }
}
