/*
 * Animates the scanner button on hover. Entering always plays the message sound. Then, if the
 * player is active, interface mode is off or PC mode is on, and no Clarisse window is open, it
 * plays the in sound, sets the animator's "On" flag and marks activate. Exiting reverses this only
 * for an activated button with no dialogue running. It also hides the left module image and clears
 * that module's text and icon half a second later. Awake publishes the instance as
 * _ScannerButtonPanel so scanner triggers can call these handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScannerButtonPanel : Manager
{
    private AudioSource myAudio;

    public ClarisseInterfaceMenuManager _ClarisseInterface;

    public GameObject ModuloIzquierdaImageActivado;

    public GameObject ModuloIzquierda;
    public Sprite trans;

    public GameObject HighlightedNormal;
    public GameObject HighlightedScanner;

    /// <summary>
    /// Static and set in Start, so LaunchButton works only after an instance has started.
    /// </summary>
    private static Animator ScannerButtonAnim;

    [Header("Cursor")]
    public AudioSource _AudioOnPointerEnter;
    public static AudioClip _AudioIn;
    public static AudioClip _AudioOut;
    public static AudioClip _SoundMensaje;

    /// <summary>
    /// While true, OnPointerExit leaves the button open; CloseScannerTextPanel clears it before
    /// calling OnPointerExit.
    /// </summary>
    public static bool DialogueOn = false;

    /// <summary>
    /// Only an enter that switched the button on lets a later exit switch it off.
    /// </summary>
    private bool activate;

    private void Awake()
    {
        _ScannerButtonPanel = this;
    }

    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        ScannerButtonAnim = GetComponentInChildren<Animator>();
    }

    public void OnPointerEnter()
    {
        _AudioOnPointerEnter.clip = _SoundMensaje;
        _AudioOnPointerEnter.Play();

        if (PlayerScript.PlayerActivate)
        {
            if (!EventManager.interfaceMode || PlayerScript.PcMode)
            {
                if (_ClarisseInterface.currentWindow == null)
                {
                    myAudio.clip = _AudioIn;
                    myAudio.Play();

                    ScannerButtonAnim.SetBool("On", true);
                    activate = true;
                }
            }
        }
    }

    public void OnPointerExit()
    {
        if (_ClarisseInterface.currentWindow == null && activate && !DialogueOn)
        {
            myAudio.clip = _AudioOut;
            myAudio.Play();

            ScannerButtonAnim.SetBool("On", false);

            ModuloIzquierdaImageActivado.SetActive(false);
            activate = false;

            Invoke("RemoveClarisseText", 0.5f);
        }
    }

    void RemoveClarisseText()
    {
        ModuloIzquierda.transform.GetChild(0).GetComponentInChildren<Text>().text = string.Empty;
        ModuloIzquierda.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = trans;
    }

    /// <summary>
    /// Does not set activate, so a following OnPointerExit won't close a button opened only this
    /// way.
    /// </summary>
    public static void LaunchButton()
    {
        ScannerButtonAnim.SetBool("On", true);
    }

    public void ActivarModuloIzquierda()
    {
        ModuloIzquierdaImageActivado.SetActive(true);
    }

    public void HighlightedOn()
    {
        if (PlayerScript.CanScann)
        {
            if (PlayerScript.ScannerMode)
            {
                HighlightedScanner.SetActive(true);
                HighlightedNormal.SetActive(false);
            }

            else
            {
                HighlightedNormal.SetActive(true);
                HighlightedScanner.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Both branches hide both highlights, so the result is the same in either mode.
    /// </summary>
    public void HighlightedOff()
    {
        if (PlayerScript.CanScann)
        {
            if (PlayerScript.ScannerMode)
            {
                HighlightedScanner.SetActive(false);
                HighlightedNormal.SetActive(false);
            }

            else
            {
                HighlightedNormal.SetActive(false);
                HighlightedScanner.SetActive(false);
            }
        }
    }
}
