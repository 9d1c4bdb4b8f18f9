// The start: does the engine's part for the game's scripts, on the Unity engine stand-in.
// Reads one command a line (see README.md) and prints the scene after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Loads before reading input so the first command already has a scene; StartScene holds only the
// start menu controller.
Engine.Load("StartScene");
// Quit is checked before each read, so a command that sets it ends the loop without reading
// another line.
for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
{
    // Empty entries are dropped, so repeated spaces still give the word counts Command expects.
    Console.WriteLine(Engine.Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
}

public static class Engine
{
    public static string scene;
    /// <summary>
    /// Objects that have had Start since the last Load; Load clears it so every object of a
    /// reloaded scene starts again.
    /// </summary>
    static HashSet<GameObject> started = new HashSet<GameObject>();

    //builds a scene as its scene file would, with blank placeholder art
    public static void Load(string name)
    {
        scene = name;
        // Clears the request that led here, so the next Frame does not load this scene again.
        Application.levelToLoad = null;
        GameObject.scene.Clear();
        started.Clear();
        if (name == "StartScene")
        {
            Make("StratUIController").AddComponent<StratUIController>();
            return;
        }
        var player = Make("Player", Tag.player);
        var textures = player.AddComponent<PlayTextureController>();
        textures.playerRun = Textures("run1", "run2", "run3", "run4");
        textures.playerDead = Textures("dead1", "dead2", "dead3");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();

        var ui = Make("GameUIController").AddComponent<GameUIController>();
        ui.time = Make("Time").AddComponent<Text>();
        ui.time.text = "0.00";
        ui.option = Make("Option").AddComponent<Image>();
        ui.max = Make("Max").AddComponent<Image>();

        var origin = Make("OriginController").AddComponent<OriginController>();
        for (int i = 1; i <= 14; i++)
        {
            // Sets fields ground_1_Prefab to ground_14_Prefab by reflection; prefab i gets
            // OriginType i−1, e.g. Ground_3 gets (OriginType)2. They are not made with Make, so
            // Load does not put them in GameObject.scene.
            typeof(OriginController).GetField("ground_" + i + "_Prefab").SetValue(origin, Ground(new GameObject("Ground_" + i), (OriginType)(i - 1)));
        }
        origin.circlePrefab = new GameObject("Circle");
        // The one ground piece present at start, type ground_1 at x=0.
        Ground(Make("Ground"), OriginType.ground_1).transform.position = new Vector3(0, -2.5f, -2);
        Make("DeadGround", Tag.deadGround).AddComponent<DeadGroundController>();

        // Eleven textures named "0" to "10", one array shared by all five digit objects.
        var number = Textures("0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10");
        foreach (var digit in new[] { Tag.unit, Tag.decade, Tag.hundreds, Tag.kilo, Tag.myriabit })
        {
            // Name and tag are the same Tag constant, so State finds each digit by that name.
            var image = Make(digit, digit);
            image.AddComponent<Image>();
            image.AddComponent<ShowBestTime>().number = number;
        }
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        GameObject.scene.Add(o);
        return o;
    }

    static GameObject Ground(GameObject ground, OriginType type)
    {
        ground.tag = Tag.ground;
        ground.AddComponent<GroundStand>();
        ground.AddComponent<GroundDisapper>().originType = type;
        return ground;
    }

    static Texture2D[] Textures(params string[] names)
    {
        return names.Select(n => new Texture2D(1, 1) { name = n }).ToArray();
    }

    //one frame: Start once before the first Update, then Update; then a scene asked for is loaded
    public static bool Frame()
    {
        // Frame time follows timeScale: at 0 nothing advances, at 1 each frame adds 0.02, so 50
        // frames make 1.00.
        Time.deltaTime = 0.02f * Time.timeScale;
        // A snapshot, so objects created or activated during this frame wait for the next.
        var active = GameObject.scene.Where(o => o.activeSelf).ToList();
        // HashSet.Add is true only the first time, so each object gets Start once per load.
        foreach (var o in active.Where(started.Add)) o.SendMessage("Start");
        // Rechecked so an object switched off by a Start this frame gets no Update.
        foreach (var o in active.Where(o => o.activeSelf)) o.SendMessage("Update");
        if (Application.levelToLoad == null) return false;
        // Returns true after loading, since the new scene has not had a frame yet.
        Load(Application.levelToLoad);
        return true;
    }

    public static string Command(string[] words)
    {
        var verb = words.FirstOrDefault();
        // Null for one-word commands or unknown names; for frames the second word is a count and
        // this lookup is unused.
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // A non-numeric count falls through to the unknown-command message; a negative one runs no
        // frames.
        if (verb == "frames" && words.Length == 2 && int.TryParse(words[1], out int n))
        {
            for (int i = 0; i < n; i++) Frame();
            return State();
        }
        if (verb == "tap" && words.Length == 1) Input.mouseButtonDown = true;
        else if (verb == "send" && words.Length == 3 && target != null) target.SendMessage(words[2]);
        else if ((verb == "hit" || verb == "leave") && words.Length == 2 && target != null)
        {
            // The other object is always the Player, so hit and leave stand for the player
            // touching or leaving the target.
            target.SendMessage(verb == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D { gameObject = GameObject.Find("Player") });
        }
        else return "unknown command or object: " + string.Join(" ", words);
        //a new scene gets its first frame too, so it is shown started
        if (Frame()) Frame();
        // Reset after the frames so a tap is seen only by this command's frames.
        Input.mouseButtonDown = false;
        return State();
    }

    //the scene; in PlayScene the timer, menus, player, active ground pieces and best-time digits
    public static string State()
    {
        // Quit overrides any scene.
        if (Application.quit) return "quit";
        var ui = GameObject.Find("GameUIController")?.GetComponent<GameUIController>();
        // Scenes without GameUIController, such as StartScene, print only their name.
        if (ui == null) return scene;
        var player = GameObject.Find("Player");
        var body = player.GetComponent<Rigidbody2D>();
        var grounds = GameObject.scene.Where(o => o.activeSelf && o.tag == Tag.ground).Select(o => o.name + o.transform.position);
        // Highest place first, so the digits read like a number; "_" marks a place with no sprite.
        var digits = new[] { Tag.myriabit, Tag.kilo, Tag.hundreds, Tag.decade, Tag.unit }.Select(d => Shown(GameObject.Find(d).GetComponent<Image>().sprite));
        return $"{scene} time={ui.time.text} option={ui.option.gameObject.activeSelf} max={ui.max.gameObject.activeSelf}"
            + $" player={Shown(player.GetComponent<SpriteRenderer>().sprite)} isStand={player.GetComponent<PlayTextureController>().isStand}"
            + $" gravityScale={body.gravityScale} force={body.force} grounds=[{string.Join(" ", grounds)}] best={string.Join("", digits)}";
    }

    static string Shown(Sprite sprite)
    {
        return sprite == null ? "_" : sprite.texture.name;
    }
}
