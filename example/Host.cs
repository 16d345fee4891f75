/*
 * Builds the Title and GameScene object trees in code when the engine loads them, wiring each
 * button and scrollbar to a game script method and then filling every still-empty public field by
 * its name, so scripts that name the same object share it. The static lists are reset by begin at
 * the start of each build and then read by command and screen, so they describe the scene last
 * built. command turns a line into a click, hover, leave, press, drag, scrollbar set or wait on
 * the first visible object of that name, refusing objects covered by a shown blocker, then runs
 * one second of frames. screen renders the loaded scene as text and clears the sound list, so each
 * screen shows only sounds started since the last one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scenes "Title" and "GameScene" from the game's own classes,
/// as their scene files would hold them, runs frames and turns typed commands into clicks.
/// </summary>
public static class Host
{
    // The loaded scene's objects by name: scripts that name one thing share it.
    static Dictionary<string, Object> named;
    // Panels, views, paintings and images that the screen lists while they show.
    static List<GameObject> panels;
    // Music and ambience loops that the screen lists above volume 0.
    static List<AudioSource> loops;
    // Click blockers: while one shows, the buttons under its parent cannot be reached.
    static List<GameObject> blockers;

    public static void start()
    {
        // Engine.load calls the builder by scene name, so both must be registered before the first
        // load.
        SceneManager.scenes["Title"] = title;
        SceneManager.scenes["GameScene"] = game;
        SceneManager.LoadScene("Title");
        // LoadScene only records the request; this tick builds Title and runs Awake, Start and one
        // Update, so named and the lists exist before the first screen() reads them.
        Engine.tick();
    }

    static GameObject obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        // A later object of the same name replaces the earlier one in named, so get, shows and
        // thing see the last one made, while visible searches every object; backBtn, up, down and
        // backToPhoneMenu are made more than once.
        named[name] = go;
        return go;
    }

    static T add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return obj(name, parent, active).AddComponent<T>();
    }

    static UnityAction call(object target, string method)
    {
        // Binds a parameterless void method of target by its name, as in openLetter; a name that
        // target lacks throws while the scene is built.
        return (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, method);
    }

    static GameObject button(string name, GameObject parent, UnityAction click, bool active = true)
    {
        Button b = add<Button>(name, parent, active);
        b.onClick.AddListener(click);
        b.gameObject.AddComponent<buttonHover>();
        b.gameObject.AddComponent<buttonDeselectOnExit>();
        b.gameObject.AddComponent<buttonHoverExit>();
        return b.gameObject;
    }

    static Scrollbar bar(string name, GameObject parent, UnityAction scroll, UnityAction press)
    {
        Scrollbar s = add<Scrollbar>(name, parent);
        // The new float is dropped so a parameterless game method can listen; it fires only when
        // the clamped value changes.
        s.onValueChanged.AddListener(v => scroll());
        s.gameObject.AddComponent<PressHandler>().OnPress.AddListener(press);
        s.gameObject.AddComponent<buttonDeselectOnExit>();
        return s;
    }

    // The object of that name, or the component of that type on it; art and sound are blank
    // placeholders that carry the name.
    static Object thing(string name, System.Type type)
    {
        // Assets are stored under "asset " plus the name, so a Sprite field named like an object
        // does not replace that GameObject in named, and every field with that name shares one
        // asset.
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            if (!named.ContainsKey("asset " + name))
            {
                named["asset " + name] = (Object)System.Activator.CreateInstance(type);
                named["asset " + name].name = name;
            }
            return named["asset " + name];
        }
        // An existing object of that name is reused, else a new active root object is made; the
        // component is taken if present or added, so two scripts with an Image field named bg
        // share one Image.
        GameObject go = named.ContainsKey(name) ? (GameObject)named[name] : obj(name);
        if (type == typeof(GameObject))
            return go;
        return go.GetComponent(type) ?? go.AddComponent(type);
    }

    // Sets every public field that the scene left empty, by its name; arrays are empty.
    static void fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields the builder already set, such as muteAllBtn, keep their value; fields of
            // other types, strings among them, are left as they are.
            if (f.GetValue(c) != null)
                continue;
            if (f.FieldType.IsArray)
                f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (typeof(Object).IsAssignableFrom(f.FieldType))
                f.SetValue(c, thing(f.Name, f.FieldType));
        }
    }

    static void set(object target, string field, object value)
    {
        // Writes a public instance field named at run time, for the numbered fields number1 to
        // number5 that a loop cannot name directly.
        target.GetType().GetField(field).SetValue(target, value);
    }

    static T get<T>(string name) where T : Component
    {
        // Throws when name is not in named; gives null when the object lacks that component.
        return ((GameObject)named[name]).GetComponent<T>();
    }

    static void begin()
    {
        // Each build starts empty; every builder calls this before making any object, as obj
        // writes into named.
        named = new Dictionary<string, Object>();
        panels = new List<GameObject>();
        loops = new List<AudioSource>();
        blockers = new List<GameObject>();
    }

    static void finish(params string[] loopNames)
    {
        // Added before fill so their own public fields are filled as well; the EventSystem lets
        // EventSystem.current and the click command find one.
        add<fontFix>("fontFix");
        add<audioMaster>("audioMaster");
        add<EventSystem>("EventSystem");
        // The snapshot is needed because thing can create objects while fill runs; components on
        // objects created that way are not in it and so are not filled.
        foreach (Component c in Engine.objects.SelectMany(o => o.GetComponents<Component>()).ToList())
            fill(c);
        // Each name must by now be in named, made by the builder or by fill, or get throws.
        foreach (string name in loopNames)
            loops.Add(get<AudioSource>(name));
    }

    static void title()
    {
        begin();
        GameObject front = add<CanvasGroup>("frontPage").gameObject;
        TitlePage page = add<TitlePage>("TitlePage");
        loadGameTransition transition = add<loadGameTransition>("loadGameTransition");
        soundSettingsTitle sound = add<soundSettingsTitle>("soundSettingsTitle");
        link link = add<link>("link");

        button("newGame", obj("newGamePanel", front), page.newGame);
        // The loadGame button starts inside an inactive panel, so it is neither listed nor
        // clickable until its panel is shown.
        transition.m_Button = button("loadGame", obj("loadGamePanel", front, false), page.loadGame).GetComponent<Button>();
        button("aboutBtn", front, page.aboutBtn);
        button("creditsBtn", front, page.creditsBtn);
        button("soundOpen", front, page.soundOpen);
        panels.Add(obj("about", front, false));
        panels.Add(obj("credits", front, false));
        // Both back buttons share a name, so a command reaches them as about/backBtn and
        // credits/backBtn, and named holds the credits one.
        button("backBtn", panels[0], page.backBtn);
        button("backBtn", panels[1], page.backBtn);

        GameObject mute = obj("muteWindow", front, false);
        panels.Add(mute);
        button("soundClose", mute, page.soundClose);
        sound.muteAllBtn = button("MuteAll", mute, sound.muteAll);
        sound.soundBarMusic = bar("soundBarMusic", mute, sound.musicScroll, sound.musicBarClick);
        sound.soundBarAmbi = bar("soundBarAmbi", mute, sound.ambiScroll, sound.ambiBarClick);
        sound.soundBarSFX = bar("soundBarSFX", mute, sound.sfxScroll, sound.sfxBarClick);
        // While anticlick shows, covered refuses every control under front, including those in the
        // about, credits and mute panels.
        blockers.Add(obj("anticlick", front, false));

        link.Field = add<InputField>("LinkInputField", front);
        button("OpenLinkJSPlugin", front, link.OpenLinkJSPlugin);
        button("facebook", front, link.OpenLinkJSPlugin).AddComponent<fbLink>();
        button("twitter", front, link.OpenLinkJSPlugin).AddComponent<twitter>();
        button("itch", front, link.OpenLinkJSPlugin).AddComponent<itchPartTwo>();

        // The title's music and ambience sources are shared by the transition and the sound
        // settings, so a volume set through one is what the other reads.
        transition.music = sound.musicTitle = add<AudioSource>("musicTitle");
        transition.ambi = sound.ambiTitle = add<AudioSource>("ambiTitle");
        finish("musicTitle", "ambiTitle");
    }

    static void game()
    {
        begin();
        loadText text = add<loadText>("loadText");
        items items = add<items>("items");
        add<conditions>("conditions");
        add<iconsUpdate>("iconsUpdate");
        add<loadLocation>("loadLocation");
        soundFX fx = add<soundFX>("soundFX");
        add<soundAmbi>("soundAmbi");
        add<soundMusic>("soundMusic");
        settingsBtn settings = add<settingsBtn>("settingsBtn");

        // The scene script is read from the folder of the running program, not the working folder;
        // a missing file throws while GameScene is built.
        text.scenes = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "scenes.txt")));
        panels.Add(add<CanvasGroup>("fadeImage").gameObject);
        scrollStopDrag scroll = add<scrollStopDrag>("pageScroll");
        GameObject page = obj("sceneTextAndChoices", scroll.gameObject);
        page.AddComponent<VerticalLayoutGroup>();
        scroll.content = (RectTransform)page.transform;
        // The choices sit under the page text, so the end screen hides them with it.
        GameObject sceneText = add<TextMeshProUGUI>("sceneText", page).gameObject;
        // Eight choice buttons share ChangeScene, which gets no argument; click sets the button as
        // selected before invoking it.
        for (int i = 1; i <= 8; i++)
            add<TextMeshProUGUI>("sceneChoice" + i, button("choiceBtn" + i, sceneText, text.ChangeScene));
        obj("sceneEnd", null, false);
        add<TextMeshProUGUI>("pageNumberUI").text = "#1401";

        // Inventory: a button for each item, its flash icon on it, and its view with a close button.
        foreach (string item in new[] { "letter", "busPass", "merciaPhone", "dectPhone", "boots", "daisyNote", "fayDiary", "sleepingPotion", "meat" })
        {
            // letter becomes Letter and busPass BusPass, giving method names such as openBusPass
            // and closeBusPass; the item buttons start hidden, and only the three items held from
            // the start get an active Flash child, which screen marks with a star.
            string title = char.ToUpper(item[0]) + item.Substring(1);
            // The items held from the start flash as new.
            obj(item + "Flash", button(item + "Btn", null, call(items, "open" + title), false), item == "letter" || item == "busPass" || item == "merciaPhone");
            panels.Add(obj(item, null, false));
            button("close" + title, panels.Last(), call(items, "close" + title));
        }
        // merciaPhone here is the phone's view made in the loop, not its button merciaPhoneBtn.
        GameObject phone = (GameObject)named["merciaPhone"];
        GameObject menu = obj("phoneMenu", phone);
        GameObject hide = obj("menuToHideWhenMessagesOpen", menu);
        button("phoneCheckMessage", hide, items.phoneCheckMessage);
        button("phoneCall", hide, items.phoneCall);
        button("phoneInternet", hide, items.phoneInternet);
        GameObject messages = obj("messages", menu, false);
        button("phoneMessageDave", messages, items.phoneMessageDave);
        button("phoneMessageClairebear", messages, items.phoneMessageClairebear);
        panels.Add(menu);
        // Each of the five screens gets its own backToPhoneMenu button; when more than one shows,
        // screen lists them as parent/backToPhoneMenu, the form click needs.
        foreach (GameObject screen in new[] { messages, obj("callMenu", phone, false), obj("internetMenu", phone, false), obj("messageDave", phone, false), obj("messageClairebear", phone, false) })
        {
            button("backToPhoneMenu", screen, items.backToPhoneMenu);
            panels.Add(screen);
        }
        // bobsNumber starts hidden and emptyNumber shown, both inside callMenu.
        panels.Add(obj("bobsNumber", (GameObject)named["callMenu"], false));
        obj("emptyNumber", (GameObject)named["callMenu"]);

        GameObject dect = (GameObject)named["dectPhone"];
        GameObject directory = obj("directory", dect);
        button("dectPhoneBobBtn", directory, items.phoneBob, false);
        button("dectPhoneElfBtn", directory, items.phoneElf, false);
        foreach (string screen in new[] { "dectDescription", "callingElf", "callingBob", "elfAnswer", "elfDisconnected" })
            panels.Add(obj(screen, dect, false));

        // The keypad lock and the door wheels.
        GameObject code = obj("code", null, false);
        lockCombo combo = code.AddComponent<lockCombo>();
        // Each press button calls the lockCombo method of the same name, such as pressSeven.
        foreach (string digit in new[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" })
            button("press" + digit, code, call(combo, "press" + digit));
        button("clear", code, combo.clear);
        button("enter", code, combo.enter);
        // keypad1 to keypad5 go into lockCombo's fields number1 to number5, and screen's keypad
        // field joins their texts.
        for (int i = 1; i <= 5; i++)
        {
            set(combo, "number" + i, add<TextMeshProUGUI>("keypad" + i, code));
            add<Image>("input" + i, code);
        }
        obj("lightGreen", code, false);
        obj("lightRed", code, false);
        // While antiClickButtons shows, covered refuses every keypad button, as they all sit under
        // code.
        blockers.Add(obj("antiClickButtons", code, false));

        GameObject door = obj("lockedDoor", null, false);
        lockedDoor wheels = door.AddComponent<lockedDoor>();
        // Each of the four wheels has its own up and down button wired to the same two methods, so
        // Number (2)/up reaches the second wheel's; screen's wheels field joins wheel1 to wheel4,
        // starting as 0000.
        for (int i = 1; i <= 4; i++)
        {
            GameObject number = obj("Number (" + i + ")", door);
            button("up", number, wheels.increaseNumber);
            button("down", number, wheels.decreaseNumber);
            TextMeshProUGUI digit = add<TextMeshProUGUI>("wheel" + i, number);
            digit.text = "0";
            set(wheels, "number" + i, digit);
            GameObject reel = obj("number" + i + "Reel", number);
            // Three panels per reel sit at y 0, 620 and -620; all are named panel, so named holds
            // only the last.
            foreach (float y in new[] { 0f, 620f, -620f })
                ((RectTransform)obj("panel", reel).transform).anchoredPosition = new Vector2(0, y);
        }
        // While it shows, covered refuses the up and down buttons, as they sit under lockedDoor.
        blockers.Add(obj("anticlick", door, false));
        panels.Add(code);
        panels.Add(door);

        foreach (string painting in new[] { "queen", "angels", "demons", "nymphs" })
            panels.Add(obj(painting, null, false));
        // Slide-in images wait off-screen on the side they come in from.
        foreach ((string name, float x) in new[] { ("SlideElfIMG", -600f), ("SlideElfRoomIMG", 600f), ("SlideDaisyAngryIMG", 600f), ("SlideFayIMG", 0f), ("SlideOzzyIMG", -600f), ("SlideBobShirtlessIMG", -600f), ("disappearWovlesIMG", 0f), ("jumpZombieIMG", 0f), ("DeathIMG", 0f) })
        {
            RectTransform image = (RectTransform)add<Image>(name, null, false).transform;
            // Uses position, which screen prints as x=... when not 0, so an image placed at -600
            // shows as x=-600 until a script moves it.
            image.position = new Vector3(x, 0, 0);
            image.sizeDelta = new Vector2(300, 600);
            panels.Add(image.gameObject);
        }

        // The in-game menu and its sound panel.
        button("openMenu", null, settings.openMenu);
        GameObject main = obj("main", null, false);
        GameObject options = obj("menu", main, false);
        button("closeMenu", options, settings.closeMenu);
        button("openSound", options, settings.openSound);
        button("exit", options, add<exitToMenu>("exitToMenu").exit);
        button("goFullscreen", options, add<fullscreen>("fullscreen").goFullscreen);
        GameObject soundPanel = obj("sound", main, false);
        soundSettings sound = soundPanel.AddComponent<soundSettings>();
        button("closeSound", soundPanel, settings.closeSound);
        sound.muteAllBtn = button("MuteAll", soundPanel, sound.muteAll);
        sound.soundBarMusic = bar("soundBarMusic", soundPanel, sound.musicScroll, sound.musicBarClick);
        sound.soundBarAmbi = bar("soundBarAmbi", soundPanel, sound.ambiScroll, sound.ambiBarClick);
        sound.soundBarSFX = bar("soundBarSFX", soundPanel, sound.sfxScroll, sound.sfxBarClick);
        panels.AddRange(new[] { options, soundPanel });

        finish("outdoor", "indoor", "endMusic", "noAmbi", "cryptAmbi", "cryptZombieAmbi", "outsideAmbi", "insideAmbi", "outsideDogsAmbi", "outsideZombieAmbi", "clock");
        // Loops start silent; page sounds play when they are enabled.
        foreach (AudioSource loop in loops)
            loop.volume = 0;
        // Every public field of soundFX is cast to AudioSource, so each must hold one; disabling
        // them now lets a later enable record the sound.
        foreach (FieldInfo f in typeof(soundFX).GetFields())
            ((AudioSource)f.GetValue(fx)).enabled = false;
        // endMusic and clock are loops too but start disabled, so screen's loops line omits them
        // until a script enables them.
        foreach (string source in new[] { "endMusic", "clock", "lockCorrect" })
            get<AudioSource>(source).enabled = false;
    }

    // Game time passes, 30 frames a second.
    public static void run(float seconds)
    {
        // Round(seconds * 30) frames: run(1) ticks 30 times, run(0.1) three times, and a negative
        // or very small time none.
        for (int i = 0; i < System.Math.Round(seconds * 30); i++)
            Engine.tick();
    }

    // A visible object by name, or by "parent/name".
    static GameObject visible(string name)
    {
        string[] path = name.Split('/');
        // The first matching object in creation order that is active in the hierarchy; with a
        // path, its direct parent must have the first part's name.
        return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == path.Last() && (path.Length == 1 || o.transform.parent?.name == path[0]));
    }

    // A blocker that shows lies over the buttons under its own parent.
    static bool covered(GameObject target)
    {
        // Walks up from the target's parent: with the title's anticlick shown, about/backBtn is
        // covered because its ancestor front is anticlick's parent.
        foreach (GameObject blocker in blockers.Where(b => b.activeInHierarchy))
        {
            for (Transform t = target.transform.parent; t != null; t = t.parent)
            {
                if (t == blocker.transform.parent)
                    return true;
            }
        }
        return false;
    }

    static void send<T>(GameObject go, System.Action<T> handle)
    {
        foreach (T handler in go.GetComponents<T>())
            handle(handler);
    }

    public static string command(string line)
    {
        // Splits at the first space only, so "click about/backBtn" gives verb click and name
        // about/backBtn, and an empty line gives an empty verb.
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0], name = words.Length > 1 ? words[1].Trim() : "";
        if (verb == "look")
            return screen();
        // A lone digit 1 to 8 takes that choice: "3" becomes click choiceBtn3.
        if (verb.Length == 1 && verb[0] >= '1' && verb[0] <= '8')
        {
            name = "choiceBtn" + verb;
            verb = "click";
        }
        string said = "";
        float value = 0;
        if (verb == "set")
        {
            int space = name.LastIndexOf(' ');
            // The number after the last space is the value: "set soundBarMusic 0.5" sets
            // soundBarMusic to 0.5; with no space the value is -1, which the scrollbar clamps to
            // 0.
            value = space > 0 ? float.Parse(name.Substring(space + 1), System.Globalization.CultureInfo.InvariantCulture) : -1;
            name = space > 0 ? name.Substring(0, space) : name;
        }
        GameObject target = visible(name);
        // The delta drives drag: a ScrollRect's OnDrag adds it to its content, moving it 100 units
        // down.
        PointerEventData data = new PointerEventData(EventSystem.current) { delta = new Vector2(0, -100) };
        try
        {
            if (verb == "wait")
                run(float.Parse(name, System.Globalization.CultureInfo.InvariantCulture));
            else if (verb != "click" && verb != "hover" && verb != "leave" && verb != "press" && verb != "drag" && verb != "set")
                said = "unknown command: " + verb + "\n";
            else if (target == null || covered(target) || (verb == "click" && !(target.GetComponent<Button>() is Button b && b.enabled && b.interactable)) || (verb == "set" && !target.GetComponent<Scrollbar>()))
                said = "no visible " + name + "\n";
            else if (verb == "click")
            {
                // A click selects the button, then invokes it.
                EventSystem.current.SetSelectedGameObject(target);
                target.GetComponent<Button>().onClick.Invoke();
            }
            else if (verb == "hover")
                send<IPointerEnterHandler>(target, h => h.OnPointerEnter(data));
            else if (verb == "leave")
                send<IPointerExitHandler>(target, h => h.OnPointerExit(data));
            else if (verb == "press")
                send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            else if (verb == "set")
                target.GetComponent<Scrollbar>().value = value;
            else
            {
                send<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
                send<IDragHandler>(target, h => h.OnDrag(data));
                send<IEndDragHandler>(target, h => h.OnEndDrag(data));
            }
        }
        catch (System.Exception e)
        {
            // Anything a handler throws is logged to the error stream, and the frame run and
            // screen below still happen.
            Debug.Log(e);
        }
        // Every command, refused or not, advances one second so Updates and coroutines run before
        // the screen is taken.
        run(1);
        return said + screen();
    }

    static bool shows(string name)
    {
        // False for a name the loaded scene lacks; with duplicates, it checks the last object made
        // under the name.
        return named.ContainsKey(name) && ((GameObject)named[name]).activeInHierarchy;
    }

    static string texts(string prefix, int count)
    {
        // Joins the texts of prefix1 to prefixN: keypad texts 1, 2 and three empty ones give 12.
        return string.Concat(Enumerable.Range(1, count).Select(i => get<TextMeshProUGUI>(prefix + i).text));
    }

    public static string screen()
    {
        StringBuilder s = new StringBuilder("== " + Engine.sceneName + " ==\n");
        // loadText is only built in GameScene, so this block is only for it; fg, bg and
        // locationName are not built above, so they are objects fill made for script fields of
        // those names.
        if (named.ContainsKey("loadText"))
        {
            Image fg = get<Image>("fg");
            s.AppendLine(get<TextMeshProUGUI>("locationName").text + " " + get<TextMeshProUGUI>("pageNumberUI").text);
            s.AppendLine("background: " + get<Image>("bg").sprite?.name + " | foreground: " + (fg.gameObject.activeSelf ? fg.sprite?.name : ""));
            // The end marker takes the place of the page text.
            if (shows("sceneEnd"))
                s.AppendLine("*** THE END ***");
            else if (shows("sceneText"))
                s.AppendLine(get<TextMeshProUGUI>("sceneText").text);
            for (int i = 1; i <= 8; i++)
            {
                if (shows("choiceBtn" + i))
                    s.AppendLine("  " + i + ". " + get<TextMeshProUGUI>("sceneChoice" + i).text);
            }
        }
        // Buttons that share a name are given with their parent's, as "click" takes them.
        List<GameObject> buttons = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Button>() && !o.name.StartsWith("choiceBtn")).ToList();
        // Choice buttons are left out, being listed above; a trailing * marks a button with an
        // active child whose name ends in Flash.
        s.AppendLine("buttons: " + string.Join(", ", buttons.Select(o => (buttons.Count(b => b.name == o.name) > 1 ? o.transform.parent.name + "/" : "") + o.name + (Engine.objects.Any(f => f.transform.parent == o.transform && f.activeSelf && f.name.EndsWith("Flash")) ? "*" : ""))));
        // Each shown panel gets x when its position is off 0, and alpha with two decimals when it
        // has an Image below full opacity.
        s.AppendLine("open: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name + (p.transform.position.x != 0 ? " x=" + p.transform.position.x : "") + (p.GetComponent<Image>() is Image i && i.color.a < 1 ? " alpha=" + i.color.a.ToString("0.00") : ""))));
        List<string> fields = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<InputField>()).Select(o => o.name + ": " + o.GetComponent<InputField>().text).ToList();
        fields.AddRange(Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Scrollbar>()).Select(o => o.name + ": " + o.GetComponent<Scrollbar>().value.ToString("0.00")));
        if (shows("code"))
            fields.Add("keypad: " + texts("keypad", 5));
        if (shows("lockedDoor"))
            fields.Add("wheels: " + texts("wheel", 4));
        s.AppendLine("fields: " + string.Join(" | ", fields));
        s.AppendLine("lights: " + string.Join(", ", new[] { "lightGreen", "lightRed" }.Where(shows)));
        // A loop is listed only while enabled and above volume 0, so loops start unlisted at
        // volume 0.
        s.AppendLine("loops: " + string.Join(", ", loops.Where(l => l.enabled && l.volume > 0).Select(l => l.name + " " + l.volume.ToString("0.00"))));
        s.AppendLine("sounds: " + string.Join(", ", Engine.sounds));
        // Cleared so each screen lists only sounds started since the previous one, including those
        // of a scene load.
        Engine.sounds.Clear();
        s.AppendLine("screen: " + Screen.fullScreenMode + " " + Screen.width + "x" + Screen.height);
        return s.ToString();
    }
}
