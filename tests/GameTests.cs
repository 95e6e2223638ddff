/*
 * Drives the game through Game.Command, as the host does, and checks the camera, the spawners,
 * scoring, the scoreboard text, the screen limits, the kill screen, quitting and clean-up. Begin
 * seeds the saved level, score and high score. It then resets the time scale and the quit flag,
 * rebuilds the scene and runs one frame. Play feeds commands, and the small helpers look objects
 * up by name. Spawn clones a scene template, such as the far-off placeholders, to a chosen spot
 * and can add a script the clone lacks.
 */
using System.Linq;
using static System.Math;
using UnityEngine;
using Xunit;

// The engine's state is static, so all tests stand in one class and run one at a time
public class GameTests
{
    static void Begin(int level, int score = 0, int highscore = 0)
    {
        // These are set before Load so that the first frame's scripts read them: Begin(2, 40, 90)
        // shows a score of 40 and a high score of 90.
        PlayerPrefs.SetInt("Current Level", level);
        PlayerPrefs.SetInt("Score", score);
        PlayerPrefs.SetInt("Highscore", highscore);
        // Engine state is static, so a time scale of 0 left by a kill screen, or a quit flag left
        // by Escape, would carry into the next test. A set quit flag would also end every wait at
        // once.
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.buildScene = Game.BuildScene;
        Engine.Load(0);
        // One frame runs every Start before the test looks.
        Play("wait 0.02");
    }

    static void Play(params string[] commands)
    {
        foreach (string c in commands)
        {
            Game.Command(c);
        }
    }

    static float CamY => GameObject.Find("Main Camera").transform.position.y;
    static Vector3 PlayerAt => GameObject.Find("Player").transform.position;
    static Scoreboard Board => GameObject.Find("New Text").GetComponent<Scoreboard>();
    /// <summary>
    /// Instantiate names each copy with a (Clone) suffix, so the templates themselves never count.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.objects.Where(go => go.name == name + "(Clone)").ToArray();

    static GameObject Spawn(string template, float x, float y, System.Type script = null)
    {
        GameObject go = GameObject.Instantiate(GameObject.Find(template), new Vector3(x, y, 0), Quaternion.identity);
        if (script != null)
        {
            go.AddComponent(script);
        }
        return go;
    }

    [Fact]
    public void TitleWaitsThenSpaceStartsTheLevelAndTheSpawners()
    {
        Begin(1);
        Play("wait 1");
        Assert.NotNull(GameObject.Find("Title Screen"));
        // Until space is pressed, the camera holds at 20.
        Assert.Equal(20, CamY);

        Play("space", "wait 6");
        Assert.Null(GameObject.Find("Title Screen"));
        Assert.True(CamY < 17.5f);
        Assert.Equal(2, Clones("Enemy").Count(e => e.transform.position.y < CamY));
        Assert.Single(Clones("Star").Concat(Clones("Big Star")), i => i.transform.position.y < CamY);
        Assert.Single(Clones("Fox 2").Concat(Clones("Cloud")), c => c.transform.position.y < CamY);
    }

    [Fact]
    public void SpaceMovesToTheNextLevelOnlyAtTheLevelsEnd()
    {
        Begin(1, 0, 0);
        Play("space", "wait 5", "space", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("Current Level"));
        Assert.True(CamY < 18);

        Play("wait 40");
        int score = Board.score;
        Play("space", "wait 0.02");
        Assert.Equal("Level     2", GameObject.Find("Level Text").GetComponent<TextMesh>().text);
        Assert.Null(GameObject.Find("Title Screen"));
        Assert.Equal(score, Board.score);
        Assert.True(CamY < 20);
    }

    [Fact]
    public void HowToPlayHoldsTheStartUntilBackspace()
    {
        Begin(1);
        Play("return");
        GameObject htp = Clones("How To Play").Single();
        Assert.Equal("How to play menu", htp.tag);
        Assert.Equal(new Vector3(0, 20, -4.5f), htp.transform.position);

        Play("space");
        Assert.NotNull(GameObject.Find("Title Screen"));
        Play("backspace");
        Assert.Empty(Clones("How To Play"));
        Play("space", "wait 0.02");
        Assert.Null(GameObject.Find("Title Screen"));
    }

    [Fact]
    public void SpawnersPlaceTheirObjectsBelowTheCamera()
    {
        Begin(1);
        var cam = GameObject.Find("Main Camera");
        // With 0.1-second spawn times, the 100 frames below, two seconds in all, see many spawns
        // of each kind.
        cam.GetComponent<LeftSideEnemies>().spawnTime = cam.GetComponent<RightSideEnemies>().spawnTime = 0.1f;
        cam.GetComponent<itemsToGet>().spawnTime = cam.GetComponent<FoxMclouds>().spawnTime = 0.1f;
        // The fox is a prefab, out of the scene
        Engine.objects.Remove(GameObject.Find("Fox 2"));
        Play("space");
        var seen = Engine.objects.ToList();
        for (int frame = 0; frame < 100; frame++)
        {
            Play("wait 0.02");
            foreach (GameObject go in Engine.objects.Except(seen).ToList())
            {
                Vector3 p = go.transform.position;
                // This is the distance from the expected spawn height. With the camera at 15, that
                // height is 15 + 0.01 - 3.75 = 11.26. Left enemies and items must sit on it, and
                // right enemies within 2 of it.
                float dy = Abs(p.y - (CamY + 0.01f - 3.75f));
                seen.Add(go);
                switch (go.name)
                {
                    case "Enemy(Clone)":
                        Assert.NotNull(go.GetComponent<GoneTooFar>());
                        Assert.True(p.x < 0 ? p.x >= -10 && p.x < -3 && dy < 0.001f : p.x >= 3 && p.x < 10 && dy <= 2.001f);
                        break;
                    case "Fox 2(Clone)":
                        Assert.InRange(p.z, -4.5f, -4.3f);
                        break;
                    case "Cloud(Clone)":
                        Assert.InRange(p.z, 5, 10);
                        break;
                    default:
                        Assert.True(p.x >= -3 && p.x < 3 && dy < 0.001f);
                        Assert.NotNull(go.GetComponent<Collect>());
                        break;
                }
                // Every clone except the enemies gets ObjectDelete.
                Assert.Equal(go.name != "Enemy(Clone)", go.GetComponent<ObjectDelete>() != null);
            }
        }
        Assert.NotEmpty(Clones("Fox 2"));
        Assert.NotEmpty(Clones("Cloud"));
    }

    [Fact]
    public void CollectingScoresByTheLevel()
    {
        Begin(1);
        Play("wait 2");
        Assert.Equal(0, Board.score);

        Begin(2);
        // At x 2 and three units down, this star lies outside the player's one-unit trigger box.
        Spawn("Star", 2, PlayerAt.y - 3, typeof(Collect));
        GameObject star = Spawn("Star", 0, PlayerAt.y);
        Play("wait 0.02");
        // The star inside the player's box scores 100 and is removed within that one frame.
        Assert.Equal(100, Board.score);
        Assert.DoesNotContain(star, Engine.objects);
        Spawn("Big Star", 0, PlayerAt.y);
        Spawn("Enemy", 0, PlayerAt.y, typeof(Collider2D));
        Play("wait 0.02");
        // The Big Star, together with the enemy given a collider here, touches the player in one
        // frame and brings the score from 100 to 300.
        Assert.Equal(300, Board.score);
        Spawn("Fox 2", 0, PlayerAt.y);
        Play("wait 0.02");
        Assert.Equal(150, Board.score);
        Spawn("Fox 2", 0.5f, PlayerAt.y);
        Spawn("Fox 2", -0.5f, PlayerAt.y);
        // One fox took the score from 300 to 150, and two more at once take it to 0.
        Play("wait 0.02");
        Assert.Equal(0, Board.score);

        Play("wait 1");
        Assert.Equal(2, Board.score);
    }

    [Fact]
    public void ScoreboardShowsZerosAndKeepsTheHighScore()
    {
        Begin(2, 40, 90);
        var texts = Engine.objects.Select(go => go.GetComponent<TextMesh>()?.text).ToList();
        // Scores print padded to eight digits.
        Assert.Contains("    Score\n00000040", texts);
        Assert.Contains("High Score\n 00000090", texts);

        Board.AddScore(100);
        Assert.Equal("High Score\n 00000140", Board.highScoreText.text);
        Assert.Equal(140, PlayerPrefs.GetInt("Highscore"));

        PlayerPrefs.SetInt("Current Level", 1);
        // Reloading at level 1 resets the score to 0 but keeps the saved high score of 140.
        Engine.Load(0);
        Play("wait 0.02");
        Assert.Equal("    Score\n00000000", Board.scoreText.text);
        Assert.Equal("High Score\n 00000140", Board.highScoreText.text);
    }

    [Fact]
    public void ScreenLimitWrapsHoldsAndStopsTheGame()
    {
        Begin(1);
        Play("player -3.1 18", "wait 0.04");
        // Two frames after x -3.1 the player stands at 2.7, and starting from 2.8 it ends at -3.
        Assert.Equal(2.7f, PlayerAt.x);
        Play("player 2.8 18", "wait 0.04");
        Assert.Equal(-3, PlayerAt.x);
        Play("player 0 10", "wait 0.02");
        // Placed below the camera at y 10, the player is put back to 18.
        Assert.Equal(18, PlayerAt.y);

        Play("player 0 22.5", "wait 1");
        // At 22.5, above the camera, the game stops time and places a Kill Screen clone at 0, 20,
        // -4.5.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new Vector3(0, 20, -4.5f), Clones("Kill Screen").Single().transform.position);
    }

    [Fact]
    public void KillScreenSpaceRestartsAtLevelOne()
    {
        Begin(2, 300);
        // Here the kill screen comes from y 25. Space then reloads at level 1, with the score at 0
        // and time running again.
        Play("player 0 25", "wait 0.02", "space", "wait 0.02");
        Assert.NotNull(GameObject.Find("Title Screen"));
        Assert.Equal("Level     1", GameObject.Find("Level Text").GetComponent<TextMesh>().text);
        Assert.Equal(0, Board.score);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeResetsAndQuits()
    {
        Begin(3, 500);
        Play("escape");
        Assert.True(Engine.quit);
        Assert.Equal(1, PlayerPrefs.GetInt("Current Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void CleanUpRemovesWhatLeavesThePlay()
    {
        Begin(1);
        var gone = new[] { Spawn("Enemy", 15, 10, typeof(GoneTooFar)), Spawn("Enemy", -15, 10, typeof(GoneTooFar)), Spawn("Enemy", 0, 0.5f, typeof(GoneTooFar)), Spawn("Star", 0, 0.5f, typeof(ObjectDelete)) };
        var kept = new[] { Spawn("Enemy", 14.9f, 10, typeof(GoneTooFar)), Spawn("Star", 0, 0.6f, typeof(ObjectDelete)), GameObject.Find("Level End") };
        GameObject cloud = Spawn("Cloud", 0, 10, typeof(ObjectDelete));
        // 9.9 seconds is 495 frames. By then the enemies at x 15 and -15 and the enemy and star at
        // y 0.5 are gone, while x 14.9 and y 0.6 stay. The cloud outlasts 9.9 seconds and is gone
        // 10 frames later.
        Play("wait 9.9");
        Assert.All(gone, go => Assert.DoesNotContain(go, Engine.objects));
        Assert.All(kept.Append(cloud), go => Assert.Contains(go, Engine.objects));
        Play("wait 0.2");
        Assert.DoesNotContain(cloud, Engine.objects);
    }
}
