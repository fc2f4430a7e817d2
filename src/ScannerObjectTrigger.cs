/*
 * Base scanner trigger whose static fields are shared by every subclass, so only one object is
 * scanned or explained at a time. Hover plays a preview clip. A click either plays the sweep and,
 * two seconds later, passes ObjectName to PlayerScript.SendScann, or shows the object's
 * information. CloseScannerTextPanel ends a session: it clears the dialogue flag and text, closes
 * the scanner button, replays Escaner_Start for one second (except for Matt), and frees
 * ObjectActivate 0.2 s later. ActivateInformation opens the button and closes it at the next left
 * click.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScannerObjectTrigger : Manager {
    /// <summary>
    /// Set when a scan or information view begins and cleared only by ResetObjectActivate; while
    /// true, clicks on any trigger start nothing new.
    /// </summary>
    public static bool ObjectActivate;
    public static string ObjectName = null;

    public static GameObject ScannerCanvas = null;

    public static Animator CurrentAnimator = null;
    /// <summary>
    /// Holds the animator for StopAnim, because CurrentAnimator is cleared right after StopAnim is
    /// scheduled.
    /// </summary>
    Animator AuxAnimator;

    public static bool CanScannObjects;

    private void Awake()
    {
        // The first instance to wake keeps the _ScannerObjectTrigger slot.
        if (!_ScannerObjectTrigger)
        {
            _ScannerObjectTrigger = this;
        }
    }

    public virtual void OnPointerEnter()
    {
        _GameManager.ChangeCursosSelected();

        if (PlayerScript.ScannerMode)
        {
            if (CanScannObjects && !ObjectActivate)
            {
                GetComponentInParent<Animator>().Play("Escaner_Start");
            }
        }
        else
        {
            if (CanScannObjects && !ObjectActivate)
            {
                GetComponentInParent<Animator>().Play("Seleccionado");
            }
        }
    }

    public void OnPointerExit()
    {
        _GameManager.CahngeCursorNormal();

        // Equivalent to !ScannerMode || CurrentAnimator == null, so during a running scan the
        // object keeps its sweep animation when the pointer leaves.
        if ((PlayerScript.ScannerMode && CurrentAnimator == null) || !PlayerScript.ScannerMode)
        {
            GetComponentInParent<Animator>().Play("Escaner_Null");
        }
    }

    bool CancelChain;

    public virtual void OnClick()
    {
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
            return;
        }

        if (ScannerCanvas == null)
        {
            ScannerCanvas = _EventManager.CanvasClarisseInformation;
        }

        if (CurrentAnimator != null)
        {
            CurrentAnimator.Play("Escaner_Null");
        }

        if (PlayerScript.ScannerMode)
        {
            if (CanScannObjects && !ObjectActivate)
            {
                ObjectActivate = true;
                ObjectName = name;
                CurrentAnimator = GetComponentInParent<Animator>();

                CurrentAnimator.Play("Escaner_Barrido");

                Invoke("ActivateScanner", 2);
            }
        }
        else if (!ObjectActivate && PlayerScript.CanInformation)
        {
            ObjectActivate = true;
            ObjectName = name;
            _EventManager.ObjectInformation(ObjectName);
        }
    }

    public void ActivateScanner()
    {
        // If the player left scanner mode during the wait, nothing is sent.
        if (PlayerScript.ScannerMode)
        {
            PlayerScript.SendScann(ObjectName);
        }
    }

    public void ActivateInformation()
    {
        _EventManager.switchImageToClarisse();
        ScannerButtonPanel._ScannerButtonPanel.OnPointerEnter();

        StartCoroutine(StopInterfaceByClick());
    }

    public void CloseScannerTextPanel()
    {
        ScannerButtonPanel.DialogueOn = false;

        ScannerButtonPanel._ScannerButtonPanel.OnPointerExit();

        _EventManager.FlechitaText.SetActive(false);

        if (ScannerCanvas)
        {
            ScannerCanvas.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = string.Empty;
        }

        if (CurrentAnimator && ObjectName != "Matt")
        {
            CurrentAnimator.Play("Escaner_Start");
            AuxAnimator = CurrentAnimator;
            Invoke("StopAnim", 1f);
        }
        CurrentAnimator = null;
        ObjectName = null;
        
        // ObjectActivate stays true for 0.2 s, so OnClick ignores clicks during that window.
        Invoke("ResetObjectActivate", 0.2f);
    }

    void ResetObjectActivate()
    {
        ObjectActivate = false;
    }

    void StopAnim()
    {
        AuxAnimator.Play("Escaner_Null");
        AuxAnimator = null;
    }


    IEnumerator StopInterfaceByClick()
    {
        StartCoroutine(StopChain());
        yield return new WaitUntil(() => CancelChain);

        ScannerButtonPanel._ScannerButtonPanel.OnPointerExit();
    }

    IEnumerator StopChain()
    {
        // Runs synchronously before the caller's WaitUntil is first checked, so an earlier true
        // value cannot end that wait at once.
        CancelChain = false;

        yield return new WaitWhile(() => !Input.GetMouseButtonDown(0));

        CancelChain = true;
    }
}
