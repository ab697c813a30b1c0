// The example host: it does the engine's part for the stand-in engine in stubs/. It builds the two
// scenes in code, turns each typed command into one click or contact followed by frames, and
// prints one line of what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Holds the objects and behaviours of the loaded scene in public static fields so that Do, Screen
/// and the tests can reach them. Loading the menu fills only menu, slider and volume, and loading
/// the game overwrites the rest; fields from the other scene keep pointing at objects that are no
/// longer in Engine.objects.
/// </summary>
public static class Example
{
    public static Slider slider;
    public static Text volume;
    public static MENU menu;
    public static GameObject player, cam, ground, boost, obstacle, finish, zone;
    public static GameObject startPanel, pausePanel, losePanel, winPanel;
    public static Speed speed;
    public static JumpController jump;
    public static gameManager points;
    public static StartPanel start;
    public static Pausepanel pause;
    public static DeadPanel end;

    public static void Main()
    {
        // Starts in the menu (scene 0) and answers each input line with one screen line until
        // input ends and ReadLine returns null.
        Load(0);
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
    }

    public static void Load(int scene)
    {
        // With invariant culture, Screen prints floats with a dot, so a volume of 0.25 shows as
        // "0.25" whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The array index is the scene's build index (0 menu, 1 game). A scene load requested by a
        // script later reaches the same builder through Engine.Load.
        Engine.scenes = new Action[] { Menu, Game };
        Engine.Load(scene);
    }

    static Text NewText() => new GameObject("text").AddComponent<Text>();

    /// <summary>
    /// Every contact object gets a Collider2D because Engine.Trigger passes the other object's
    /// collider as the callback argument, and a null argument would make the reflection lookup in
    /// Call fail.
    /// </summary>
    static GameObject Thing(string name, string tag)
    {
        var thing = new GameObject(name) { tag = tag };
        thing.AddComponent<Collider2D>();
        return thing;
    }

    static void Menu()
    {
        menu = new GameObject("menu").AddComponent<MENU>();
        var music = new GameObject("music").AddComponent<music>();
        // The slider starts at full volume until a "volume" command sets it.
        music.slider = slider = new GameObject("slider").AddComponent<Slider>();
        slider.value = 1;
        music.volueCount = volume = NewText();
    }

    static void Game()
    {
        var canvas = new GameObject("canvas");
        (start = canvas.AddComponent<StartPanel>()).StartPanell = startPanel = new GameObject("start panel");
        (pause = canvas.AddComponent<Pausepanel>()).PausePanel = pausePanel = new GameObject("pause panel");
        end = canvas.AddComponent<DeadPanel>();
        end.deadPanel = losePanel = new GameObject("lose panel");
        end.deadPanel2 = winPanel = new GameObject("win panel");
        end.Level = 1;
        canvas.AddComponent<unityADS>();
        losePanel.AddComponent<uads>();

        player = Thing("player", "Player");
        player.AddComponent<Rigidbody2D>();
        speed = player.AddComponent<Speed>();
        (speed.txt, speed.Bestscore) = (NewText(), NewText());
        (speed.score2, speed.Bestscore2, speed.score3, speed.Bestscore3) = (NewText(), NewText(), NewText(), NewText());
        // Rigidbody2D mass is 1, so these impulses become vertical speeds of exactly 10 and 15, as
        // the jump test asserts.
        jump = player.AddComponent<JumpController>();
        (jump.verticalImpulse, jump.doblverticalImpulse) = (10, 15);
        player.AddComponent<Dead>();
        (points = player.AddComponent<gameManager>()).pointsText = NewText();
        cam = new GameObject("camera");
        cam.AddComponent<CamMove>().player = player;

        ground = Thing("ground", "Ground");
        boost = Thing("boost", "SpeedX");
        finish = Thing("finish", "Count+");
        obstacle = Thing("obstacle", "Untagged");
        obstacle.AddComponent<OnDead>().sc = speed;
        zone = Thing("zone", "Untagged");
        var spawn = zone.AddComponent<spawnzone>();
        // Clones of Prefabs appear at this point as "piece(Clone)", which Screen counts. The
        // prefab object itself is named "piece", so it is not counted.
        spawn.Points = new GameObject("spawn point").transform;
        spawn.Points.position = new Vector3(40, 2);
        spawn.Prefabs = Thing("piece", "Untagged");
        // The player starts out touching the ground, so a jump works before any "land" command.
        Engine.Collision("OnCollisionEnter2D", player, ground);
    }

    public static string Do(string line)
    {
        // If the second word is missing or not a number, TryParse leaves value at 0. So "run"
        // alone runs 0 frames and "volume" alone sets 0.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
        // Every command except "run" is followed by exactly one frame.
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case "volume": slider.value = value; break;
            case "play": menu.PlayGame(); break;
            case "start": start.OnClickStartGame(); speed.OnClickStartGame(); break;
            case "pause": pause.OnClickPause(); speed.OnClickPause(); break;
            case "resume": pause.OnClickClouse(); speed.OnClickClouse(); break;
            case "jump": jump.OnClickJump(); break;
            case "jump2": jump.OnClickDobleJump(); break;
            case "delete": jump.OnClickDelete(); break;
            case "land":
                var body = player.GetComponent<Rigidbody2D>();
                body.velocity = new Vector2(body.velocity.x, 0);
                Engine.Collision("OnCollisionEnter2D", player, ground);
                break;
            case "leave": Engine.Collision("OnCollisionExit2D", player, ground); break;
            case "boost": Engine.Trigger(player, boost); break;
            case "obstacle": Engine.Trigger(player, obstacle); break;
            case "finish": Engine.Trigger(player, finish); break;
            case "zone": Engine.Trigger(player, zone); break;
            case "restart": end.RestartButton(); break;
            case "restart2": end.RestartButton2(); break;
            // Frames at 0.02 s each: "run 1" gives 50 frames and "run 1.5" gives 75.
            case "run": frames = (int)Math.Round(value / Time.deltaTime); break;
            // An unknown or empty line returns the help text and runs no frame.
            default:
                return "commands: volume V, play, start, pause, resume, jump, jump2, delete, land, leave, "
                    + "boost, obstacle, finish, zone, restart, restart2, run S";
        }
        // Engine.Load assigns a new list, so a reference comparison shows whether one of the
        // frames loaded a scene. The new scene's behaviours only start on the frame after the
        // load.
        var scene = Engine.objects;
        for (int i = 0; i < frames; i++) Engine.Frame();
        // A scene that was loaded shows after its first frame.
        if (Engine.objects != scene) Engine.Frame();
        return Screen();
    }

    static string Screen()
    {
        // In the menu, the line shows the volume label text and the listener volume.
        if (Engine.scene == 0) return $"volume {volume.text} | listener {AudioListener.volume}";
        // An inactive panel adds nothing. The lose and win panels also show their score and record
        // texts in parentheses.
        string Shows(GameObject panel, string name, Text score, Text record) =>
            panel.activeSelf ? $" {name}{(score == null ? "" : $" ({score.text} / {record.text})")}" : "";
        var (v, p, c) = (player.GetComponent<Rigidbody2D>().velocity, player.transform.position, cam.transform.position);
        return $"{speed.txt.text} | {speed.Bestscore.text} | points {points.pointsText.text} | panels:"
            + Shows(startPanel, "start", null, null) + Shows(pausePanel, "pause", null, null)
            + Shows(losePanel, "lose", speed.score2, speed.Bestscore2) + Shows(winPanel, "win", speed.score3, speed.Bestscore3)
            + $" | velocity ({v.x:0.##}, {v.y:0.##}) | position ({p.x:0.##}, {p.y:0.##}) | camera ({c.x:0.##}, {c.y:0.##}, {c.z})"
            + $" | ads {Advertisement.shown} | pieces {Engine.objects.Count(o => o.name == "piece(Clone)")}";
    }
}
