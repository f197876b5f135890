// Does the engine's part: lays one level out in code, as its scene would, and plays a frame of
// 0.02 s for each line of standard input, whose words are the keys held (A, D, Space, F).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main lays the level out once, then plays one frame per input line until ReadLine gives null at
/// end of input, printing one status line per frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// Set by Level and replaced by fresh objects whenever a frame lands in another scene, so
    /// callers must read them again after each Play.
    /// </summary>
    public static mcscript player;
    public static gegnerscript enemy;
    static Transform view;
    /// <summary>
    /// Build index the current objects were laid out for; Play compares it with the active scene to
    /// notice that a frame loaded another one.
    /// </summary>
    static int scene;

    public static void Main()
    {
        Level();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line));
        }
    }

    public static string Play(string line)
    {
        // Words are split on single spaces and matched to KeyCode names ignoring case, each key at
        // most once; other words are ignored, so "d SPACE x" holds D and Space and an empty line
        // holds nothing.
        var words = line.Split(' ');
        Engine.Frame(0.02f, Enum.GetValues<KeyCode>().Where(k => words.Contains(k.ToString(), StringComparer.OrdinalIgnoreCase)).ToArray());
        // Loading a scene empties the object list, so the level is rebuilt here and the status
        // line describes the new player.
        if (SceneManager.GetActiveScene().buildIndex != scene)
        {
            Level();
        }
        Transform t = player.transform;
        return $"scene {scene} player {t.position.x:0.00} {t.position.y:0.00} turned {t.eulerAngles.y} health {player.health} "
            + $"enemy {enemy.Mhealth} gameover {player.GameOver.activeSelf} camera {view.position.x:0.00} {view.position.y:0.00} {view.position.z:0.00}";
    }

    /// <summary>
    /// Creates a tagged object centred on (x, y) with a solid box collider and no body, so falling
    /// bodies land on it; the floor at x 11, width 32, spans -5 to 27 with its top at y 0.
    /// </summary>
    static GameObject Box(string tag, float x, float y, float width, float height)
    {
        var g = new GameObject { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    static void Door(float x, bool next)
    {
        // A trigger 1 wide and 2 tall centred at y 1 spans 0 to 2, standing on the floor top.
        var door = Box("Untagged", x, 1, 1, 2);
        door.GetComponent<Collider2D>().isTrigger = true;
        var s = door.AddComponent<scenentransport>();
        s.Next = next;
        s.Prev = !next;
    }

    public static void Level()
    {
        scene = SceneManager.GetActiveScene().buildIndex;
        Box("floor", 11, -0.5f, 32, 1);
        // A body 1 high centred at 0.5 rests exactly on the floor top at y 0.
        var body = Box("Player", 0, 0.5f, 1, 1);
        player = body.AddComponent<mcscript>();
        player.mcrb = body.AddComponent<Rigidbody2D>();
        player.takigdamage = body.AddComponent<AudioSource>();
        player.punch = body.AddComponent<AudioSource>();
        player.speed = player.normalspeed = 5;
        player.boostedspeed = 10;
        player.totalspeedtime = 3;
        player.totalKrafttime = 5;
        player.KBForce = 5;
        player.KBTotalTime = 0.2f;
        var fist = Box("attack", 0, 0, 0.5f, 0.5f);
        // The template stays inactive so it neither runs nor touches anything itself;
        // ProjectileLaunch copies it on F.
        fist.SetActive(false);
        var punch = fist.AddComponent<faustscrpit>();
        punch.projectileRB = fist.AddComponent<Rigidbody2D>();
        // Zero gravity keeps each copied fist flying level.
        punch.projectileRB.gravityScale = 0;
        punch.speed = 10;
        punch.projectileLife = 0.5f;
        player.Projectil = body.AddComponent<ProjectileLaunch>();
        player.Projectil.projectilePrefab = fist;
        var bar = new GameObject();
        player.healthbar = bar.AddComponent<healthbarscript>();
        player.healthbar.slider = bar.AddComponent<Slider>();
        player.GameOver = new GameObject();
        player.GameOver.SetActive(false);
        var tod = new GameObject();
        tod.AddComponent<AudioSource>();
        player.tod = tod.AddComponent<todesscript>();
        var cam = new GameObject { tag = "MainCamera" };
        view = cam.transform;
        view.position = new Vector3(0, 2, -10);
        cam.AddComponent<Camarascript>().target = body.transform;
        Box("speed", 3, 0.5f, 0.5f, 0.5f);
        Box("Kraft", 5, 0.5f, 0.5f, 0.5f);
        Box("health", 18, 0.5f, 0.5f, 0.5f);
        // The enemy starts 12 units right of the player, beyond its chaseDistance of 6.
        enemy = Box("Enemy", 12, 0.5f, 1, 1).AddComponent<gegnerscript>();
        enemy.player = player;
        enemy.playerTransform = body.transform;
        enemy.DamageP = 20;
        enemy.MmaxHealth = 3;
        enemy.chaseDistance = 6;
        Door(25, true);
        // Only scenes after the first get the door at x -3 with Prev set, so scene 0 has no Prev
        // door.
        if (scene > 0)
        {
            Door(-3, false);
        }
        // Created last; its Awake sets ScenesControlller.instance on the next frame.
        new GameObject().AddComponent<ScenesControlller>();
    }
}
