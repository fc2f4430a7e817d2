/*
 * Runs the in-game computer desktop. Each Open method shows one window and brings it to the front,
 * unless EventManager.SystemSecurity is set, in which case a system popup appears instead; each
 * Close or Back method hides the window again. List and detail windows swap places by copying the
 * outgoing window's position to the incoming one, so the view does not seem to move. One
 * AudioSource plays every interface sound by swapping its clip before Play, using clips held in
 * static fields assigned from outside. Replying to a mail records the answer on the Mail object
 * and can clear story flags in EventManager.
 */
using UnityEngine.Networking;
using System;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine;

public class SO_Manager : Manager
{
    /// <summary>
    /// Fetched from the same GameObject in Awake; each Play replaces whatever clip was sounding.
    /// </summary>
    AudioSource MyAudio;
    public static AudioClip _SoundCerrarPc;
    public static AudioClip _SoundEntrarPc;
    public static AudioClip _SoundEntrarVentana;
    public static AudioClip _SoundCerrarVentana;
    public static AudioClip _SoundVolverAtras;
    public static AudioClip _SoundRespuestaEmail;
    public static AudioClip _SoundShutdown;
    public static AudioClip _SoundMensaje;

    public GameObject PanelBase;
    public GameObject PanelNews;
    [Header("Mails")]
    public GameObject PanelMails;
    public GameObject PanelMailsReads;
    /// <summary>
    /// Static copy of PanelMailsReads' transform, set in Awake, for use without an instance
    /// reference.
    /// </summary>
    public static Transform panelMailsReads;
    [Header("Scanned Files")]
    public GameObject PanelScannedFiles;
    public GameObject PanelScannedFilesMattDiarie;
    [Header("Projects")]
    public GameObject PanelProjects;
    public GameObject PanelProjectOpen;
    /// <summary>
    /// Mail shown in the read window; OpenMailRead sets it and Send updates it, so Send expects
    /// OpenMailRead to have run first.
    /// </summary>
    Mail MailOpen;
    public Text Hour;
    void Awake()
    {
        _SO_Manager = this;
        MyAudio = GetComponent<AudioSource>();
        panelMailsReads = PanelMailsReads.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the system clock as zero-padded hours and minutes, so 9:05 becomes 09:05.
        Hour.text = string.Format("{0:D2}:{1:D2}",DateTime.Now.Hour,DateTime.Now.Minute);
    }

    public void OpenMails()
    {
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
        }
        else
        {
            OpenWindowSound();
            PanelMails.SetActive(true);
            // Moving the panel to the last sibling makes Unity UI draw it above the other desktop
            // windows.
            PanelMails.transform.SetAsLastSibling();
        }

    }

    public void OpenNews()
    {
        
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
        }
        else
        {
            OpenWindowSound();
            PanelNews.SetActive(true);
            PanelNews.transform.SetAsLastSibling();
        }
    }

    public void OpenProjects()
    {
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
        }
        else
        {
            OpenWindowSound();
            PanelProjects.SetActive(true);
            PanelProjects.transform.SetAsLastSibling();
        }
    }
    public void OpenScannedFiles()
    {
        
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
        }
        else
        {
            OpenWindowSound();
            PanelScannedFiles.SetActive(true);
            PanelScannedFiles.transform.SetAsLastSibling();
        }
    }

    public void ClosePc()
    {
        PlayerScript.PcMode = false;
        MyAudio.clip = _SoundCerrarPc;
        MyAudio.Play();
        PanelBase.SetActive(false);
        EventManager.ClosePC = false;
        _EventManager.InterfaceModeOff();
    }

    public void CloseMails()
    {
        if(PanelMails.GetComponent<ResetScrollBar>())
        {
            PanelMails.GetComponent<ResetScrollBar>().ResetPosition();
        }
        CloseWindowSound();
        PanelMails.SetActive(false);
    }
    public void CloseNews()
    {
        if (PanelNews.GetComponent<ResetScrollBar>())
        {
            PanelNews.GetComponent<ResetScrollBar>().ResetPosition();
        }
        CloseWindowSound();
        PanelNews.SetActive(false);
    }
    public void CloseProjects()
    {
        CloseWindowSound();
        PanelProjects.SetActive(false);
    }

    public void CloseScannedFiles()
    {
        CloseWindowSound();
        PanelScannedFiles.SetActive(false);
    }

    void OpenWindowSound()
    {
        MyAudio.clip = _SoundEntrarVentana;
        MyAudio.Play();
    }
    void CloseWindowSound()
    {
        MyAudio.clip = _SoundCerrarVentana;
        MyAudio.Play();
    }

    public void ShutDown()
    {
        // ClosePc plays the close sound first, and switching the clip straight after replaces it,
        // so only the shutdown sound is heard.
        ClosePc();
        MyAudio.clip = _SoundShutdown;
        MyAudio.Play();
    }

    public void OpenMailRead(Mail mailOpen)
    {
        MailOpen = mailOpen;
        // Copies the mail's answered state into the read window before showing it; children 3 and
        // 4 of that window are hidden on every open.
        PanelMailsReads.GetComponent<MailReadScript>().Answered = MailOpen.Answered;
        PanelMailsReads.transform.GetChild(3).gameObject.SetActive(false);
        PanelMailsReads.transform.GetChild(4).gameObject.SetActive(false);
        OpenWindowSound();
        // The read window takes the list window's position, and BackMailRead and Send copy it back
        // the other way.
        PanelMailsReads.transform.position = PanelMails.transform.position;
        PanelMailsReads.SetActive(true);
        PanelMails.SetActive(false);
    }

    public void CloseReadMail()
    {
        if (PanelMailsReads.GetComponent<ResetScrollBar>())
        {
            PanelMailsReads.GetComponent<ResetScrollBar>().ResetPosition();
        }
        CloseWindowSound();
        // OpenMailRead never re-enables the reply panel, so hiding it here means the next mail
        // opens without it.
        PanelMailsReads.GetComponent<MailReadScript>().ReplyPanel.SetActive(false);
        PanelMailsReads.SetActive(false);
    }

    public void BackMailRead()
    {
        if (PanelMailsReads.GetComponent<ResetScrollBar>())
        {
            PanelMailsReads.GetComponent<ResetScrollBar>().ResetPosition();
        }
        MyAudio.clip = _SoundVolverAtras;
        MyAudio.Play();
        PanelMails.transform.position = PanelMailsReads.transform.position;
        PanelMails.SetActive(true);
        PanelMailsReads.GetComponent<MailReadScript>().ReplyPanel.SetActive(false);
        PanelMailsReads.SetActive(false);
    }

    public void Send()
    {
        MailOpen.Answered = true;
        PanelMailsReads.GetComponent<MailReadScript>().Answered = true;
        // The typed answer is stored on the Mail object, so it stays with that mail after the
        // window closes.
        MailOpen.AnswerSend = PanelMailsReads.GetComponent<MailReadScript>().TextAnswer.text;
        MyAudio.clip = _SoundRespuestaEmail;
        MyAudio.Play();
        PanelMails.transform.position = PanelMailsReads.transform.position;
        // Only for one fixed sender, and only while both JackBlowPolite and JackBlowInPolite are
        // true, nAnswer picks a flag to clear: 0 clears JackBlowPolite, 1 clears JackBlowInPolite,
        // 2 clears JackBlowNotReply, and other values change nothing. For example, nAnswer 1
        // leaves JackBlowPolite as the only one of the first two still true.
        if (PanelMailsReads.GetComponent<MailReadScript>().Remitente == "Jack Blow")
        { 
            if (EventManager.JackBlowPolite && EventManager.JackBlowInPolite)
            {
                switch (PanelMailsReads.GetComponent<MailReadScript>().nAnswer)
                {
                    case 0:
                        EventManager.JackBlowPolite = false;
                        break;
                    case 1:
                        EventManager.JackBlowInPolite = false;
                        break;
                    case 2:
                        EventManager.JackBlowNotReply = false;
                        break;
                }
            }
        }
        PanelMails.SetActive(true);
        PanelMailsReads.SetActive(false);
    }

    public void NewMail()
    {
        MyAudio.clip = _SoundMensaje;
        MyAudio.Play();
    }
    public void OpenProjectsTechArm()
    {
        OpenWindowSound();
        PanelProjectOpen.transform.position = PanelProjects.transform.position;
        PanelProjects.SetActive(false);
        PanelProjectOpen.SetActive(true);
    }
    public void CloseProjectOpen()
    {
        CloseWindowSound();
        PanelProjectOpen.SetActive(false);
    }

    public void BackProjectOpen()
    {
        MyAudio.clip = _SoundVolverAtras;
        MyAudio.Play();
        PanelProjects.transform.position = PanelProjectOpen.transform.position;
        PanelProjects.SetActive(true);
        PanelProjectOpen.SetActive(false);
    }

    public void OpenMattDiarie()
    {
        OpenWindowSound();
        PanelScannedFilesMattDiarie.transform.position = PanelScannedFiles.transform.position;
        PanelScannedFiles.SetActive(false);
        PanelScannedFilesMattDiarie.SetActive(true);
        PanelScannedFilesMattDiarie.GetComponent<MattDiarie>().Generate(1);
    }
    public void CloseMattDiarie()
    {
        CloseWindowSound();
        PanelScannedFilesMattDiarie.SetActive(false);
    }
    public void BackMattDiarie()
    {
        MyAudio.clip = _SoundVolverAtras;
        MyAudio.Play();
        PanelScannedFiles.transform.position = PanelScannedFilesMattDiarie.transform.position;
        PanelScannedFiles.SetActive(true);
        PanelScannedFilesMattDiarie.SetActive(false);
    }
    public void EnableScannedFile(int n)
    {
        // Enables the nth child two levels below the scanned files panel's first child; n must be
        // a valid child index, or GetChild throws.
        PanelScannedFiles.transform.GetChild(0).GetChild(0).GetChild(n).gameObject.SetActive(true);
    }


}
