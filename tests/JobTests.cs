/*
 * Plays the game's scenes frame by frame and checks what a player meets along the way. The path
 * covers the menu choice and level start, movement and pickups, enemy paths and shots, and health
 * and the HUD. It goes on through the level change, saving on the winning screen, the score list,
 * the save file, the menu buttons, music and background. Every test starts from GameTest's cleared
 * save and prefs with Random seeded to 1, so random spawns and wave picks repeat from run to run.
 * Timing checks count frames, taking 50 frames as one second, the rate implied by
 * GameTest.WaitFor's 1000 frames for 20 s.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using NUnit.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// One test a job of ../shared/jobs.md, played through the scenes as the game builds them.
public class JobTests : GameTest
{
    [Test]
    public void StartMenuPreviewsTheDifficultyAndStartsLevel1WithIt()
    {
        Load("startScene");
        MusicPlayer menuMusic = Find<MusicPlayer>();

        // Dropdown option 2 is Hard, and StartGame saves it as difficulty 3, one higher than the
        // option index.
        Find<TMP_Dropdown>().value = 2;
        Assert.That(Find<TMP_Text>().text, Is.EqualTo("Selected Difficulty: Hard"));

        Click<DifficultyManager>("StartGame");
        Assert.That(Scene, Is.EqualTo("Level1"));
        Assert.That(SaveSystem.LoadData().difficulty, Is.EqualTo(3));
        // The menu's music object is destroyed on starting, which Unity's overloaded null check
        // detects.
        Assert.That(menuMusic == null);
    }

    [Test]
    public void HorizontalAxisMovesThePlayerBetweenTheBorders()
    {
        Load("Level1");
        var player = Find<PlayerScript>();
        var animator = player.GetComponent<Animator>();

        // After a second of holding either way the player sits exactly on x = 3 and then on x =
        // -3, the borders where it stops.
        Input.SetAxis("Horizontal", 1f);
        Scenes.Run(1f);
        Assert.That(player.transform.position.x, Is.EqualTo(3f));
        Assert.That(animator.GetFloat("MoveX"), Is.EqualTo(1f));
        Assert.That(animator.GetBool("IsMoving"), Is.True);

        Input.SetAxis("Horizontal", -1f);
        Scenes.Run(1f);
        Assert.That(player.transform.position.x, Is.EqualTo(-3f));

        // With the axis back at 0, one frame is enough to clear IsMoving.
        Input.SetAxis("Horizontal", 0f);
        Engine.Frame();
        Assert.That(animator.GetBool("IsMoving"), Is.False);
    }

    [Test]
    public void PickupsFallingOntoThePlayerScoreOrShieldAndGo()
    {
        Load("Level1");
        var spawner = Find<SpawnMoney>();
        var player = Find<PlayerScript>();

        // Each pickup is placed at (0, -2.5), the spot the ball test also uses to hit the player.
        // Half a second runs before the next one, so they are caught one at a time. Together they
        // add 25 points and switch the shield visual on.
        var caught = new[] { "moneyPrefab", "crownPrefab", "shieldPrefab" }.Select(prefab =>
        {
            var pickup = Object.Instantiate(Field<GameObject>(spawner, prefab), new Vector3(0f, -2.5f, 0f), Quaternion.identity);
            Scenes.Run(0.5f);
            return pickup;
        }).ToArray();

        Assert.That(player.GetScore(), Is.EqualTo(25));
        Assert.That(Field<GameObject>(player.GetComponent<PlayerHealth>(), "shieldVisual").activeSelf, Is.True);
        // Unity-null for each means every pickup removed itself on being caught.
        Assert.That(caught.All(pickup => pickup == null));
    }

    [Test]
    public void PickupsDropFromTheTopEachOnItsOwnTimerAndGoBelowTheView()
    {
        Load("Level1");

        // Each is found in the frame it comes, before it can fall.
        Vector3[] spawns = { Spawn<MoneyPickup>(), Spawn<CrownPickup>(), Spawn<ShieldPickup>() };
        // Pickups appear at y = 6 with x inside the same -3 to 3 borders as the player.
        Assert.That(spawns.Select(p => p.y), Is.All.EqualTo(6f));
        Assert.That(spawns.Select(p => p.x), Is.All.InRange(-3f, 3f));

        var shield = Find<ShieldPickup>();
        // One frame after appearing, the shield has already begun to fall.
        Engine.Frame();
        Assert.That(shield.transform.position.y, Is.LessThan(6f));
        // At y = -5.95, one more frame of falling takes it below the view, where it removes
        // itself.
        shield.transform.position = new Vector3(shield.transform.position.x, -5.95f, 0f);
        Engine.Frame();
        Assert.That(shield == null);
    }

    [Test]
    public void EnemiesOfRandomWavesFollowTheirPathAndGoAfterTheLast()
    {
        Load("Level1");
        // The first enemy found is tracked, and its WaveConfig gives its waypoints in order.
        var enemy = WaitFor<EnemyPathing>();
        var config = Field<WaveConfig>(enemy, "waveConfig");
        List<Transform> path = config.GetWaypoints();
        var configs = new HashSet<WaveConfig>();
        int reached = 0;
        // 1500 frames, 30 seconds, give the enemy time to walk its whole path. A waypoint counts
        // only in order and only on an exact position match. Every enemy seen adds its wave config
        // to the set.
        for (int frame = 0; frame < 1500; frame++)
        {
            if (enemy != null && reached < path.Count && enemy.transform.position == path[reached].position)
                reached++;
            foreach (var other in FindAll<EnemyPathing>())
                configs.Add(Field<WaveConfig>(other, "waveConfig"));
            Engine.Frame();
        }
        Assert.That(reached, Is.EqualTo(path.Count));
        Assert.That(enemy == null);
        // With Random seeded to 1, the enemies seen in this time use two different configs.
        Assert.That(configs, Has.Count.EqualTo(2));
    }

    [Test]
    public void EnemiesShootEveryTwoSecondsAndABallHitsOnceOrGoesOffScreen()
    {
        Load("Level1");
        // Destroying the spawner stops new enemies from coming, so only those already there shoot.
        Object.Destroy(Find<EnemySpawner>().gameObject);
        var balls = new List<(Damage ball, int frame)>();
        // Each new Damage object is noted with the frame it first appears in, stopping at two
        // balls or 300 frames.
        for (int frame = 0; balls.Count < 2 && frame < 300; frame++)
        {
            Engine.Frame();
            foreach (var ball in FindAll<Damage>().Where(d => !balls.Any(b => b.ball == d)))
                balls.Add((ball, frame));
        }

        // Two seconds is 100 frames, with one frame either way allowed.
        Assert.That(balls[1].frame - balls[0].frame, Is.InRange(99, 101));
        // The first ball fell out of the view, far from the player.
        Assert.That(balls[0].ball == null);

        var second = balls[1].ball;
        var health = Find<PlayerHealth>();
        // The second ball is put at the player's spot. Without a difficulty chosen, a hit costs 10
        // of 100 health, the values RuleTests gives for dropdown option 1.
        second.transform.position = new Vector3(0f, -2.5f, 0f);
        // Frames run only until health changes, at most 20; after its one hit the ball must be
        // gone.
        for (int frame = 0; frame < 20 && health.GetHealth() == 100; frame++)
            Engine.Frame();
        Assert.That(health.GetHealth(), Is.EqualTo(90));
        Assert.That(second == null);
    }

    [Test]
    public void PlayerAtNoHealthEndsTheGame()
    {
        Load("Level1");
        var health = Find<PlayerHealth>();
        Assert.That(health.GetHealth(), Is.EqualTo(100));

        // 60 then 40 brings health from 100 to exactly 0, and the scene change shows after the
        // next frame.
        health.TakeDamage(60);
        Assert.That(health.GetHealth(), Is.EqualTo(40));
        health.TakeDamage(40);
        Engine.Frame();

        Assert.That(Scene, Is.EqualTo("GameOverScreen"));
        // PlayerScript.Instance is cleared and the music destroyed, so neither carries into the
        // game over screen.
        Assert.That(PlayerScript.Instance == null);
        Assert.That(Find<MusicPlayer>() == null);
    }

    [Test]
    public void HudFollowsScoreAndHealth()
    {
        Load("Level1");
        Find<PlayerScript>().AddScore(20);
        Find<PlayerHealth>().TakeDamage(10);
        // The HUD texts update in the frame that follows.
        Engine.Frame();

        Assert.That(Find<ScoreDisplayer>().GetComponent<TMP_Text>().text, Is.EqualTo("Score: 20"));
        Assert.That(Find<HealthDisplay>().GetComponent<TMP_Text>().text, Is.EqualTo("Health: 90"));

        // In Level2 the carried-over player shows a new score on that level's display at once.
        SceneManager.LoadScene("Level2");
        // 0.04 s, two frames, lets Level2 come up. The 20 points from Level1 plus 5 give 25 on the
        // new display without another frame being run.
        Scenes.Run(0.04f);
        Find<PlayerScript>().AddScore(5);
        Assert.That(Find<ScoreDisplayer>().GetComponent<TMP_Text>().text, Is.EqualTo("Score: 25"));
    }

    [Test]
    public void SurvivingLevel1LeadsToLevel2WithThePlayerThenToTheWinningScreen()
    {
        Load("Level1");
        var player = Find<PlayerScript>();
        // The timer text field is read by reflection to check its starting text of 60 seconds.
        var timerText = Field<TMP_Text>(Find<LevelTimer>(), "timerText");
        Assert.That(timerText.text, Is.EqualTo("Survive for: 60s"));
        player.AddScore(20);

        // Frames run until the timer ends the level; afterwards the same PlayerScript object must
        // be the only one in Level2.
        while (Scene == "Level1")
            Engine.Frame();
        Assert.That(Scene, Is.EqualTo("Level2"));
        Assert.That(FindAll<PlayerScript>(), Is.EqualTo(new[] { player }));

        while (Scene == "Level2")
            Engine.Frame();
        Assert.That(Scene, Is.EqualTo("WinningScreen"));
        // lastScore can exceed the 20 added here, since pickups may land on the player during the
        // levels, but it must equal the player's final score.
        Assert.That(SaveSystem.LoadData().lastScore, Is.EqualTo(player.GetScore()).And.GreaterThanOrEqualTo(20));
        // The player object is destroyed on reaching the winning screen.
        Assert.That(player == null);
    }

    [Test]
    public void WinningScreenShowsTheScoreAndSavesTheNameAtItsPlace()
    {
        // 42 falls between 50 and 30, so it takes second place, 30 moves to third and 10 drops
        // off. The names shift the same way.
        Save(42, new[] { 50, 30, 10 }, new[] { "Al", "Bo", "Cy" });
        Load("WinningScreen");
        Assert.That(Find<TMP_Text>().text, Is.EqualTo("42"));

        Find<TMP_InputField>().text = "Ann";
        Find<WinningScreenManager>().SaveScoreButtonPressed();

        GameData saved = SaveSystem.LoadData();
        Assert.That(saved.highScores, Is.EqualTo(new[] { 50, 42, 30 }));
        Assert.That(saved.highNames, Is.EqualTo(new[] { "Al", "Ann", "Bo" }));
    }

    [Test]
    public void HighScoresListTheTopThreePaddingShortLists()
    {
        // With two saved entries, the third row is filled with the "---" name and a score of 0.
        Save(0, new[] { 30, 20 }, new[] { "Ann", "Bo" });
        Load("Scores");

        Assert.That(FindAll<TMP_Text>().Select(t => t.text),
            Is.EqualTo(new[] { "1st Ann - 30", "2nd Bo - 20", "3rd --- - 0" }));
    }

    [Test]
    public void SaveFileKeepsGameDataAsJsonAndLoadsItBackWhole()
    {
        Save(7, new[] { 9, 8, 7 }, new[] { "Al", "Bo", "Cy" });

        // The file is read as plain JSON, outside SaveSystem, to check that lastScore is stored
        // under that name as a number.
        using (var json = JsonDocument.Parse(File.ReadAllText(SavePath)))
            Assert.That(json.RootElement.GetProperty("lastScore").GetInt32(), Is.EqualTo(7));
        GameData loaded = SaveSystem.LoadData();
        Assert.That(loaded.lastScore, Is.EqualTo(7));
        Assert.That(loaded.highScores, Is.EqualTo(new[] { 9, 8, 7 }));
        Assert.That(loaded.highNames, Is.EqualTo(new[] { "Al", "Bo", "Cy" }));
    }

    [Test]
    public void LevelManagerButtonsLoadTheirScenesAndQuit()
    {
        // Each button method name maps to the scene it must load.
        var buttons = new Dictionary<string, string>
        {
            ["loadStartMenu"] = "startScene", ["StartLevel"] = "Level1", ["StartLeveltwo"] = "Level2",
            ["GameOver"] = "GameOverScreen", ["ScoresScene"] = "Scores",
        };
        foreach (var button in buttons)
        {
            // GameOverScreen is reloaded before each click, so every button starts from the same
            // scene.
            Load("GameOverScreen");
            Click<LevelManager>(button.Key);
            Assert.That(Scene, Is.EqualTo(button.Value), button.Key);
        }

        Load("GameOverScreen");
        // A MusicPlayer made here plays the part of the old one: RemoveSoundGoStart must destroy
        // it, while startScene brings a MusicPlayer of its own.
        var oldMusic = new GameObject("MusicPlayer", typeof(MusicPlayer));
        Click<LevelManager>("RemoveSoundGoStart");
        Assert.That(Scene, Is.EqualTo("startScene"));
        Assert.That(oldMusic == null);
        Assert.That(Find<MusicPlayer>() != null);

        bool quit = false;
        // QuitGame is observed through Application.quitting, and the handler is removed right
        // after so it does not stay on for later tests.
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Click<LevelManager>("QuitGame");
        Application.quitting -= onQuit;
        Assert.That(quit, Is.True);
    }

    [Test]
    public void OneMusicPlayerLivesOnAcrossSceneLoads()
    {
        Load("Level1");
        var music = Find<MusicPlayer>();

        SceneManager.LoadScene("Level2");
        Engine.Frame();

        // The array must hold only the Level1 object, so a second player or a replaced one both
        // fail.
        Assert.That(FindAll<MusicPlayer>(), Is.EqualTo(new[] { music }));
    }

    [Test]
    public void BackgroundTextureScrollsUpByItsSpeedASecond()
    {
        Load("Level1");
        Scenes.Run(1f);

        // Load runs one frame and Scenes.Run(1f) fifty more. Over those 51 frames the texture
        // moves up by 0.3 per second of the last deltaTime, with x left at 0.
        Vector2 offset = Find<BackgroundScroller>().GetComponent<MeshRenderer>().material.mainTextureOffset;
        Assert.That(offset.x, Is.EqualTo(0f));
        Assert.That(offset.y, Is.EqualTo(0.3f * 51 * Time.deltaTime).Within(1e-4));
    }

    /// <summary>
    /// Gives where a pickup of type T is in the first frame it exists, before it has fallen.
    /// </summary>
    static Vector3 Spawn<T>() where T : Component => WaitFor<T>().transform.position;
}
