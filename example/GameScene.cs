// The host's part: builds the objects the scripts need at the child indexes they use, wires their
// fields as the inspector would, loads them and runs the player's commands. Clips, sprites and
// textures are named blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a new game under Host and wires its references, then loads it; Run then plays one command
/// per line, each followed by its frames.
/// </summary>
public static class GameScene
{
    /// <summary>A new game: the objects built, wired and loaded.</summary>
    public static void New()
    {
        // Comes first because it empties Host's object list and sets every static field of the
        // scripts' assembly back to its default. Without it, EventManager's story flags and the
        // shared manager references would carry over from a previous game. Every Obj call after it
        // registers its object with Host.
        Host.Reset(typeof(Manager).Assembly);

        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The three camera effects start disabled; scripts turn them on, and show lists each one
        // as on or off.
        camera.AddComponent<GlitchesContScript>().enabled = false;
        camera.AddComponent<EdgeFilterScript>().enabled = false;
        camera.AddComponent<CameraFilterPack_TV_Distorted>().enabled = false;

        var shw = Obj("SHW");
        var intro = shw.AddComponent<IntroGame>();
        // Host.Load skips objects built inactive, so their scripts get Awake only when
        // SetActive(true) is later called on them or, for an active child, on its inactive
        // ancestor.
        intro.Panel = Obj("Panel", shw, false);
        var options = Obj("Options", intro.Panel);
        Obj("IntroToggle", options).AddComponent<Toggle>();
        Obj("EventDropdown", options).AddComponent<Dropdown>();
        intro.Press = Obj("Press", shw);
        intro.Idioma = Obj("Idioma", shw, false);
        Obj("EN", intro.Idioma).AddComponent<Button>();
        Obj("ES", intro.Idioma).AddComponent<Button>();

        var logo = Obj("Logo", null, false);
        logo.AddComponent<StartGameAnimScript>();
        // Play only records the state name, which show prints; it is set now because the logo
        // stays inactive until something activates it.
        logo.AddComponent<Animator>().Play("Logo");

        var ia = Obj("IA");
        // IA_InterfaceText.IA_Text writes into this child's Text.
        ia.AddComponent<IA_InterfaceText>().IAText = Obj("IAText", ia).AddComponent<Text>();

        // The whole scene hangs under this inactive root. IA_InterfaceText's click turns it on,
        // and only then do the triggers, PC panels and Clarisse's canvas get Awake, except parts
        // that are still inactive themselves.
        var scene = Obj("Scene", null, false);
        var game = Obj("GameManager").AddComponent<GameManager>();
        game.SHW = shw;
        game.Logo = logo;
        game.IA = ia;
        game.Scene = scene;
        // These textures carry only a name, which show prints for the current cursor.
        game.Normal = new Texture2D("Normal");
        game.Pressed = new Texture2D("Pressed");
        game.Selected = new Texture2D("Selected");
        Obj("TextManager").AddComponent<TextManager>();

        // SoundManager.Awake copies these sources and clips into static fields of SoundManager,
        // SO_Manager and ScannerButtonPanel, so the other scripts can reach them only once this
        // object has been loaded.
        var sounds = Obj("SoundManager").AddComponent<SoundManager>();
        sounds.IntroMusicCanal1 = Source(sounds.gameObject, "LogoMusic");
        sounds.IntroMusicCanal3 = Source(sounds.gameObject, "IntroMusic");
        sounds.soundComandosConFundidoFinal = new AudioClip("ComandosConFundidoFinal");
        sounds.SoundCerrarPc = new AudioClip("CerrarPc");
        sounds.SoundEntrarPc = new AudioClip("EntrarPc");
        sounds.SoundEntrarVentana = new AudioClip("EntrarVentana");
        sounds.SoundCerrarVentana = new AudioClip("CerrarVentana");
        sounds.SoundVolverAtras = new AudioClip("VolverAtras");
        sounds.SoundRespuestaEmail = new AudioClip("RespuestaEmail");
        sounds.SoundShutdown = new AudioClip("Shutdown");
        sounds.SoundMensaje = new AudioClip("Mensaje");
        sounds.AudioIn = new AudioClip("ClarisseIn");
        sounds.AudioOut = new AudioClip("ClarisseOut");
        sounds.ScannerButtonSwap = new AudioClip("ScannerSwap");

        var events = Obj("EventManager").AddComponent<EventManager>();
        var player = Obj("Player").AddComponent<PlayerScript>();
        // Starts with no clip; SoundManager.Start passes the swap clip to the player through
        // SetAudioClips.
        player._AudioScannerButtonSwap = Source(player.gameObject, null);
        player.Normal = new Sprite("ButtonNormal");
        player.Scanner = new Sprite("ButtonScanner");

        // The scene objects: each trigger has its Animator on the parent.
        T Trigger<T>(string name) where T : ScannerObjectTrigger, new()
        {
            var anim = Obj(name + "Anim", scene);
            anim.AddComponent<Animator>();
            return Obj(name, anim).AddComponent<T>();
        }
        Trigger<ScannerMattTrigger>("Matt");
        Trigger<ScannerObjectTrigger>("Computer");
        Trigger<ScannerObjectTrigger>("Arm");
        Trigger<ScannerObjectTrigger>("Laser");
        var generator = Trigger<ScannerGeneratorTrigger>("Generator");
        generator.CanvasGenerator = Obj("CanvasGenerator", scene, false);
        generator.CanvasGenerator2 = Obj("CanvasGenerator2", scene, false);
        generator.Laser = Obj("GeneratorLaser", scene, false).AddComponent<OndaSin>();
        var device = Trigger<ScannerMainDeviceTrigger>("MainDevice");
        device.MainDevicePanel = Obj("MainDevicePanel", scene, false);
        var loads = device.MainDevicePanel.AddComponent<MaquinaCentralSelection>();
        loads.ArmLoad = Obj("ArmLoad", device.MainDevicePanel, false);
        loads.LaserLoad = Obj("LaserLoad", device.MainDevicePanel, false);

        // Clarisse: the module under the canvas tagged "ScannerCanvas", her button and the arrow.
        var canvas = Obj("ClarisseCanvas", scene);
        // FindGameObjectWithTag finds this canvas by the tag only while it is active in the
        // hierarchy, so not before the scene is shown.
        canvas.tag = "ScannerCanvas";
        var clarisse = Obj("ClarisseInterface", canvas);
        var module = Obj("ModuloIzquierda", clarisse);
        // TextBox must be built before IconBox. EventManager reaches the text as module child 0 >
        // child 0 and the icon as child 1 > child 0, so swapping these lines would make both
        // lookups return a null component.
        Obj("ClarisseText", Obj("TextBox", module)).AddComponent<Text>();
        Obj("ClarisseIcon", Obj("IconBox", module)).AddComponent<Image>();
        var button = Obj("ClarisseButton", canvas).AddComponent<ScannerButtonPanel>();
        // This first AudioSource, without a clip, is the one GetComponent<AudioSource> returns on
        // the button; the second is kept in _AudioOnPointerEnter.
        Source(button.gameObject, null);
        button._AudioOnPointerEnter = Source(button.gameObject, null);
        button._ClarisseInterface = clarisse.AddComponent<ClarisseInterfaceMenuManager>();
        button.ModuloIzquierda = module;
        button.ModuloIzquierdaImageActivado = Obj("ModuloIzquierdaActivado", clarisse, false);
        button.trans = new Sprite("trans");
        Obj("ButtonAnim", button.gameObject).AddComponent<Animator>();
        button.HighlightedNormal = Obj("HighlightedNormal", button.gameObject, false);
        button.HighlightedScanner = Obj("HighlightedScanner", button.gameObject, false);
        // EventManager writes Clarisse's text and icon through this module and shows the arrow
        // with each dialogue.
        events.CanvasClarisseInformation = module;
        events.FlechitaText = Obj("Flechita", canvas, false);
        events.ClarisseIcon = new Sprite("Clarisse");

        var scannerButton = Obj("ScannerButton", canvas);
        player.ScannerButton = scannerButton.AddComponent<Button>();
        // The button starts with the Scanner sprite, whose name show prints in brackets.
        scannerButton.AddComponent<Image>().sprite = player.Scanner;
        player.PanelScanner = Obj("ScannerPanel", scene, false);
        player._CursorScannerScript = Obj("ScannerCursor", scene, false);
        player._CursorScannerScript.AddComponent<CursorScannerScript>();

        BuildPc(Obj("PC", scene), events);
        events.SystemPopUp = Obj("SystemPopUp", scene, false);
        // The popup itself has no Text, so LaunchSystemPopUp's GetComponentInChildren finds this
        // child's.
        Obj("PopUpText", events.SystemPopUp).AddComponent<Text>();

        var transition = Obj("TimeTransition", scene);
        transition.AddComponent<Animator>();
        events._TimeTransition = transition.AddComponent<TimeTransition>();
        var clock = Obj("Clock", transition);
        clock.AddComponent<Animator>();
        clock.AddComponent<Text>();

        // Load sends Awake, then OnEnable, to each component of the active roots and their active
        // descendants, in creation order. Start and Update wait for the first Host.Frame, which
        // the first command runs.
        Host.Load();
    }

    /// <summary>
    /// Builds the PC under pc: an SO_Manager with an inactive desktop and inactive panels. It hands
    /// the inbox and the unread counter to events.
    /// </summary>
    static void BuildPc(GameObject pc, EventManager events)
    {
        var so = pc.AddComponent<SO_Manager>();
        // EventManager.ObjectInformation plays the PC's enter sound by setting the clip of this
        // source, the first AudioSource on the PC object.
        Source(pc, null);
        so.PanelBase = Obj("Desktop", pc, false);
        so.Hour = Obj("Hour", so.PanelBase).AddComponent<Text>();
        events.MessagesUnRead = Obj("UnreadCount", so.PanelBase).AddComponent<Text>();

        so.PanelMails = Obj("Mails", so.PanelBase, false);
        events.Inbox = Obj("Inbox", so.PanelMails).AddComponent<MailInboxScript>();
        Scroll(so.PanelMails, events.Inbox.gameObject);
        // Four slots become the Inbox's children Mail0 to Mail3. EventManager.GenerateMail reads
        // child 0's Mail right after generating a mail, so child 0 must hold a Mail.
        for (int i = 0; i < 4; i++)
        {
            var slot = Obj("Mail" + i, events.Inbox.gameObject);
            // Alpha 0 makes the slot's image fully transparent while the Image is still there.
            slot.AddComponent<Image>().color = new Color(1, 1, 1, 0);
            var mail = slot.AddComponent<Mail>();
            mail.MailLeido = new Sprite("MailLeido");
            mail.MailNoLeido = new Sprite("MailNoLeido");
            mail.JackIcon = new Sprite("JackIcon");
            mail.AliceIcon = new Sprite("AliceIcon");
            mail.MattIcon = new Sprite("MattIcon");
            Obj("Label", slot).AddComponent<Text>();
        }

        so.PanelMailsReads = Obj("MailRead", so.PanelBase, false);
        var read = so.PanelMailsReads.AddComponent<MailReadScript>();
        var content = Obj("MailContent", so.PanelMailsReads);
        Obj("Remitente", content).AddComponent<Text>();
        var message = Obj("Message", Obj("MessageBox", content));
        message.AddComponent<Text>();
        Obj("Icon", content).AddComponent<Image>();
        Obj("Answer", Obj("AnswerBox", so.PanelMailsReads)).AddComponent<Text>();
        Obj("ReplyButton", so.PanelMailsReads);
        read.ReplyPanel = Obj("ReplyPanel", so.PanelMailsReads, false);
        Obj("Sent", so.PanelMailsReads, false);
        Scroll(so.PanelMailsReads, message);

        so.PanelNews = Obj("News", so.PanelBase, false);
        so.PanelNews.AddComponent<NewsScript>();
        Obj("Titular", Obj("TitleBox", so.PanelNews)).AddComponent<Text>();
        var story = Obj("Noticia", Obj("Viewport", Obj("StoryBox", so.PanelNews)));
        story.AddComponent<Text>();
        Scroll(so.PanelNews, story);

        so.PanelProjects = Obj("Projects", so.PanelBase, false);
        Obj("TechArmFile", so.PanelProjects);
        so.PanelProjectOpen = Obj("TechArm", so.PanelBase, false);

        so.PanelScannedFiles = Obj("ScannedFiles", so.PanelBase, false);
        // Matt's diary entry starts inactive inside List > Content; EventManager calls
        // EnableScannedFile(0) after the first scan of Matt.
        Obj("MattDiaryFile", Obj("Content", Obj("List", so.PanelScannedFiles)), false);
        so.PanelScannedFilesMattDiarie = Obj("MattDiary", so.PanelBase, false);
        var diary = so.PanelScannedFilesMattDiarie.AddComponent<MattDiarie>();
        var top = Obj("Top", so.PanelScannedFilesMattDiarie);
        diary.Top = top.transform;
        Obj("DiaryTitle", Obj("TitleBar", top)).AddComponent<Text>();
        var pages = Obj("Pages", Obj("Pager", top));
        Obj("LeftArrow", pages);
        Obj("RightArrow", pages);
        Obj("PageNumber", pages).AddComponent<Text>();
        diary.Content = Obj("DiaryText", so.PanelScannedFilesMattDiarie).AddComponent<Text>();
    }

    /// <summary>
    /// Every object gets a RectTransform, which the cast in Scroll relies on. SetActive comes after
    /// SetParent so activity is judged under the parent. Before Host.Load it calls no Awake,
    /// because Host.Enable returns while nothing is loaded.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static AudioSource Source(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        // A null name leaves the source without a clip; any other name makes a clip of that name,
        // which AudioSource.Play prints.
        source.clip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    /// <summary>
    /// Gives the window's ResetScrollBar one text to reset; the cast holds because Obj always
    /// builds RectTransforms.
    /// </summary>
    static void Scroll(GameObject window, GameObject text) =>
        window.AddComponent<ResetScrollBar>()._Texts = new[] { (RectTransform)text.transform };

    /// <summary>Reads commands, one a line, until the input ends or the game quits.</summary>
    public static void Run(TextReader input)
    {
        string line;
        // Host.quit is checked before each read, so a command that calls Application.Quit ends the
        // loop before the next line is read.
        while (!Host.quit && (line = input.ReadLine()) != null)
        {
            // Blank lines run no command and no frame.
            if (line.Trim().Length == 0) continue;
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // An error ends only the current command. A failure inside a method called through
                // reflection arrives wrapped in TargetInvocationException, so the inner
                // exception's message is printed instead.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    /// <summary>Runs one command, then one frame (a wait, its frames).</summary>
    public static void Command(string line)
    {
        // Splits into at most three words, and the third keeps the rest of the line with its
        // spaces. For example, "ClarisseText text Hello there" sets that Text to "Hello there".
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (w[0])
        {
            case "key": Host.KeyDown(Enum.Parse<KeyCode>(w[1], true)); break;
            // Screen pixel coordinates, parsed with a dot as the decimal point.
            case "mouse": Host.MoveMouse(Number(w[1]), Number(w[2])); break;
            case "down": Host.MouseButton(true); break;
            case "up": Host.MouseButton(false); break;
            // Seconds become frames at the fixed deltaTime. At 0.1 s, "wait 2" gives 20 frames,
            // while "wait 0.04" rounds to 0 and runs no frame.
            case "wait": frames = (int)Math.Round(Number(w[1]) / Time.deltaTime); break;
            // With a name, prints that object's subtree with depths counted from 0; on its own,
            // prints every active root's subtree.
            case "show": Show(w.Length > 1 ? Active(Find(w[1]).transform, 0) : All()); break;
            // Any other first word names an object. With no member word, w[1] is out of range and
            // Run prints the error.
            default: Set(Find(w[0]), w[1], w.Length > 2 ? w[2] : null); break;
        }
        // Keys and presses set by the command are cleared at the end of the first frame, so only
        // that frame's Update sees them.
        for (int i = 0; i < frames; i++) Host.Frame();
    }

    /// <summary>
    /// Walks active objects depth first from the roots in creation order and returns the first with
    /// the name. An object that is inactive, or sits under an inactive parent, is not found. With
    /// repeated names, such as the four mail Labels, the earliest wins.
    /// </summary>
    public static GameObject Find(string name) =>
        All().Select(a => a.g).FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no active object " + name);

    static IEnumerable<(GameObject g, int depth)> All() => Host.roots.ToList().SelectMany(r => Active(r.transform, 0));

    static IEnumerable<(GameObject g, int depth)> Active(Transform t, int depth)
    {
        // An object whose own active flag is off hides its whole subtree, whatever its children's
        // flags say.
        if (!t.gameObject.activeSelf) yield break;
        yield return (t.gameObject, depth);
        for (int i = 0; i < t.childCount; i++)
            foreach (var a in Active(t.GetChild(i), depth + 1)) yield return a;
    }

    // What a Button, an EventTrigger or an animation event calls, or a value the player sets.
    static void Set(GameObject g, string member, string value)
    {
        // Tries the GameObject first, then its components in the order they were added, and the
        // first match wins. For example, "Clock text 9:00" passes over the GameObject,
        // RectTransform and Animator and sets the Text's text field.
        foreach (object target in new object[] { g }.Concat(g.GetComponents<Component>()))
        {
            Type type = target.GetType();
            // A method must match both the name and the arity: no parameters without a value, one
            // parameter with a value.
            MethodInfo m = type.GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (value == null ? 0 : 1));
            if (m != null)
            {
                // The string is converted to the parameter's type, as "false" becomes a bool for
                // SetActive.
                m.Invoke(target, value == null ? null : new[] { Convert(value, m.GetParameters()[0].ParameterType) });
                return;
            }
            FieldInfo f = type.GetField(member);
            PropertyInfo p = type.GetProperty(member);
            // With no value only methods count, so fields and properties are skipped and the next
            // target is tried.
            if (value == null) continue;
            if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
            if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
        }
        // Reached when no target has a matching method, field or writable property.
        throw new ArgumentException(g.name + " has no " + member);
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static object Convert(string value, Type type)
    {
        if (type == typeof(Vector3))
        {
            // A comma list of two or three numbers; "1,2" gives (1, 2, 0).
            float[] v = value.Split(',').Select(Number).ToArray();
            return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }
        // Other types go through Convert.ChangeType, such as "3" to int or "true" to bool.
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static void Show(IEnumerable<(GameObject g, int depth)> objects)
    {
        foreach (var (g, depth) in objects)
        {
            // Two spaces of indent per depth, so a root's child starts with two.
            string line = new string(' ', 2 * depth) + g.name;
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            Animator animator = g.GetComponent<Animator>();
            // Empty texts are left out. AddComponent starts public string fields as "", so a Text
            // nobody has written prints nothing.
            if (text && text.text != "") line += " \"" + text.text + "\"";
            if (image && image.sprite) line += " [" + image.sprite.name + "]";
            // The Animator prints its state, its bools and its layer weights.
            if (animator) line += " <" + animator + ">";
            // On the camera, each script is listed as on or off. Camera is not a MonoBehaviour, so
            // it is not listed itself.
            if (g.GetComponent<Camera>())
                line += " " + string.Join(" ", g.GetComponents<MonoBehaviour>().Select(b => b.GetType().Name + (b.enabled ? " on" : " off")));
            Console.WriteLine(line);
        }
        // Ends with the cursor texture's name, or none, and whether the cursor is hidden.
        Console.WriteLine("cursor: " + (Cursor.current ? Cursor.current.name : "none") + (Cursor.visible ? "" : " (hidden)"));
    }
}
