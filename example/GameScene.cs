// The scene that Unity would load, as the host plays it: it creates the scene's objects, sets what its
// inspector would hold, turns typed commands into clicks on its buttons and shows what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build fills the shown, pictures and controls lists and the Game and AI fields; Command and
/// Screen read them. Load must run first, because the lists are null until Build runs.
/// </summary>
public static class GameScene
{
    public const string Name = "Game";
    /// <summary>
    /// Length of one frame in seconds: "wait 1.1" runs Math.Round(1.1 / 0.02) = 55 frames, and
    /// every other command runs one.
    /// </summary>
    public const float Frame = 0.02f;

    public static GameManager Game;
    public static Ai_manager AI;
    /// <summary>
    /// Set by the Application.quitting handler and cleared by each Load; the host's read loop stops
    /// once it is true.
    /// </summary>
    public static bool Quit;
    static List<GameObject> shown;
    static List<(string name, Image[] images)> pictures;
    /// <summary>
    /// Each entry pairs a command name with the component whose activity gates the click, and the
    /// action that is given the command's number.
    /// </summary>
    static List<(string command, Component control, Action<int> click)> controls;

    static GameScene()
    {
        // Subscribed once in the static constructor, so repeated loads do not stack handlers.
        Application.quitting += () => Quit = true;
    }

    public static void Load()
    {
        Quit = false;
        // LoadScene clears the engine's object list and calls Build, so each Load makes new
        // objects and lists, and Game and AI then point to the new components.
        SceneManager.Register(Name, Build);
        SceneManager.LoadScene(Name);
    }

    static void Build()
    {
        // Recreated for every build, so commands never reach controls of an earlier scene.
        shown = new List<GameObject>();
        pictures = new List<(string, Image[])>();
        controls = new List<(string, Component, Action<int>)>();

        GameObject music = new GameObject("music");
        music.AddComponent<AudioSource>();
        // The lengths 95, 120 and 70 are what AudioSource.Play adds to Time.time to find when a
        // clip ends.
        music.AddComponent<Soud_Controler>().clips = new[] { Clip("music 1", 95), Clip("music 2", 120), Clip("music 3", 70) };

        // Only the intro starts active; the menu and the game stay hidden until a click changes
        // that.
        GameObject intro = Group("intro", null, true);
        GameObject menu = Group("menu", null, false);
        GameObject gameGroup = Group("game", null, false);
        intro.AddComponent<Intro>().menu = menu;
        // Showing the game group makes all its children active in hierarchy, so GameManager and
        // Ai_manager get their Start on the next frame and their Update only while the game is
        // shown.
        Button(menu, "play", _ => { menu.SetActive(false); gameGroup.SetActive(true); });
        Menu_Quit quit = menu.AddComponent<Menu_Quit>();
        Button(menu, "quit", _ => quit.Quit());

        Game = gameGroup.AddComponent<GameManager>();
        AI = gameGroup.AddComponent<Ai_manager>();
        Game.ASource = gameGroup.AddComponent<AudioSource>();
        Game.myAI = AI;
        AI.game = Game;
        AI.gameGroup = gameGroup;
        Game.ListIdea = new List<Idea>();
        Game.List_LastHumanMessage = new List<int>();
        // Starts with six entries, one for each of the six alien message images made below.
        Game.List_LastAlienMessage = new List<int> { 0, 0, 0, 0, 0, 0 };
        AI.HumanMessage = new List<int>();
        // GetField returns null for a missing public field, and SetValue on null throws, so
        // GameManager needs public ImageID1..27 and uImageID1..27. The "known n" and "unknown n"
        // names are what Screen prints.
        for (int n = 1; n <= 27; n++)
        {
            typeof(GameManager).GetField("ImageID" + n).SetValue(Game, Sprite("known " + n));
            typeof(GameManager).GetField("uImageID" + n).SetValue(Game, Sprite("unknown " + n));
        }
        Game.eImageID = Enumerable.Range(1, 27).Select(n => Sprite("glyph " + n)).ToList();
        Game.blanckImage = Sprite("blank");
        // Every public AudioClip field gets a clip named after the field and of length 0, so
        // played sounds print that field's name.
        foreach (FieldInfo field in typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(Game, Clip(field.Name, 0));
        }
        // Each line of the file is one report; a missing file throws here and the scene is not
        // built.
        Game.List_RapportEarth_Syn = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Assets", "RapportEarth_Syn.txt")).ToList();
        Game.List_RapportEarth_Mil = new List<string>();
        Game.List_RapportEarth_Spi = new List<string>();

        Game.AI1 = Group("AI1", gameGroup, false);
        Game.AI2 = Group("AI2", gameGroup, false);
        Game.AI3 = Group("AI3", gameGroup, false);
        Game.HumanCOmmunication = Group("human light", gameGroup, false);
        Game.AlienCOmmunication = Group("alien light", gameGroup, false);
        Game.List_HumanMessageImage = Images("human message", gameGroup, 3).ToList();
        Game.List_AlienMessageImage = Images("alien message", gameGroup, 6).ToList();
        Button(gameGroup, "send", _ => Game.MenuSendMessage());
        Button(gameGroup, "science", _ => Game.MenuScientific());
        Game.EarthRapportButton = Button(gameGroup, "earth", _ => Game.InitiateFc());
        // Made without Group, so these objects never appear in the "shown" line.
        Game.TextEarthRapport = new GameObject("earth report", gameGroup).AddComponent<Text>();
        Game.SliderEarthRapport = new GameObject("earth slider", gameGroup).AddComponent<Slider>();
        Game.SliderResearch = new GameObject("research slider", gameGroup).AddComponent<Slider>();

        Game.SendGroup = Group("send panel", gameGroup, false);
        Image[] message = Images("send message", Game.SendGroup, 3);
        (Game.SendMessage1, Game.SendMessage2, Game.SendMessage3) = (message[0], message[1], message[2]);
        Game.SendSelectArray = Selector("send", Game.SendGroup);
        Game.ResearchGroup = Group("research panel", gameGroup, false);
        Game.ReaserchSelectArray = Selector("research", Game.ResearchGroup);
        for (int k = 0; k < 5; k++)
        {
            // A copy made for each pass: the lambdas would otherwise share k and all see 5 once
            // the loop ends.
            int idea = k;
            // The number is a slot among the selector's five images, not an idea's ID: slot 0
            // shows whichever idea the slider points to.
            Button(Game.SendGroup, "idea " + k, _ => Game.AddNewIdea(idea));
            Button(Game.ResearchGroup, "research " + k, _ => Game.AddResearch(idea));
        }
        Button(Game.SendGroup, "clear", _ => Game.ResetMessage());
        Button(Game.SendGroup, "transmit", _ => Game.SendNewMessage());

        // The endings have no parent, so they stay visible while the game group is hidden.
        AI.EndingTrade = Group("trade ending", null, false);
        AI.EndingTrade.AddComponent<AmbassadeEnding>();
        AI.EndingDestruction = Group("destruction ending", null, false);
        foreach (GameObject ending in new[] { AI.EndingTrade, AI.EndingDestruction })
        {
            Reset reset = ending.AddComponent<Reset>();
            Button(ending, "reset", _ => reset.GameReset());
        }
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    // A screen, panel, portrait or light, which the screen reports while it is shown.
    static GameObject Group(string name, GameObject parent, bool active)
    {
        // The group is listed in shown in creation order, which is the order Screen prints, as in
        // "shown: game, AI1".
        GameObject group = new GameObject(name, parent);
        group.SetActive(active);
        shown.Add(group);
        return group;
    }

    static Image[] Images(string name, GameObject parent, int count)
    {
        // Names run from 1, as in "send message 1". Game must already hold blanckImage, so this is
        // called only after Game is set up, and every image starts blank.
        Image[] images = Enumerable.Range(1, count).Select(i => new GameObject(name + " " + i, parent).AddComponent<Image>()).ToArray();
        foreach (Image image in images)
        {
            image.sprite = Game.blanckImage;
        }
        pictures.Add((name, images));
        return images;
    }

    /// <summary>
    /// The command is also the object's name; the button is returned so a caller can keep it, as
    /// the earth report button is kept.
    /// </summary>
    static Button Button(GameObject parent, string command, Action<int> click)
    {
        Button button = new GameObject(command, parent).AddComponent<Button>();
        controls.Add((command, button, click));
        return button;
    }

    static Select_Array Selector(string name, GameObject panel)
    {
        Select_Array selector = panel.AddComponent<Select_Array>();
        selector.game = Game;
        Slider slider = selector.SliderSelecteur = new GameObject(name + " selector slider", panel).AddComponent<Slider>();
        // With a minimum of 0 and a maximum of 22, "slide send 40" clamps to 22.
        slider.maxValue = 22;
        controls.Add(("slide " + name, slider, value => slider.value = value));
        Image[] images = Images(name + " selector", panel, 5);
        (selector.ImageSlider1, selector.ImageSlider2, selector.ImageSlider3, selector.ImageSlider4, selector.ImageSlider5) = (images[0], images[1], images[2], images[3], images[4]);
        return selector;
    }

    // One of the README's commands, then its frames; returns the screen.
    public static string Command(string line)
    {
        // The last word is parsed with the invariant culture and leaves 0 when it is not a number.
        // "slide send 7" gives control "slide send" and number 7, while "idea 0" matches a control
        // name as a whole line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        string command = string.Join(' ', words);
        string control = string.Join(' ', words.SkipLast(1));
        int frames = 1;
        if (command == "click")
        {
            // Input passes the press only to the next frame, the one this command runs.
            Input.PressMouseButton(0);
        }
        else if (words.FirstOrDefault() == "wait")
        {
            // A "wait" whose number is missing or not a number gives 0 frames, so nothing runs.
            frames = (int)Math.Round(number / Frame);
        }
        // Several controls may share a name, such as "reset" on both endings; only those active in
        // the hierarchy are clicked. Sliders are not Buttons, so their null interactable passes
        // the check.
        foreach ((string name, Component target, Action<int> click) in controls.ToList())
        {
            bool named = name == command || name == control;
            if (named && target.gameObject.activeInHierarchy && (target as Button)?.interactable != false)
            {
                click((int)number);
            }
        }
        // The frames run after the click, so the returned screen already shows what the click led
        // to.
        for (int i = 0; i < frames; i++)
        {
            Player.Frame(Frame);
        }
        return Screen();
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("shown: " + string.Join(", ", shown.Where(g => g.activeInHierarchy).Select(g => g.name)));
        // Details appear only while the game group is shown, so a menu or ending screen is the
        // single "shown:" line.
        if (Game.gameObject.activeInHierarchy)
        {
            foreach ((string name, Image[] images) in pictures)
            {
                // An image with no sprite prints as "none".
                screen.Append('\n').Append(name + ": " + string.Join(", ", images.Select(i => i.sprite?.name ?? "none")));
            }
            // Invariant formatting keeps the decimal point a '.', whatever the machine's culture
            // is.
            screen.Append(FormattableString.Invariant($"\nearth report: \"{Game.TextEarthRapport.text}\", button {(Game.EarthRapportButton.interactable ? "on" : "off")}"));
            screen.Append(FormattableString.Invariant($"\nsliders: earth {Game.SliderEarthRapport.value:0.00}, research {Game.SliderResearch.value:0.00}"));
        }
        return screen.ToString();
    }
}
