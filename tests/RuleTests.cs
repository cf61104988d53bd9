/*
 * Checks the rules under those jobs: how a high score is placed and saved, what a missing or
 * broken save file gives, what each difficulty sets, how the shield takes a hit, and what the
 * level timer does at zero. Each test starts from GameTest's clean save, clean prefs and seeded
 * Random.
 */
using System.IO;
using System.Linq;
using NUnit.Framework;
using TMPro;
using UnityEngine;

// The rules that the jobs rest on.
public class RuleTests : GameTest
{
    [Test]
    public void TopThreeTakesATieBelowSavesABlankNameAsAnonymousAndSavesOncePerScreen()
    {
        // A score of 30 ties second place. It goes below the old 30 and pushes 10 out, and the
        // empty input field is saved as Anonymous.
        Save(30, new[] { 50, 30, 10 }, new[] { "Al", "Bo", "Cy" });
        Load("WinningScreen");
        Find<WinningScreenManager>().SaveScoreButtonPressed();
        GameData saved = SaveSystem.LoadData();
        Assert.That(saved.highScores, Is.EqualTo(new[] { 50, 30, 30 }));
        Assert.That(saved.highNames, Is.EqualTo(new[] { "Al", "Bo", "Anonymous" }));

        Save(42, new[] { 50, 30, 10 }, new[] { "Al", "Bo", "Cy" });
        Load("WinningScreen");
        Find<TMP_InputField>().text = "Ann";
        Find<WinningScreenManager>().SaveScoreButtonPressed();
        // Pressing twice saves once; a second save would push 30 out and give 50, 42, 42.
        Find<WinningScreenManager>().SaveScoreButtonPressed();
        Assert.That(SaveSystem.LoadData().highScores, Is.EqualTo(new[] { 50, 42, 30 }));
    }

    [Test]
    public void MissingOrUnreadableSaveFileGivesTheDefaults()
    {
        // null leaves the file deleted by the setup, and the other case writes text that is not
        // JSON. Both must give difficulty 2 and three "---" names with 0.
        foreach (string content in new[] { null, "{ not json" })
        {
            if (content != null)
                File.WriteAllText(SavePath, content);
            GameData data = SaveSystem.LoadData();
            Assert.That(data.difficulty, Is.EqualTo(2));
            Assert.That(data.highScores, Is.EqualTo(new[] { 0, 0, 0 }));
            Assert.That(data.highNames, Is.EqualTo(new[] { "---", "---", "---" }));
        }
    }

    /// <summary>
    /// Dropdown options 0, 1 and 2 set shot damage to 7, 10 or 15 and enemy speed to 0.8, 1 or 1.3
    /// times the wave speed. The player starts at 150, 100 or 80 health.
    /// </summary>
    [TestCase(0, 7, 0.8f, 150)]
    [TestCase(1, 10, 1f, 100)]
    [TestCase(2, 15, 1.3f, 80)]
    public void StartMenuDifficultySetsDamageSpeedAndHealth(int option, int damage, float speedFactor, int health)
    {
        Load("startScene");
        Find<TMP_Dropdown>().value = option;
        Find<DifficultyManager>().StartGame();
        Engine.Frame();
        Engine.Frame();

        Assert.That(Find<PlayerHealth>().GetHealth(), Is.EqualTo(health));
        Assert.That(WaitFor<Damage>().GetDamageAmount(), Is.EqualTo(damage));
        var enemy = Find<EnemyPathing>();
        Vector3 from = enemy.transform.position;
        Engine.Frame();
        Vector3 to = enemy.transform.position;
        // Only x and y are measured; one frame's move should be wave speed times the factor times
        // deltaTime.
        float moved = (float)System.Math.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y));
        float speed = Field<WaveConfig>(enemy, "waveConfig").GetEnemyMoveSpeed();
        Assert.That(moved, Is.EqualTo(speed * speedFactor * Time.deltaTime).Within(1e-4));
    }

    [Test]
    public void ShieldTakesOneHitOnlyWhateverItsSize()
    {
        Load("Level1");
        var health = Find<PlayerHealth>();

        // Two activations do not stack: one hit of 1000 is fully absorbed, and the next 10 comes
        // off health.
        health.ActivateShield();
        health.ActivateShield();
        health.TakeDamage(1000);
        Assert.That(health.GetHealth(), Is.EqualTo(100));
        health.TakeDamage(10);
        Assert.That(health.GetHealth(), Is.EqualTo(90));
    }

    [Test]
    public void LevelTimerRemovesBagsAndEnemiesAtZeroAndMovesOnThreeSecondsLater()
    {
        Load("Level1");
        var prepare = Field<TMP_Text>(Find<LevelTimer>(), "prepareText");
        Object[] before;
        // Bags and enemies are snapshotted each frame until prepareText shows. The last snapshot
        // therefore comes from the frame before the timer hit zero, and everything in it must be
        // destroyed by then.
        do
        {
            before = FindAll<Money>().Concat<Object>(FindAll<EnemyPathing>()).ToArray();
            Engine.Frame();
        }
        while (!prepare.gameObject.activeSelf);

        Assert.That(before.OfType<Money>(), Is.Not.Empty);
        Assert.That(before.OfType<EnemyPathing>(), Is.Not.Empty);
        Assert.That(before.All(o => o == null));

        int frames = 0;
        // No bags may come back while waiting. Three seconds at 50 frames a second is 150 frames,
        // give or take one.
        for (; Scene == "Level1"; frames++)
        {
            Assert.That(FindAll<Money>(), Is.Empty);
            Engine.Frame();
        }
        Assert.That(frames, Is.InRange(149, 151));
        Assert.That(Scene, Is.EqualTo("Level2"));
    }
}
