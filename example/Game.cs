// The Dungeon Master's start, and the host part of the Unity engine stand-in: it builds the game's two levels in code,
// as their scenes would hold them, reads commands one a line, runs frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game {

    /// <summary>
    /// Each pressable button by the name typed after press: the object whose presence and
    /// activeSelf decide whether it is on the screen, and the action it runs. Building a level
    /// overwrites entries by name, so Quit is rebound from the menu to the GameManager; entries
    /// left from an earlier level keep their destroyed object, which tests false, so Press refuses
    /// them.
    /// </summary>
    static Dictionary<string, (GameObject on, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Set by BuildMainLevel; Show prints gameOverText's text only while panel is active.
    /// </summary>
    static GameObject panel;
    static Text gameOverText;

    /// <summary>
    /// Reads standard input a line at a time and writes each command's output, stopping at end of
    /// input or once a command has made the game quit.
    /// </summary>
    public static void Main() {
        Start();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null) Console.Write(Run(line));
    }

    /// <summary>
    /// Sets the engine statics to fixed values and loads the main menu. It can be called again, as
    /// the tests do, because hasQuit is cleared and LoadLevel destroys every object not kept;
    /// buttons and played sounds are left as they are.
    /// </summary>
    public static void Start() {
        Screen.width = 800;
        Screen.height = 600;
        // With 0.1 s a frame, the command frames 10 is one second of game time.
        Time.deltaTime = 0.1f;
        Input.mousePosition = new Vector3(400, 300, 0);
        Application.hasQuit = false;
        Application.levels["MainMenu"] = BuildMainMenu;
        Application.levels["MainLevel"] = BuildMainLevel;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Runs one command line and returns what it prints, which is empty for all but press and show.
    /// An empty line, a missing argument or a word that is not a number ends in the catch and gives
    /// unknown command, as does a first word the switch does not know; other exceptions pass up to
    /// the caller.
    /// </summary>
    public static string Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try {
            switch (words[0]) {
                case "mouse":
                case "click":
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    // The button stays down only until the end of the next RunFrame, which resets
                    // it to -1, so a click acts in one frame.
                    if (words[0] == "click") Input.mouseButtonDown = 0;
                    return "";
                case "scroll":
                    // Like a click, a scroll lasts one frame; RunFrame zeroes it afterwards.
                    Input.mouseScrollDelta = new Vector2 { y = float.Parse(words[1]) };
                    return "";
                case "frames":
                    // Stops early once a frame has made the game quit, so the rest of the count is
                    // not run.
                    for (int n = int.Parse(words[1]); n > 0 && !Application.hasQuit; n--) Application.RunFrame();
                    return "";
                case "press":
                    return Press(words[1]);
                case "show":
                    return Show();
            }
        } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
        }
        return "unknown command: " + line + "\n";
    }

    static string Press(string name) {
        // A button is missing when its name was never bound, when its object was destroyed by a
        // level load, or while that object is inactive.
        if (!buttons.TryGetValue(name, out var button) || !button.on || !button.on.activeSelf) {
            return "no button " + name + " on the screen\n";
        }
        button.click();
        return "";
    }

    /// <summary>
    /// Labels and gizmos are those of the last RunFrame, which clears and refills both lists, so
    /// two Shows in a row print them twice; sounds are cleared here instead, so each appears in one
    /// Show only.
    /// </summary>
    static string Show() {
        StringBuilder screen = new StringBuilder();
        foreach (string label in GUI.labels) screen.AppendLine(label);
        if (panel && panel.activeSelf) screen.AppendLine(gameOverText.text);
        if (AudioSource.played.Count > 0) screen.AppendLine("sounds: " + string.Join(" ", AudioSource.played));
        AudioSource.played.Clear();
        foreach (string gizmo in Gizmos.drawn) screen.AppendLine("gizmo: " + gizmo);
        if (Camera.main) screen.AppendLine("camera at " + Camera.main.transform.position + " size " + Camera.main.orthographicSize);
        // Only live objects are listed, so prefabs, inactive objects such as a hidden panel, and
        // destroyed ones are left out.
        foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject))) {
            screen.Append(g.name + " [" + g.tag + "] at " + g.transform.position);
            // The identity rotation has w equal to 1 and is not printed; a switch turned 90
            // degrees about y has w near 0.71.
            if (g.transform.rotation.w < 1) screen.Append(" rotation " + g.transform.rotation);
            EntityProperties entity = g.GetComponent<EntityProperties>();
            if (entity) screen.Append(" Health " + entity.Health);
            Animator animator = g.GetComponent<Animator>();
            if (animator && animator.trigger != null) screen.Append(" " + animator.trigger);
            screen.AppendLine();
        }
        return screen.ToString();
    }

    /// <summary>
    /// The menu is one object holding MainMenu; Start and Quit are bound to it and stop working
    /// once a level load destroys it.
    /// </summary>
    static void BuildMainMenu() {
        GameObject canvas = Thing("MainMenu", "Untagged", 0, 0, 0);
        MainMenu menu = canvas.AddComponent<MainMenu>();
        buttons["Start"] = (canvas, menu.OnStartGameClicked);
        buttons["Quit"] = (canvas, menu.OnQuitGameClicked);
    }

    // The level as its scene holds it: heroes walk from the entrance to the switch, the treasure and the exit.
    static void BuildMainLevel() {
        // AddComponent on a live object runs Awake and OnEnable at once, so each component here
        // wakes in the order it is added, and fields set after AddComponent, like
        // AudioController's two sources, are still empty during its Awake. Start runs only at the
        // first RunFrame.
        new GameObject("EventManager").AddComponent<EventManager>();
        GameObject sound = new GameObject("AudioController");
        AudioSource ding = sound.AddComponent<AudioSource>(), dong = sound.AddComponent<AudioSource>();
        ding.clip = "ding";
        dong.clip = "dong";
        AudioController audio = sound.AddComponent<AudioController>();
        audio.sourceDing = ding;
        audio.sourceDong = dong;

        // The floor lies under the others' boxes, so no trigger stays on it.
        Box(Thing("Floor", "MinionSpawn", 0, -1, 0), 100, 0, 100, false);
        // Boxes overlap when, on every axis, twice the centre distance is at most the sum of their
        // sizes: a 1 by 2 by 1 hero touches this 4 by 1 by 4 treasure while within 2.5 of the
        // origin in x and z.
        Box(Thing("Treasure", "Treasure", 0, 0, 0), 4, 1, 4, true).gameObject.AddComponent<Treasure>();
        // The switch touches a hero only within 1 of (-8, 0, 0) in x and z. The tests expect the
        // door, 4 along z from it, at (-8, 0, 7) once the switch is gone, 3 further on as its
        // MoveDistance.
        GameObject lever = Box(Thing("Switch", "Switch", -8, 0, 0), 1, 1, 1, true).gameObject;
        lever.AddComponent<DestroyOnCollisionWith>();
        lever.AddComponent<TriggerEventOnDestroy>().Event = EventManager.EVENTS.OPEN_DOORS;
        lever.AddComponent<RotateObject>().RotationAxis = new Vector3(0, 1, 0);
        Thing("Door", "Untagged", -8, 0, 4).AddComponent<MoveListener>().MoveDistance = new Vector3(0, 0, 3);
        // The exit has no collider; besides its line, Show prints only its gizmo.
        Thing("Exit", "Exit", 12, 0, 0).AddComponent<ShowGizmos>();

        // The heroes are prefabs outside the scene: they get no messages and are not found, and
        // each one that appears is an Instantiate copy.
        GameObject entrance = Thing("HeroSpawner", "Untagged", -15, 0, 0);
        entrance.AddComponent<HeroSpawner>().Heroes = new List<GameObject> {
            Hero("Squire", 100, 10), Hero("Knight", 150, 15), Hero("Paladin", 200, 20), Hero("Champion", 300, 30)
        };
        // The panel carries no component and the game-over text is a separate object; Show ties
        // them by printing the text while the panel is active.
        panel = new GameObject("GUIPanel");
        gameOverText = new GameObject("GameOverText").AddComponent<Text>();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.HeroSpawner = entrance;
        manager.GUIPanel = panel;
        manager.GameOverText = gameOverText.gameObject;
        // These replace the menu's Quit entry; both are on the screen only while the panel is
        // active.
        buttons["Restart"] = (panel, manager.Restart);
        buttons["Quit"] = (panel, manager.Quit);

        GameObject eye = Thing("Main Camera", "MainCamera", 0, 30, 0);
        // At size 15 and 600 pixels high, one pixel is 0.05 units, and the screen centre is under
        // the camera: a click at (160, 340) casts down from (-12, 30, 2) and meets the floor's top
        // at (-12, -1, 2).
        eye.AddComponent<Camera>().orthographicSize = 15;
        eye.AddComponent<CameraMover>();
        MinionControl control = eye.AddComponent<MinionControl>();
        control.MinionTypes = new List<GameObject> {
            Minion("Goblin", 1000, 150, 15, 5), Minion("Skeleton", 1500, 250, 15, 4),
            Minion("Orc", 2500, 400, 25, 3), Minion("Dragon", 5000, 1000, 50, 2)
        };
        buttons["A"] = (eye, control.SetMinionTypeA);
        buttons["B"] = (eye, control.SetMinionTypeB);
        buttons["C"] = (eye, control.SetMinionTypeC);
        buttons["D"] = (eye, control.SetMinionTypeD);
    }

    /// <summary>
    /// HeroGameObject points at the prefab itself; Instantiate redirects any field pointing at the
    /// original to the copy, so each hero in the scene points at itself. Waypoint tags are listed
    /// in the order Switch, Treasure, Exit, and a hero has no cost and speed 4.
    /// </summary>
    static GameObject Hero(string name, int health, int strength) {
        GameObject hero = Thing(name, "Hero", 0, 0, 0, false);
        Box(hero, 1, 2, 1, false);
        Entity(hero, 0, health, strength, 4);
        hero.AddComponent<NavMeshAgent>();
        hero.AddComponent<Animator>();
        HeroAI ai = hero.AddComponent<HeroAI>();
        ai.TagsToMoveTowards = new List<string> { "Switch", "Treasure", "Exit" };
        ai.HeroGameObject = hero;
        return hero;
    }

    /// <summary>
    /// Minions get no collider and no Animator, unlike heroes.
    /// </summary>
    static GameObject Minion(string name, int cost, int health, int strength, float speed) {
        GameObject minion = Thing(name, "Minion", 0, 0, 0, false);
        Entity(minion, cost, health, strength, speed);
        minion.AddComponent<NavMeshAgent>();
        minion.AddComponent<MinionAI>();
        return minion;
    }

    static void Entity(GameObject g, int cost, int health, int strength, float speed) {
        EntityProperties entity = g.AddComponent<EntityProperties>();
        entity.Cost = cost;
        entity.Health = entity.HealthMax = health;
        entity.Strength = strength;
        entity.MoveSpeed = speed;
    }

    /// <summary>
    /// With inScene false the object is not added to the scene list, so it is not live:
    /// AddComponent does not wake its behaviours and RunFrame skips it.
    /// </summary>
    static GameObject Thing(string name, string tag, float x, float y, float z, bool inScene = true) {
        GameObject g = new GameObject(name, inScene);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// size is the full width on each axis, centred on the object's position, as Overlaps and
    /// Raycast use it.
    /// </summary>
    static Collider Box(GameObject g, float x, float y, float z, bool isTrigger) {
        Collider box = g.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = isTrigger;
        return box;
    }
}
