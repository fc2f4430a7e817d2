/*
 * Matt version of the scanner trigger. Hover and click are gated on EventManager.FirsMattScan
 * instead of CanScannObjects, and a click does not check SystemSecurity. Outside scanner mode, a
 * click only stops the previous target's animation. StopScanner clears the current target and
 * frees ObjectActivate after 0.2 s without replaying any animation.
 */
using UnityEngine;

public class ScannerMattTrigger : ScannerObjectTrigger {
    
    public override void OnPointerEnter()
    {
        if (EventManager.FirsMattScan)
        {
            _GameManager.ChangeCursosSelected();

            if (PlayerScript.ScannerMode)
            {
                if (!ObjectActivate)
                {
                    GetComponentInParent<Animator>().Play("Escaner_Start");
                }
            }
            else
            {
                if (!ObjectActivate)
                {
                    GetComponentInParent<Animator>().Play("Seleccionado");
                }
            }
        }
    }

    public override void OnClick()
    {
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
            if (EventManager.FirsMattScan)
            {
                // Sets ObjectActivate without checking it first, so a new Matt scan can start
                // while another one is running.
                ObjectActivate = true;
                ObjectName = name;
                CurrentAnimator = GetComponentInParent<Animator>();

                CurrentAnimator.Play("Escaner_Barrido");

                Invoke("ActivateScanner", 2);
            }
        }
    }

    void StopScanner()
    {
        CurrentAnimator = null;
        ObjectName = null;

        Invoke("ResetObjectActivate", 0.2f);
    }
}
