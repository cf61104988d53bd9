// The host's part: Unity loads these scenes from scene files, which are not written. When a scene
// loads, this makes its objects in code and sets the fields that the scene file would set; art and
// sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    // Starts the game afresh at the given scene.
    public static void Start(string first)
    {
        Engine.Reset();
        SceneManager.sceneLoaded -= Make;
        SceneManager.sceneLoaded += Make;
        SceneManager.LoadScene(first);
        Engine.Frame();
    }

    // Runs the frames of this much game time, at least one.
    public static void Run(float seconds)
    {
        for (int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); frames > 0; frames--)
            Engine.Frame();
    }

    static void Make(Scene scene)
    {
        switch (scene.name)
        {
            case "startScene":
                new GameObject("MusicPlayer", typeof(MusicPlayer));
                var options = new List<TMP_Dropdown.OptionData> { new("Easy"), new("Medium"), new("Hard") };
                Add<DifficultyManager>("DifficultyManager",
                    "difficultyDropdown", Add<TMP_Dropdown>("DifficultyDropdown", "options", options),
                    "difficultyDisplayText", Text("DifficultyText"));
                Add<LevelManager>("LevelManager");
                break;
            case "Level1":
            case "Level2":
                Level();
                break;
            case "GameOverScreen":
                Add<LevelManager>("LevelManager");
                break;
            case "WinningScreen":
                Add<WinningScreenManager>("WinningScreenManager",
                    "nameInputField", Add<TMP_InputField>("NameInput"), "scoreText", Text("ScoreText"));
                Add<LevelManager>("LevelManager");
                break;
            case "Scores":
                Add<HighScoreManager>("HighScoreManager",
                    "ScoreText1", Text("FirstText"), "ScoreText2", Text("SecondText"), "ScoreText3", Text("ThirdText"));
                Add<LevelManager>("LevelManager");
                break;
        }
    }

    static void Level()
    {
        new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0f, 0f, -10f);
        new GameObject("Background", typeof(MeshRenderer), typeof(BackgroundScroller));
        new GameObject("GameManager", typeof(GameManager));
        new GameObject("MusicPlayer", typeof(MusicPlayer));

        var player = new GameObject("Player", typeof(PlayerScript), typeof(PlayerHealth), typeof(PlayerMovement),
            typeof(Animator), typeof(Collider2D)) { tag = "Player" };
        player.transform.position = new Vector3(0f, -4f, 0f);
        var shield = new GameObject("Shield");
        shield.transform.parent = player.transform;
        shield.SetActive(false);
        Set(player.GetComponent<PlayerHealth>(),
            "explosionParticles", Engine.Prefab("Explosion"), "hitSound", new AudioClip(), "shieldVisual", shield);

        new GameObject("ScoreText", typeof(TMP_Text), typeof(ScoreDisplayer));
        new GameObject("HealthText", typeof(TMP_Text), typeof(HealthDisplay));
        Add<LevelTimer>("LevelTimer", "timerText", Text("TimerText"), "prepareText", Text("PrepareText", "Get ready!"));

        var ball = Engine.Prefab("ElectricBall", typeof(Damage), typeof(Rigidbody2D), typeof(Collider2D), typeof(DeleteBall));
        var enemy = Engine.Prefab("Enemy", typeof(EnemyPathing), typeof(SpawnBall), typeof(Collider2D));
        enemy.GetComponent<SpawnBall>().electricBallPrefab = ball;
        Add<EnemySpawner>("EnemySpawner", "looping", true, "waveConfigList", new List<WaveConfig>
        {
            // Five enemies sweep the left of the view and leave through the top.
            Wave(enemy, 5, -4.5f, 3f, -2f, 1.5f, -1.5f, 6f),
            // One enemy crosses from the right and leaves through the top left.
            Wave(enemy, 1, 2.8f, 4f, -3f, 4f, -4.5f, 6f),
        });

        Add<SpawnMoney>("SpawnMoney",
            "moneyPrefab", Engine.Prefab("MoneyBag", typeof(MoneyPickup), typeof(Money), typeof(Drop), typeof(Collider2D)),
            "crownPrefab", Engine.Prefab("Crown", typeof(CrownPickup), typeof(Drop), typeof(Collider2D)),
            "shieldPrefab", Engine.Prefab("ShieldPickup", typeof(ShieldPickup), typeof(Drop), typeof(Collider2D)));
    }

    // A wave asset whose path prefab has a child waypoint for each x, y pair.
    static WaveConfig Wave(GameObject enemy, int enemies, params float[] waypoints)
    {
        var path = Engine.Prefab("Path");
        for (int i = 0; i < waypoints.Length; i += 2)
        {
            var waypoint = Engine.Prefab("Waypoint");
            waypoint.transform.position = new Vector3(waypoints[i], waypoints[i + 1], 0f);
            waypoint.transform.parent = path.transform;
        }
        return Set(ScriptableObject.CreateInstance<WaveConfig>(),
            "enemyPrefab", enemy, "pathPrefab", path, "numberOfEnemies", enemies);
    }

    static TMP_Text Text(string name, string text = null) => Add<TMP_Text>(name, "text", text);

    static T Add<T>(string name, params object[] fields) where T : Component =>
        Set(new GameObject(name, typeof(T)).GetComponent<T>(), fields);

    // Sets fields by name and value, private or public, as the scene file would.
    static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, fields[i + 1]);
        return target;
    }
}
