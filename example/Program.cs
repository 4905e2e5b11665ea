// Does the Unity engine's part for the scripts: builds each scene's objects in code, runs frames,
// and turns typed lines into held keys, button clicks and contacts (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Maps names to the objects built for the current scene so typed commands can find them; a
    /// repeated name replaces the earlier entry.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Scene loaded but not yet built, set by the loaded handler and set back to null by
    /// BuildLoaded.
    /// </summary>
    static string next;

    static void Main(string[] args)
    {
        // The handler only records the name, so a scene that a script loads in the middle of a
        // frame is built after that frame returns, not while scripts are running.
        Engine.loaded += scene => next = scene;
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Inicio");
        BuildLoaded();
        for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            // Script methods are run through reflection, which wraps their exceptions, so the
            // inner one holds the real message; the line is reported and reading goes on.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
            BuildLoaded();
        }
    }

    static void BuildLoaded()
    {
        for (var scene = next; scene != null; scene = next)
        {
            next = null;
            Console.WriteLine("scene " + scene);
            named.Clear();
            // Inicio and Credits share the menu and only Inicio adds the rat; every other scene
            // name gets the level.
            if (scene == "Inicio" || scene == "Credits") Menu(scene == "Inicio");
            else if (scene == "Comic") Make("Comic").AddComponent<Comic>().gameObject.AddComponent<Animator>();
            else Level();
        }
    }

    static void Run(string line)
    {
        // A blank line gives no words and falls through to the key branch, which runs one frame
        // with no key held.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var verb = words.FirstOrDefault();
        if (verb == "click" && words.Length == 2) Get("Menu").SendMessage(words[1]);
        else if (verb == "touch" && words.Length == 3) Engine.Touch(Get(words[1]), Get(words[2]));
        else if (verb == "leave" && words.Length == 3) Engine.Leave(Get(words[1]), Get(words[2]));
        else if (line.Trim() == "state-exit") new NextLevel().OnStateExit(Get("Comic").GetComponent<Animator>(), default, 0);
        else if (verb == "show" && words.Length == 2) Show(Get(words[1]));
        else
        {
            var count = 1;
            // A trailing xN repeats the frame N times, so RightArrow Space x10 holds both keys for
            // ten frames; a failed TryParse still writes 0 to count, hence the else that sets 1.
            if (words.Length > 0 && words[^1].StartsWith("x") && int.TryParse(words[^1][1..], out count)) words = words[..^1];
            else count = 1;
            // ToArray parses every word before any frame runs, so one unknown or wrongly cased key
            // name rejects the whole line.
            var keys = words.Select(word => Enum.TryParse<KeyCode>(word, out var key) ? key : throw new FormatException("can't read: " + line)).ToArray();
            for (var i = 0; i < count; i++)
            {
                Engine.Frame(keys);
                // Building after each frame lets the remaining repeats run in a scene that a
                // script loaded partway through.
                BuildLoaded();
            }
        }
    }

    static GameObject Get(string name) => named.TryGetValue(name, out var obj) ? obj : throw new ArgumentException("no object named " + name);

    static void Show(GameObject obj)
    {
        var parts = new List<string> { $"{obj.name} active={obj.activeSelf} position={obj.transform.position}" };
        if (obj.GetComponent<Rigidbody2D>() is Rigidbody2D body) parts.Add($"velocity={body.velocity} {body.bodyType}");
        if (obj.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) parts.Add($"color={sprite.color} flipX={sprite.flipX}");
        if (obj.GetComponent<Animator>() is Animator anim) parts.Add($"animator {anim}");
        if (obj.GetComponent<Joint2D>() is Joint2D joint) parts.Add($"joint enabled={joint.enabled} connected={joint.connectedBody?.gameObject.name ?? "none"}");
        if (obj.GetComponent<AudioSource>() is AudioSource sound) parts.Add($"playing={sound.isPlaying}");
        Console.WriteLine(string.Join("; ", parts));
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        named[name] = obj;
        return obj;
    }

    /// <summary>
    /// The collider is what Engine.Contact reads isTrigger from to choose trigger or collision
    /// messages.
    /// </summary>
    static GameObject Body(string name, string tag = "Untagged", bool trigger = false)
    {
        var obj = Make(name, tag);
        obj.AddComponent<Collider2D>().isTrigger = trigger;
        return obj;
    }

    static void Menu(bool rat)
    {
        var menu = Make("Menu").AddComponent<Button>();
        (menu.Controls, menu.BackButton, menu.StartButton, menu.CreditButton, menu.ControlButton) =
            (Make("Controls"), Make("BackButton"), Make("StartButton"), Make("CreditButton"), Make("ControlButton"));
        if (rat) Make("Rat").AddComponent<Animator>().gameObject.AddComponent<movimientos>();
    }

    static void Level()
    {
        var player = Body("Player", "Player");
        player.transform.position = new Vector3(-8.39f, -0.474f, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        var rat = player.AddComponent<RatMove>();
        rat.joint = player.AddComponent<Joint2D>();
        rat.FocusZone = Body("FocusZone", trigger: true);
        rat.FocusZone.AddComponent<FocusZone>();
        Body("Floor", "floor");
        Body("Rope", "rope");
        // Ropes 2 to 6 get a body each, tagged rope2 to rope6, for RatMove; Rope7 below is a
        // trigger with no body.
        Rigidbody2D Rope(int i) => Body("Rope" + i, "rope" + i).AddComponent<Rigidbody2D>();
        (rat.cuerda2, rat.cuerda3, rat.cuerda4, rat.cuerda5, rat.cuerda6) = (Rope(2), Rope(3), Rope(4), Rope(5), Rope(6));
        Body("Rope7", "rope7", true);
        // One OndasTelekinesis source is shared by RatMove and by every target Target builds.
        var sounds = new[] { "cadena", "OndasTelekinesis", "splash" }.Select(name => Make(name).AddComponent<AudioSource>()).ToArray();
        (rat.cadena, rat.OndasTelekinesis) = (sounds[0], sounds[1]);
        GameObject Target(string name)
        {
            var obj = Body(name, name);
            obj.AddComponent<Rigidbody2D>();
            obj.AddComponent<SpriteRenderer>();
            obj.AddComponent<MoveFZObject>().OndasTelekinesis = sounds[1];
            return obj;
        }
        var water = Body("Water", trigger: true).AddComponent<DeathZone>();
        (water.GameOverScreen, water.player, water.tornillo, water.cajita, water.splash) = (Make("GameOverScreen"), player, Target("Tornillo"), Target("Box"), sounds[2]);
        // The box starts at the point LevelTests expects it back at after the player falls in the
        // water.
        water.cajita.transform.position = new Vector3(7.602f, -0.72f, 0);
        Body("Spikes").AddComponent<Dead>();
        Body("Exit", trigger: true).AddComponent<MoveLevel1_1>().player = player;
        Body("Goal", trigger: true).AddComponent<Win>().player = player;
    }
}
