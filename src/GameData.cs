using System.Collections.Generic;

[System.Serializable]
public class GameData
{
    /// <summary>
    /// Written by GameManager.WinGame and read by the winning screen.
    /// </summary>
    public int lastScore; // most recent game's score
    public int difficulty; // 1 = Easy, 2 = Medium, 3 = Hard
    public string lastPlayerName; // name saved from the last winning screen

    // Lists for the top 3 leaderboard
    public List<int> highScores; // e.g. [100, 50, 25]
    /// <summary>
    /// Runs parallel to highScores; each name sits at the same index as its score.
    /// </summary>
    public List<string> highNames; // e.g. ["Alice", "Bob", "Charlie"]

    /// <summary>
    /// JsonUtility overwrites these defaults with whatever fields the save file holds.
    /// </summary>
    public GameData()
    {
        difficulty = 2; // default to Medium
        lastPlayerName = "Anonymous";

        // Initialize top 3 lists with zero or placeholders
        highScores = new List<int> { 0, 0, 0 };
        highNames = new List<string> { "---", "---", "---" };
    }
}
