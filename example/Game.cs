// The host's part: builds the scene the Unity editor held, from blank placeholders, and plays it from typed commands.
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
    // The player's stand-in for its Rigidbody2D's gravity: faster than the camera
    const float fall = 1f;

    public static void BuildScene(int index)
    {
        var cam = new GameObject("Main Camera");
        // The camera starts at y 20 and the player at 18, so Show lists both at once, since it
        // lists objects within five units of the camera's y.
        cam.transform.position = new Vector3(0, 20, -10);
        var camAM = cam.AddComponent<CameraAutoMove>();
        camAM.ending = 2;
        camAM.titleScreen = Placeholder("Title Screen", "Untagged", 0, 20);
        // Templates sit at 100, 100, far from play, so Show's five-unit window skips them and the
        // one-unit trigger box never pairs them with the player.
        camAM.howToPlay = Placeholder("How To Play", "How to play menu", 100, 100);
        camAM.levelText = new GameObject("Level Text").AddComponent<TextMesh>();
        GameObject enemy = Placeholder("Enemy", "Untagged", 100, 100);
        // Both spawners share one array holding the single Enemy template.
        cam.AddComponent<LeftSideEnemies>().enemy = new[] { enemy };
        cam.AddComponent<RightSideEnemies>().enemy = new[] { enemy };
        cam.AddComponent<itemsToGet>().items = new[] { Placeholder("Star", "Collectible", 100, 100, true), Placeholder("Big Star", "Collectible 2", 100, 100, true) };
        cam.AddComponent<FoxMclouds>().clouds = new[] { Placeholder("Fox 2", "Fox Mcloud", 100, 100, true), Placeholder("Cloud", "Cloud", 100, 100) };
        cam.AddComponent<ExitGame>();

        var scoreB = new GameObject("New Text");
        scoreB.AddComponent<TextMesh>();
        scoreB.AddComponent<Scoreboard>().highScoreText = new GameObject("High Score").AddComponent<TextMesh>();

        // The player needs a Collider2D so that Triggers pairs it with the stars and the fox,
        // which also have one.
        var player = Placeholder("Player", "Player", 0, 18, true);
        var limit = player.AddComponent<ScreenLimit>();
        limit.mainCam = cam;
        limit.kScreen = Placeholder("Kill Screen", "Kill screen", 100, 100);
        player.AddComponent<Collect>();

        Placeholder("Level End", "Finish", 0, 0).AddComponent<ObjectDelete>().sce = camAM;
    }

    // A blank object where the editor held art
    public static GameObject Placeholder(string name, string tag, float x, float y, bool collider = false)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        if (collider)
        {
            go.AddComponent<Collider2D>();
        }
        return go;
    }

    // Plays one typed command
    public static void Command(string line)
    {
        // Split drops empty entries, so extra spaces do not matter. A blank line has no first
        // word, matches no case and runs no frame.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "space": Frame(KeyCode.Space); break;
            case "return": Frame(KeyCode.Return); break;
            case "backspace": Frame(KeyCode.Backspace); break;
            case "escape": Frame(KeyCode.Escape); break;
            case "wait":
                // Seconds become frames here: wait 1 gives 1 / 0.02 = 50 frames and wait 0.04
                // gives 2. Rounding keeps float error from dropping a frame, and the loop stops
                // early once the game quits.
                for (int i = (int)Math.Round(float.Parse(words[1]) / Engine.step); i > 0 && !Engine.quit; i--)
                {
                    Frame();
                }
                break;
            case "player":
                GameObject.Find("Player").transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
        }
    }

    static void Frame(params KeyCode[] keys)
    {
        GameObject player = GameObject.Find("Player");
        // Each frame lowers the player by fall times deltaTime: 0.02 at time scale 1 and nothing
        // at 0. This happens before Engine.Frame, so Triggers tests the new spot.
        player.transform.position.y -= fall * Time.deltaTime;
        Engine.Frame(keys);
    }

    // What the screen shows: the texts, then the objects near the camera
    static void Show()
    {
        float camY = GameObject.Find("Main Camera").transform.position.y;
        foreach (var go in Engine.objects)
        {
            TextMesh text = go.GetComponent<TextMesh>();
            // Every text prints wherever it stands, while a TextMesh whose text is still null
            // prints nothing.
            if (text != null && text.text != null)
            {
                Console.WriteLine(text.text);
            }
        }
        foreach (var go in Engine.objects.Where(go => go.GetComponent<TextMesh>() == null && Math.Abs(go.transform.position.y - camY) <= 5))
        {
            Console.WriteLine($"{go.name} [{go.tag}] {go.transform.position}");
        }
        Console.WriteLine();
    }

    static void Main()
    {
        Engine.buildScene = BuildScene;
        // BuildScene ignores its index, so every load, whether this one or a later scene change,
        // builds the same objects.
        Engine.Load(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            // Show runs after every command, even one that matched no case.
            Show();
        }
        // The end of input closes the window
        if (!Engine.quit)
        {
            // Quit also saves PlayerPrefs to their file.
            Application.Quit();
        }
    }
}
