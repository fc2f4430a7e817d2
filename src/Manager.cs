/*
 * Base class whose static fields give subclasses one shared instance of each manager. GameManager,
 * IntroGame, PlayerScript and SO_Manager assign their own field in Awake.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    public static EventManager _EventManager;
    public static PlayerScript _PlayerScript;
    public static TextManager _TextManager;
    public static GameManager _GameManager;
    public static SoundManager _SoundManager;
    public static StartGameAnimScript _StartGameAnimScript;
    public static SO_Manager _SO_Manager;
    public static IntroGame _IntroGame;
    public static ScannerObjectTrigger _ScannerObjectTrigger;
    public static MaquinaCentralSelection _MaquinaCentralScript;
    public static ClarisseInterfaceMenuManager _ClarisseInterfaceMenuManager;
    public static ScannerButtonPanel _ScannerButtonPanel;
}
