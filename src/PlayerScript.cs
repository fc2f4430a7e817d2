/*
 * Controls the player's scanner mode and shared capability flags. SwitchScannerMode is gated by
 * CanScann; it plays a swap sound and toggles between EnableScannerMode and DisableScannerMode,
 * which show or hide the scanner panel, the scanner cursor object and the camera's edge filter.
 * Other scripts read and write the static flags, and SendScann broadcasts a scanned object's name
 * to every OnScann subscriber.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlayerScript : Manager
{
    [Header("Scanner")]
    public GameObject PanelScanner;
    public GameObject _CursorScannerScript;
    public Button ScannerButton;
    public Sprite Normal;
    public Sprite Scanner;

    public static bool CanScann;
    public static bool CanPc;
    public static bool CanMainDevice;
    public static bool CanGenerator;
    public static bool CanInformation;
    public static bool PcMode;
    public static bool ScannerMode;
    /// <summary>
    /// Set by Activate and cleared by Disable; GameManager.Start clears it before play begins.
    /// </summary>
    public static bool PlayerActivate = false;

    public delegate void ScannAction(string ObjectScanned);
    public static event ScannAction OnScann;

    [Header("AudioSources")]
    public AudioSource _AudioScannerButtonSwap;
    public void SetAudioClips(AudioClip swap)
    {
        _AudioScannerButtonSwap.clip = swap;
    }
    void Awake()
    {
        _PlayerScript = this;
    }
    public static void SendScann(string objectScanned)
    {
        // With no subscribers, OnScann is null and the call does nothing.
        OnScann?.Invoke(objectScanned);
        
    }

    public void Activate()
    {
        PlayerActivate = true;
    }

    public void Disable()
    {
        PlayerActivate = false;
    }
    void EnableScannerMode()
    {
        // Calling Disable at the start and Activate at the end leaves PlayerActivate true once
        // scanner mode is on.
        Disable();
        ScannerButton.GetComponent<Image>().sprite = Normal;
        ScannerMode = true;
        PanelScanner.SetActive(true);
        EdgeFilterScript edgeFilter = Camera.main.GetComponent<EdgeFilterScript>();
        edgeFilter.enabled = true;
        edgeFilter.GreenAmplifier = 1.5f;
        _CursorScannerScript.SetActive(true);
        Cursor.visible = false;
        Activate();
    }
    /// <summary>
    /// Ramps GreenAmplifier up by adding the elapsed time each frame for two seconds, then fixes it
    /// at 2 and activates the player.
    /// </summary>
    IEnumerator ActivateScann(EdgeFilterScript edgeFilter)
    {
        float t = 0;
        while(t < 2)
        {
            edgeFilter.GreenAmplifier += t;
            yield return null;
            t += Time.deltaTime;
        }
        Activate();
        edgeFilter.GreenAmplifier = 2f;

    }
    public void DisableScannerMode()
    {
        ScannerMode = false;
        ScannerButton.GetComponent<Image>().sprite = Scanner;
        PanelScanner.SetActive(false);
        _CursorScannerScript.SetActive(false);
        Camera.main.GetComponent<EdgeFilterScript>().enabled = false;
        Cursor.visible = true;
        // Returns the object the scanner trigger currently tracks, if any, to its idle animation
        // state.
        if (ScannerObjectTrigger.CurrentAnimator)
        {
            ScannerObjectTrigger.CurrentAnimator.Play("Escaner_Null");
        }
        
    }
    public void SwitchScannerMode()
    {

        if (CanScann)
        {
            _AudioScannerButtonSwap.Play();
            if (!ScannerMode)
            {
                EnableScannerMode();
            }
            else
            {
                DisableScannerMode();
            }
        }
    }

    public void CloseScannerTextPanel()
    {
        _ScannerObjectTrigger.CloseScannerTextPanel();
    }


}
