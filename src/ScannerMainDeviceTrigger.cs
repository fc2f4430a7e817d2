/*
 * Main device version of the scanner trigger. Hovering picks one animator layer from the arm and
 * laser checks, then plays Escaner_Start in scanner mode or Seleccionado otherwise. If neither
 * check is done and CheckMainDevice is unset, nothing plays. In scanner mode, CheckMainDevice
 * allows both the hover and the scan even when CanScannObjects is false. A scan click waits four
 * seconds before sending. Outside scanner mode, a click opens the main device panel once, tracked
 * by MainDeviceOpen, and runs CheckLoads half a second later. When the panel cannot open, the
 * click falls back to object information.
 */
using UnityEngine;

public class ScannerMainDeviceTrigger : ScannerObjectTrigger
{
    public GameObject MainDevicePanel;
    /// <summary>
    /// Set only in OnPointerEnter.
    /// </summary>
    private Animator MyAnim;

    /// <summary>
    /// Static, so the panel can be open only once across all instances; nothing in this class sets
    /// it back to false.
    /// </summary>
    public static bool MainDeviceOpen = false;

    public override void OnPointerEnter()
    {
        _GameManager.ChangeCursosSelected();

        if (PlayerScript.ScannerMode)
        {
            if ((CanScannObjects || EventManager.CheckMainDevice) && !ObjectActivate)
            {
                MyAnim = GetComponentInParent<Animator>();

                // Uses layer 1 when both checks are done or CheckMainDevice is set, layer 2 with
                // only the arm, and layer 3 with only the laser. The other two weights are zeroed
                // so a single layer drives the clip.
                if ((EventManager._CheckArm && EventManager._CheckLaser) || EventManager.CheckMainDevice)
                {
                    MyAnim.SetLayerWeight(1, 1);
                    MyAnim.SetLayerWeight(2, 0);
                    MyAnim.SetLayerWeight(3, 0);

                    MyAnim.Play("Escaner_Start");
                }

                else if (EventManager._CheckArm && !EventManager._CheckLaser)
                {
                    MyAnim.SetLayerWeight(1, 0);
                    MyAnim.SetLayerWeight(2, 1);
                    MyAnim.SetLayerWeight(3, 0);

                    MyAnim.Play("Escaner_Start");
                }

                else if (!EventManager._CheckArm && EventManager._CheckLaser)
                {
                    MyAnim.SetLayerWeight(1, 0);
                    MyAnim.SetLayerWeight(2, 0);
                    MyAnim.SetLayerWeight(3, 1);

                    MyAnim.Play("Escaner_Start");
                }
            }
        }
        else
        {
            // Outside scanner mode, CheckMainDevice alone is not enough; CanScannObjects must be
            // set.
            if (CanScannObjects && !ObjectActivate)
            {
                MyAnim = GetComponentInParent<Animator>();

                if ((EventManager._CheckArm && EventManager._CheckLaser) || EventManager.CheckMainDevice)
                {
                    MyAnim.SetLayerWeight(1, 1);
                    MyAnim.SetLayerWeight(2, 0);
                    MyAnim.SetLayerWeight(3, 0);

                    MyAnim.Play("Seleccionado");
                }

                else if (EventManager._CheckArm && !EventManager._CheckLaser)
                {
                    MyAnim.SetLayerWeight(1, 0);
                    MyAnim.SetLayerWeight(2, 1);
                    MyAnim.SetLayerWeight(3, 0);

                    MyAnim.Play("Seleccionado");
                }

                else if (!EventManager._CheckArm && EventManager._CheckLaser)
                {
                    MyAnim.SetLayerWeight(1, 0);
                    MyAnim.SetLayerWeight(2, 0);
                    MyAnim.SetLayerWeight(3, 1);

                    MyAnim.Play("Seleccionado");
                }
            }
        }
    }

    public override void OnClick()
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

        // With scanner mode on but a scan already running, control reaches the else branch. Its
        // first path needs scanner mode off and its second needs ObjectActivate false, so the
        // click does nothing.
        if (PlayerScript.ScannerMode && !ObjectActivate)
        {
            if (CanScannObjects || EventManager.CheckMainDevice)
            {
                ObjectActivate = true;
                ObjectName = name;

                CurrentAnimator = GetComponentInParent<Animator>();
                CurrentAnimator.Play("Escaner_Barrido");

                // Waits four seconds here, twice as long as the other triggers, before
                // ActivateScanner sends the name.
                Invoke("ActivateScanner", 4);
            }
        }
        else
        {
            if (PlayerScript.CanMainDevice && !MainDeviceOpen && !PlayerScript.ScannerMode)
            {
                MainDeviceOpen = true;
                MainDevicePanel.SetActive(true);

                _EventManager.InterfaceModeOn();
                // The delay also makes CheckLoads run after InterfaceModeOn has been applied.
                Invoke("LaunchCheckLoads", 0.5f);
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

    //Se lanza con un Invoke porque no hay manera de lanzar el CheckLoad sin que salten problemas con el accessCode
    void LaunchCheckLoads()
    {
        _MaquinaCentralScript.CheckLoads();
    }
}
