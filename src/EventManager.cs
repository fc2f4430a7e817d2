/*
 * Keeps the story's progress in static flags and reacts to named events, scans and information
 * requests. It writes Clarisse's text and icon, unlocks the player's abilities and generates
 * mails. Awake registers the instance as the shared _EventManager and subscribes Scanned to
 * PlayerScript.OnScann, so no scan reaches it before Awake. Every text is looked up through
 * TextManager by category and key, so a language must already be loaded with SwitchLanguague.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventManager : Manager
{
    public static bool SystemSecurity;
    public static bool interfaceMode;
    public static bool ClosePC;
    public static bool CheckNews;
    public static bool Mail_Alice_1;
    public static bool JackBlowMailOpen;
    public static bool JackBlowPolite;
    public static bool JackBlowInPolite;
    public static bool JackBlowNotReply;
    /// <summary>
    /// Raised by GenerateMail for each unread mail and shown by RefreshMails; nothing here lowers
    /// it.
    /// </summary>
    public static int nMessageUnRead;
    public static bool FirsMattScan;
    public static bool _CheckArm;
    public static bool _CheckLaser;
    public static bool CheckMainDevice;

    /// <summary>
    /// Clarisse's module: child 0 > child 0 holds her text, child 1 > child 0 her icon.
    /// </summary>
    [Header("Clarisse")]
    public GameObject CanvasClarisseInformation;
    public GameObject FlechitaText;
    public Sprite ClarisseIcon;
    [Header("PC")]
    public MailInboxScript Inbox;
    public Text MessagesUnRead;
    public GameObject SystemPopUp;
    [Header("New Day")]
    public TimeTransition _TimeTransition;

    void Awake()
    {
        _EventManager = this;
        PlayerScript.OnScann += Scanned;
    }

    /// <summary>
    /// Writes the event's text from Dialogues/Events/name and shows the information panel before
    /// unlocking anything. A name without a case below only changes the text.
    /// </summary>
    public void NextEvent(string name)
    {
        _PlayerScript.Activate();
        ClarisseText(_TextManager.GetTextDialogues("Events", name));
        _ScannerObjectTrigger.ActivateInformation();

        switch (name)
        {
            case "ScannMatt":
                PlayerScript.CanScann = true;
                FirsMattScan = true;
                break;
            case "CheckingComputer":
                PlayerScript.CanPc = true;
                PlayerScript.CanInformation = true;
                // Two mails, then RefreshMails. If both are unread and the count was 0, the label
                // reads "2".
                GenerateMail("Jack");
                GenerateMail("Alice");
                JackBlowMailOpen = true;
                Mail_Alice_1 = true;
                JackBlowPolite = true;
                JackBlowInPolite = true;
                JackBlowNotReply = true;
                CheckNews = true;
                ClosePC = true;
                _SO_Manager.NewMail();
                RefreshMails();
                break;
            case "CheckDevices":
                PlayerScript.CanScann = true;
                PlayerScript.CanInformation = true;
                PlayerScript.CanMainDevice = true;
                PlayerScript.CanGenerator = true;
                ScannerObjectTrigger.CanScannObjects = true;
                break;
            case "newDay":
                _TimeTransition.StartTransition();
                break;
        }
    }

    void GenerateMail(string remitente)
    {
        Inbox.GenerateMail(remitente, 1);
        // The mail just generated is now the first of the inbox.
        if (Inbox.transform.GetChild(0).GetComponent<Mail>().Unread)
        {
            nMessageUnRead++;
        }
    }

    /// <summary>
    /// Clarisse speaks the Scanner text for the object. Only the first scan of Matt enables scanned
    /// file 0; Arm and Laser set the flags that MaquinaCentralSelection.CheckLoads shows.
    /// </summary>
    void Scanned(string objectName)
    {
        ClarisseDialogue(_TextManager.GetTextDialogues("Scanner", objectName));

        switch (objectName)
        {
            case "Matt":
                if (FirsMattScan)
                {
                    FirsMattScan = false;
                    // His diary appears in Scanned Files.
                    _SO_Manager.EnableScannedFile(0);
                }
                break;
            case "Arm":
                _CheckArm = true;
                break;
            case "Laser":
                _CheckLaser = true;
                break;
        }
    }

    /// <summary>
    /// The computer opens only once CanPc is set; before that it gets its Information text like any
    /// other object.
    /// </summary>
    public void ObjectInformation(string objectName)
    {
        if (objectName == "Computer" && PlayerScript.CanPc)
        {
            PlayerScript.PcMode = true;
            _SO_Manager.PanelBase.SetActive(true);
            AudioSource pcAudio = _SO_Manager.GetComponent<AudioSource>();
            pcAudio.clip = SO_Manager._SoundEntrarPc;
            pcAudio.Play();
            InterfaceModeOn();
            ScannerObjectTrigger.ObjectActivate = false;
        }
        else
        {
            ClarisseDialogue(_TextManager.GetTextDialogues("Information", objectName));
        }
    }

    /// <summary>
    /// Clarisse warns the player and the system locks for 10 s.
    /// </summary>
    public void LaunchDisobey(string kind)
    {
        ClarisseText(_TextManager.GetTextDialogues("Disobey", kind));
        _ScannerObjectTrigger.ActivateInformation();
        SystemSecurity = true;
        Invoke("EndSystemSecurity", 10);
    }

    void EndSystemSecurity()
    {
        SystemSecurity = false;
    }

    public void LaunchSystemPopUp(string key)
    {
        SystemPopUp.SetActive(true);
        // Writes into the first Text found from the popup down through its active children.
        SystemPopUp.transform.GetComponentInChildren<Text>().text = _TextManager.GetTextDialogues("PopUps", key);
    }

    public void RefreshMails()
    {
        MessagesUnRead.text = nMessageUnRead.ToString();
    }

    public void InterfaceModeOn()
    {
        interfaceMode = true;
    }

    public void InterfaceModeOff()
    {
        interfaceMode = false;
    }

    public void switchImageToClarisse()
    {
        CanvasClarisseInformation.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = ClarisseIcon;
    }

    void ClarisseText(string text)
    {
        CanvasClarisseInformation.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = text;
    }

    /// <summary>
    /// Opens Clarisse's button with the text until the arrow (PlayerScript.CloseScannerTextPanel) closes it.
    /// </summary>
    void ClarisseDialogue(string text)
    {
        // Text first, then icon, arrow and the flag, before the button panel opens.
        ClarisseText(text);
        switchImageToClarisse();
        FlechitaText.SetActive(true);
        ScannerButtonPanel.DialogueOn = true;
        _ScannerButtonPanel.OnPointerEnter();
    }
}
