/*
 * Generator version of the scanner trigger, sharing its static state. Hovering previews
 * Escaner_Start in scanner mode, or Seleccionado otherwise and whenever CanGenerator is set. Under
 * SystemSecurity, a click only shows a System.Error popup. In scanner mode a click starts the
 * sweep and sends the scan two seconds later. Outside scanner mode, CanGenerator makes a click
 * open both generator canvases, launch the laser and enter interface mode; otherwise the object's
 * information is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScannerGeneratorTrigger : ScannerObjectTrigger {
    public GameObject CanvasGenerator;
    public GameObject CanvasGenerator2;
    public OndaSin Laser;

    public override void OnPointerEnter()
    {
        _GameManager.ChangeCursosSelected();

        if (PlayerScript.ScannerMode && CanScannObjects && !ObjectActivate)
        {
            GetComponentInParent<Animator>().Play("Escaner_Start");
        }
        else if ((!PlayerScript.ScannerMode && CanScannObjects && !ObjectActivate) || PlayerScript.CanGenerator)
        {
            GetComponentInParent<Animator>().Play("Seleccionado");
        }
    }

    public override void OnClick()
    {
        if (EventManager.SystemSecurity)
        {
            _EventManager.LaunchSystemPopUp("System.Error");
            return;
        }

        if (PlayerScript.ScannerMode)
        {
            if (ScannerCanvas == null)
            {
                // Found by tag here; since the field is static, the first trigger that sets it
                // decides it for all triggers.
                ScannerCanvas = GameObject.FindGameObjectWithTag("ScannerCanvas").transform.GetChild(0).GetChild(0).gameObject;
            }

            if (CurrentAnimator != null)
            {
                // Stops the previous scan target's animation before a new scan starts.
                CurrentAnimator.Play("Escaner_Null");
            }

            if (CanScannObjects && !ObjectActivate)
            {
                ObjectActivate = true;
                ObjectName = name;
                CurrentAnimator = GetComponentInParent<Animator>();

                CurrentAnimator.Play("Escaner_Barrido");

                Invoke("ActivateScanner", 2);
            }
        }
        else
        {
            if (PlayerScript.CanGenerator)
            {
                CanvasGenerator.SetActive(true);
                CanvasGenerator2.SetActive(true);
                Laser.Launch();
                
                _EventManager.InterfaceModeOn();
            }

            else
            {
                if (!ObjectActivate && PlayerScript.CanInformation)
                {
                    ObjectActivate = true;
                    ObjectName = name;
                    _EventManager.ObjectInformation(ObjectName);
                }
            }
        }
    }
}
