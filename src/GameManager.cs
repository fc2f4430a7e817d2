/*
 * Drives the start of play and the mouse cursor. StartGame reads the intro menu's toggle and
 * dropdown once, then either shows the logo or skips to the scene and, two seconds later, passes
 * the chosen event name to the event manager. Each frame, Update picks the cursor texture from the
 * mouse button and the focus flag, which ChangeCursosSelected and CahngeCursorNormal set from
 * outside. Awake registers the instance in Manager's shared static field, and Start relies on
 * PlayerScript having done the same in its own Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : Manager
{
    /// <summary>
    /// Index of the starting event read by StartEvent; StartGame overwrites it with the dropdown's
    /// value, so the inspector value only counts until then.
    /// </summary>
    [Range(0, 4)]
    [Header("0: Dialogo Inicial")]
    [Header("1: ScannMatt")]
    [Header("2: CheckingComputer")]
    [Header("3: CheckDevices")]
    [Header("4: NewDay")]
    public int _Event;
    public static IA_InterfaceText _IA_Interface;
    public GameObject SHW;
    public GameObject Logo;
    public GameObject IA;
    public GameObject Scene;
    [Header("Cursor")]
    public Texture2D Normal;
    public Texture2D Pressed;
    public Texture2D Selected;
    /// <summary>
    /// Offset in pixels from each texture's top-left corner to the click point, set to (20, 20) in
    /// Awake for all three cursor textures.
    /// </summary>
    Vector2 CursorHotSpot;
    /// <summary>
    /// Latch that lets StartGame run its body only on the first call.
    /// </summary>
    bool cerrojo;
    bool focus;
    public bool intro = true;
    /// <summary>
    /// Holds a CursorState as an int, so Update calls Cursor.SetCursor only when the wanted state
    /// differs from the current one.
    /// </summary>
    public int estadoCursor;
    bool PuzlelightGenerator;
    bool PuzleMusic;
    bool PuzleCylinder;
    bool PuzleChess;
    bool PuzleAssemble;
    bool PuzleDraw;
    bool PuzleLaser;
    bool PuzleParagraph;
    bool PuzleMeasure;
    bool PuzleLauncher;
    private enum CursorState
    {
        Normal,
        Pressed,
        Selected
    }
    void Awake()
    {
        _GameManager = this;
        CursorHotSpot = new Vector2(20, 20);
    }
    void Start()
    {
        _PlayerScript.Disable();
       _PlayerScript.enabled = false;
    
    }
    void Update()
    {
        // Priority is pressed, then focused, then normal. For example, holding the button over a
        // focused object shows Pressed, and releasing it switches to Selected on the next frame.
        if (Input.GetMouseButton(0) && estadoCursor != (int)CursorState.Pressed)//CURSOR PULSADO
        {
            estadoCursor = (int)CursorState.Pressed;
            Cursor.SetCursor(Pressed, CursorHotSpot, CursorMode.Auto);
        }
        else if (estadoCursor != (int)CursorState.Selected && focus && !Input.GetMouseButton(0))//CURSOR EN FOCUS
        {
            estadoCursor = (int)CursorState.Selected;
            Cursor.SetCursor(Selected, CursorHotSpot, CursorMode.Auto);
        }
        else if (estadoCursor != (int)CursorState.Normal && !focus && !Input.GetMouseButton(0))//CURSOR NORMAL
        {
            estadoCursor = (int)CursorState.Normal;
            Cursor.SetCursor(Normal, CursorHotSpot, CursorMode.Auto);
        }
    }
    public void ChangeCursosSelected()
    {
        focus = true;
        Cursor.SetCursor(Selected, CursorHotSpot, CursorMode.Auto);
    }
    public void CahngeCursorNormal()
    {
        focus = false;
        Cursor.SetCursor(Normal, CursorHotSpot, CursorMode.Auto);
    }

    public void StartGame(string idioma)
    {
        if (!cerrojo)
        {
            Cursor.visible = false;
            cerrojo = true;
         Camera.main.GetComponent<GlitchesContScript>().Desactivate();
            // Reads the intro menu controls by fixed child indices, so reordering that hierarchy
            // breaks these lookups.
            intro = _IntroGame.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Toggle>().isOn;
            _Event = _IntroGame.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Dropdown>().value;
            Cursor.visible = false;
            if (!intro)
            {
                IA.SetActive(false);
                Scene.SetActive(true);
                Invoke(nameof(StartEvent), 2);
            }
            else
            {
                Logo.SetActive(true);
            }
            SHW.SetActive(false);
            _TextManager.SwitchLanguague(idioma);
        }
    }

    public static void StartIa()
    {
        _IA_Interface.gameObject.SetActive(true);
        _IA_Interface.IA_Text(_TextManager.GetTextDialogues("Tutorial", "IA"));
    }

    void StartEvent()
    {
        Cursor.visible = true;
        // Values outside 0 to 4 match no case, so no event starts.
        switch (_Event)
        {
            case 0:
                _EventManager.NextEvent("Matt001");
                break;
            case 1:
                _EventManager.NextEvent("ScannMatt");
                break;
            case 2:
                _EventManager.NextEvent("CheckingComputer");
                break;
            case 3:
                _EventManager.NextEvent("CheckDevices");
                break;
            case 4:
                _EventManager.NextEvent("newDay");
                break;
        }
    }
}
