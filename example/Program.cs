// The console host: it does the engine's part. It builds a level's scene from the real classes of
// src/, as a scene of the game holds them, and plays it from commands read one a line; the engine
// stand-in prints what a player would see as it changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Builds one test scene of named objects that carry the game's scripts, then plays it from console
// commands, one per line, until input ends. Load installs Build as Engine.Builder, so every scene
// load rebuilds the same objects, including one a script requests through Application.LoadLevel.
// Build creates objects through Make and Solid, which collect them in made. It then hides the
// listed objects and wires each script's public fields by name. Do turns each command into Input
// state and steps the engine in frames of Frame seconds. With no argument scene 3 loads, and a
// non-integer first argument throws before any command is read.
Host.Load(args.Length > 0 ? int.Parse(args[0]) : 3);
string line;
while ((line = Console.ReadLine()) != null) Host.Do(line);

public static class Host
{
    public const float Frame = 0.05f;
    const string Usage = "commands: tap NAME, wait SECONDS, key escape, move NAME X Y Z, send NAME METHOD, gizmos, show NAME";

    /// <summary>Fields whose object has another name: one button that two scripts name differently, and the targets.</summary>
    static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
    {
        ["busstop"] = "btnbusstop", ["cam"] = "MainCamera", ["Target"] = "player",
        ["targetObject"] = "personwalk", ["target"] = "bus", ["target3"] = "humandeactive",
    };

    /// <summary>
    /// Switched off once the whole scene exists. GameObject.Find still returns inactive objects
    /// here, so these are wired too and can be named in commands.
    /// </summary>
    static readonly string[] hidden =
    {
        "MD", "firepause", "btnbusstop", "dooropen", "buttonrotate", "buttonrotate2", "pausedDialog", "timesUpDialog",
        "failedDialog", "successDialog", "axe", "rod", "pizzaboy", "red", "yellow", "green", "traficsbreak",
        "busstopbreak", "explosion", "humanactive",
    };

    /// <summary>
    /// Restarted by each Build and walked by Wire; the GameObject constructor also puts every
    /// object into Engine.objects for the frame loop.
    /// </summary>
    static List<GameObject> made;

    /// <summary>Starts the game at a scene; later loads keep the time scale, as the engine does.</summary>
    public static void Load(int level)
    {
        Time.timeScale = 1;
        // Engine.Load calls Builder, so Builder must be set before the first load.
        Engine.Builder = Build;
        Engine.Load(level);
    }

    public static void Do(string line)
    {
        // Runs of spaces are dropped, so "  tap  fire " reads as tap fire and a blank line does
        // nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // A missing word throws IndexOutOfRangeException, an unknown object ArgumentException
            // and a bad number FormatException; all three are printed below with the usage.
            switch (w[0])
            {
                case "tap": Tap(Find(w[1])); break;
                // Seconds round to whole frames: wait 1 gives 20 steps of 0.05 s, while wait 0.02
                // or a negative value steps nothing. Each step is scaled by Time.timeScale.
                case "wait": for (int i = (int)Math.Round(Number(w[1]) / Frame); i > 0; i--) Engine.Step(Frame); break;
                // The key is down for one frame and up in the next, because each Step clears
                // keyDown and keyUp at its end.
                case "key" when w[1] == "escape":
                    Input.keyDown = KeyCode.Escape;
                    if (new Utils().isBackKeyPressed()) Engine.Tell("back key pressed");
                    Engine.Step(Frame);
                    Input.keyUp = KeyCode.Escape;
                    Engine.Step(Frame);
                    break;
                // The frame after the move reports new overlaps: move player 10 0 0 puts the
                // player's box on car at (10, 0, 0), so counterarrowcar becomes 1.
                case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); Engine.Step(Frame); break;
                // Parents' scripts receive the message too. For example, send MainCamera SetTar3
                // makes the next Update face humandeactive, which is wired to target3.
                case "send": Find(w[1]).SendMessageUpwards(w[2]); Engine.Step(Frame); break;
                case "gizmos": Engine.DrawGizmos(); break;
                case "show": Show(Find(w[1])); break;
                default: Engine.Tell(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Engine.Tell(e.Message + "; " + Usage);
        }
    }

    /// <summary>
    /// Invariant culture parses 0.5 the same on every locale, and 0,5 throws FormatException.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    /// <summary>Points at the object and presses for one frame.</summary>
    static void Tap(GameObject o)
    {
        // The pointer is the offset from the camera: a button at (x, y, -70) with the camera at
        // (0, 0, -100) gives (x, y, 30). The press below is sent even when the check fails.
        Input.mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
        if (!Mybutton.HitChecker(o)) Engine.Tell(o.name + " is not under the pointer");
        // Step clears mouseDown after the frame, so this is a single press.
        Input.mouseDown = true;
        Engine.Step(Frame);
    }

    static void Show(GameObject o)
    {
        var state = o.name + " at " + o.transform.position + " facing " + o.transform.forward + (o.activeInHierarchy ? ", shown" : ", hidden");
        // Only Behaviours are listed: scripts, Camera, colliders and Animator, but not Transform,
        // AudioSource, Animation or TextMesh.
        foreach (var b in o.GetComponents<Behaviour>()) state += ", " + b.GetType().Name + (b.enabled ? " on" : " off");
        if (o.animation != null) state += ", playing " + (o.animation.playing ?? "nothing");
        Engine.Tell(state);
    }

    static GameObject Make(string name, float x, float y, float z, float size = 1)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.transform.localScale = new Vector3(size, size, size);
        made.Add(o);
        return o;
    }

    /// <summary>
    /// The box is the scale centred on the position, so size 40 spans 20 units each way. It takes
    /// part in raycasts and trigger messages.
    /// </summary>
    static GameObject Solid(string name, float x, float y, float z, float size = 1)
    {
        var o = Make(name, x, y, z, size);
        o.AddComponent<BoxCollider>();
        return o;
    }

    /// <summary>The same scene for every index: the scripts branch on Application.loadedLevel.</summary>
    static void Build(int level)
    {
        // Engine.Load has cleared the old scene and set Report to null around this call, so
        // nothing done here is printed.
        made = new List<GameObject>();
        var camera = Make("MainCamera", 0, 0, -100);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<GameDialogs>();
        // Added switched off, so its Start waits until a script enables it. The clip is set by
        // hand because Wire only sets GameObject and Component fields.
        camera.AddComponent<TimeController>().enabled = false;
        camera.GetComponent<TimeController>().punch = new AudioClip { name = "punch" };
        camera.AddComponent<cameraTarget>();
        camera.AddComponent<cameraControll>();
        camera.AddComponent<LevelStart>();
        camera.AddComponent<Mybutton>();
        camera.AddComponent<firearea>();

        // Buttons in front of the camera, laid out on an 800x480 screen and scaled to this one.
        string[] buttons = { "buttonPaused", "fire", "fire1", "fire2", "fire3", "racebus", "breakbus", "btnbusstop",
            "dooropen", "doorclose", "fixCrane", "buttonrotate", "buttonrotate2", "LSB", "diggerIcon", "play" };
        // The column is i % 12 and the row is i / 12. For example, play at index 15 sits at (220,
        // 360) on the 800x480 layout before scaling.
        for (int i = 0; i < buttons.Length; i++)
            Solid(buttons[i], Utils.getX(40 + 60 * (i % 12)), Utils.getY(420 - 60 * (i / 12)), -70, 40);
        var pause = GameObject.Find("buttonPaused");
        pause.tag = "pause";
        // With its collider off, this button is skipped by raycasts and trigger checks.
        pause.GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("play").AddComponent<MainButtons>();
        foreach (var name in new[] { "timeTM", "cashh", "count" }) Make(name, 0, 0, -90).AddComponent<TextMesh>();
        GameObject.Find("cashh").GetComponent<TextMesh>().text = "0 $";
        foreach (var name in new[] { "MD", "firepause", "pausedDialog", "timesUpDialog", "failedDialog", "successDialog",
            "traficsbreak", "busstopbreak" }) Make(name, 0, 0, -90);

        // The player and its objectives; the player's tank faces the enemy tanks along +z.
        Solid("player", 0, 0, 0).AddComponent<CollisionDetection>();
        Make("dragon", 0, 0, 0).AddComponent<Animation>();
        Make("axe", 0, 0, 0);
        Make("rod", 0, 0, 0);
        Make("arrow", 0, 3, 0).AddComponent<TargetPod>();
        string[] goals = { "car", "destination", "enemy2", "enemy3" };
        for (int i = 0; i < goals.Length; i++) Solid(goals[i], 10 * (i + 1), 0, 0);
        string[] rides = { "heli", "helipad", "bike", "bikehouse", "bikedestinationenemy" };
        for (int i = 0; i < rides.Length; i++) Solid(rides[i], -20, 0, 10 * i);
        Solid("elephant1", 0, 0, -30);
        Solid("enemy1", 0, 0, 20).AddComponent<enem>();
        Solid("tank1", -50, 0, 0).AddComponent<playsript>();
        // tank2 to tank4 stand at z 20, 40 and 60. A ray starting inside tank1's own box skips
        // that box, so the first shot hits tank2 and the next one hits tank3.
        for (int i = 2; i <= 4; i++) Solid("tank" + i, -50, 0, 20 * (i - 1)).tag = "enemy";
        Solid("digger", 80, 0, 0).tag = "digger";
        Make("pizzaboy", 80, 0, 5);
        Make("fixAnim", 90, 0, 0).AddComponent<Animation>();
        Make("personwalk", -100, 0, 0).AddComponent<CharterScript>();
        var path = Make("path", 200, 0, 0);
        path.AddComponent<PathShow>();
        Make("p1", 200, 0, 0).transform.parent = path.transform;
        Make("p2", 210, 0, 0).transform.parent = path.transform;
        Make("p3", 210, 0, 10).transform.parent = path.transform;

        // The bus route along +z: stop, traffic light, turn, and a building at its end.
        var bus = Solid("bus", 100, 0, 0);
        bus.transform.localScale = new Vector3(2, 2, 4);
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Animator>().enabled = false;
        bus.AddComponent<busmove>();
        // Switched off, so its Start, and with it the level failure, waits until a script enables
        // it.
        bus.AddComponent<blast>().enabled = false;
        Solid("Cubebusstop", 100, 0, 20, 6);
        Solid("Cubetraficsignal", 100, 0, 50, 2);
        Solid("Cubetraficsignal2", 100, 0, 80, 2);
        Solid("Cubebus", 100, 0, 110, 10);
        Solid("building", 100, 0, 140, 4).tag = "building";
        foreach (var name in new[] { "red", "yellow", "green" }) Make(name, 104, 4, 50);
        Make("explosion", 100, 0, 0);
        Make("busdoor1", 101, 0, 0).AddComponent<Animator>().enabled = false;
        Make("busdoor2", 101, 0, 1).AddComponent<Animator>().enabled = false;
        Make("humanactive", 100, 0, 20);
        // The humans at z 17 to 22 are active only while this parent is. Each faces -x with its
        // walker off.
        var waiting = Make("humandeactive", 106, 0, 20);
        for (int i = 1; i <= 6; i++)
        {
            var human = Make("human" + i, 106, 0, 16 + i);
            human.transform.parent = waiting.transform;
            human.transform.forward = new Vector3(-1, 0, 0);
            human.AddComponent<Animation>();
            human.AddComponent<CharterScript>().enabled = false;
        }

        foreach (var name in hidden) GameObject.Find(name).SetActive(false);
        // Wiring finishes before any Start runs, because Engine.Load steps the first frame only
        // after Build returns.
        foreach (var o in made) foreach (var script in o.GetComponents<MonoBehaviour>()) Wire(script);
    }

    /// <summary>Points each public object field of a script at the object of its name.</summary>
    static void Wire(MonoBehaviour script)
    {
        // Only public instance fields are wired; static fields such as playsript.enemycounter are
        // left alone.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An alias applies to that field name in every script.
            var o = GameObject.Find(aliases.TryGetValue(field.Name, out var name) ? name : field.Name);
            if (o == null) continue;
            // A Component field gets the object's first component of that type, or null if it has
            // none. Fields of other types, such as speed, are skipped.
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, o);
            else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, o.GetComponent(field.FieldType));
        }
    }
}
