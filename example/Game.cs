// Does the engine's part: builds each scene's objects, runs a frame a line of input and prints the state.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static GameObject player, chest, button;
    public static bool quit;

    /// <summary>
    /// Runs before Main or any test first touches Game, so Build is hooked up before the first
    /// scene load. Quitting only raises the flag, which ends Main's loop after the current step.
    /// </summary>
    static Game()
    {
        SceneManager.sceneLoaded += Build;
        Application.quitting += () => quit = true;
    }

    static void Main()
    {
        Console.WriteLine(Start());
        for (string line; !quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Step(line));
    }

    /// <summary>
    /// LoadScene only records the name. The frame that Step runs applies it and calls Build, so the
    /// returned state already names the menu.
    /// </summary>
    public static string Start()
    {
        quit = false;
        SceneManager.LoadScene("menu");
        return Step("Horizontal=0 Vertical=0");
    }

    // Words: Space, Escape, Click (a press on the start button), Horizontal=N, Vertical=N.
    public static string Step(string line)
    {
        // Axis values persist into later frames until they are set again, while pressed keys last
        // only for this frame. An unknown word makes Enum.Parse throw.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var axis = word.Split('=');
            if (axis.Length == 2) Input.SetAxis(axis[0], float.Parse(axis[1]));
            else if (word != "Click") Input.Press(Enum.Parse<KeyCode>(word));
            else if (button) button.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        }
        MonoBehaviour.RunFrame();
        var state = $"{SceneManager.GetActiveScene().name} music={GameObject.FindGameObjectsWithTag("Music").Length}";
        // A destroyed or missing player converts to false, so the menu reports only the scene and
        // the music count.
        if (!player) return state;
        var rb = player.GetComponent<Rigidbody2D>();
        return $"{state} pos={(Vector2)player.transform.position} vel={rb.velocity} gravity={rb.gravityScale}"
            + $" flipX={player.GetComponent<SpriteRenderer>().flipX} {player.GetComponent<Health>().healthText.text}"
            + $" {player.GetComponent<changeScore>().txt.text} chest={chest.GetComponent<Animator>().GetBool("openChest")}";
    }

    /// <summary>
    /// The position is the collider's center: width 20 and height 1 at y -0.6 cover y -1.1 to -0.1.
    /// </summary>
    static GameObject Box(string name, int layer, float x, float y, float width, float height)
    {
        var g = new GameObject(name) { layer = layer };
        g.transform.position = new Vector2(x, y);
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    // Layers: 8 ground, 9 ladder, 10 chest, 11 hazard, 12 player, 13 portal.
    static void Build(Scene scene)
    {
        // A new Music object is made on every load, menu included. The count in Step's output
        // shows how many stay alive.
        var music = new GameObject("Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<DoNotDestory>();
        if (scene.name == "menu")
        {
            button = new GameObject("start");
            button.AddComponent<clickButton>();
            return;
        }
        // The ground's top is at y -0.1, where the player's bottom edge sits. The ladder spans y 0
        // to 2 above x 0. Hazard, chest and portal lie at x -0.3, 0.3 and 0.7.
        Box("ground", 8, 0, -0.6f, 20, 1);
        Box("ladder", 9, 0, 1, 0.1f, 2);
        Box("hazard", 11, -0.3f, 0, 0.2f, 0.2f);
        Box("portal", 13, 0.7f, 0, 0.2f, 0.2f);
        chest = Box("chest", 10, 0.3f, 0, 0.2f, 0.2f);
        var open = chest.AddComponent<openChest>();
        open.anim = chest.AddComponent<Animator>();
        open.playerFind = chest.transform;
        // Masks hold one bit per layer, so 1 << 12 matches only layer 12.
        open.playerLayer = 1 << 12;

        player = Box("player", 12, 0, 0, 0.2f, 0.2f);
        // Every check point is the player's own transform, so all overlap tests start at its
        // center.
        var probe = player.transform;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        var move = player.AddComponent<movement>();
        move.jump = player.AddComponent<AudioSource>();
        move.walk = player.AddComponent<AudioSource>();
        move.groundCheck = probe;
        move.groundLayer = 1 << 8;
        var climb = player.AddComponent<climbLadder>();
        climb.ladder = probe;
        climb.ladderLayer = 1 << 9;
        // GetComponent<Text> would return the first Text for both scripts, so each script is given
        // its own Text through its field.
        player.AddComponent<Health>().healthText = player.AddComponent<Text>();
        var score = player.AddComponent<changeScore>();
        score.txt = player.AddComponent<Text>();
        score.chests = probe;
        score.chestLayer = 1 << 10;
        var fall = player.AddComponent<death>();
        fall.deahtHit = probe;
        fall.deathLayer = 1 << 11;
        var portal = player.AddComponent<portalDetect>();
        portal.isPortal = probe;
        portal.potalLayer = 1 << 13;
        portal.sceneNames = "level 2";
    }
}
