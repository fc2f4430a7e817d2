/*
 * In Awake, copies the inspector-set sources and clips into static fields of SoundManager,
 * SO_Manager and ScannerButtonPanel, which those classes then read. Start then hands the scanner
 * swap clip to the player.
 */
using UnityEngine;

public class SoundManager : Manager
{
    [Header("Intro")]
    public AudioSource IntroMusicCanal1;
    public AudioSource IntroMusicCanal3;
    public AudioClip soundComandosConFundidoFinal;
    public static AudioSource _IntroMusicCanal1;
    public static AudioSource _IntroMusicCanal3;
    public static AudioClip _soundComandosConFundidoFinal;

    [Header("PC")]
    public AudioClip SoundCerrarPc;
    public AudioClip SoundEntrarPc;
    public AudioClip SoundEntrarVentana;
    public AudioClip SoundCerrarVentana;
    public AudioClip SoundVolverAtras;
    public AudioClip SoundRespuestaEmail;
    public AudioClip SoundShutdown;
    public AudioClip SoundMensaje;

    [Header("Clarisse")]
    public AudioClip AudioIn;
    public AudioClip AudioOut;

    [Header("Player")]
    public AudioClip ScannerButtonSwap;

    void Awake()
    {
        _SoundManager = this;
        // Static clips are not serialized, so they are handed on from here.
        _IntroMusicCanal1 = IntroMusicCanal1;
        _IntroMusicCanal3 = IntroMusicCanal3;
        _soundComandosConFundidoFinal = soundComandosConFundidoFinal;

        SO_Manager._SoundCerrarPc = SoundCerrarPc;
        SO_Manager._SoundEntrarPc = SoundEntrarPc;
        SO_Manager._SoundEntrarVentana = SoundEntrarVentana;
        SO_Manager._SoundCerrarVentana = SoundCerrarVentana;
        SO_Manager._SoundVolverAtras = SoundVolverAtras;
        SO_Manager._SoundRespuestaEmail = SoundRespuestaEmail;
        SO_Manager._SoundShutdown = SoundShutdown;
        SO_Manager._SoundMensaje = SoundMensaje;

        ScannerButtonPanel._AudioIn = AudioIn;
        ScannerButtonPanel._AudioOut = AudioOut;
        // The same message clip also goes to SO_Manager above.
        ScannerButtonPanel._SoundMensaje = SoundMensaje;
    }

    /// <summary>
    /// Start follows the Awake calls of the scene load, so _PlayerScript can be used here.
    /// </summary>
    void Start()
    {
        _PlayerScript.SetAudioClips(ScannerButtonSwap);
    }
}
