using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class WinningScreenManager : MonoBehaviour
{
    [SerializeField] TMP_InputField nameInputField;
    [SerializeField] TMP_Text scoreText;

    private bool hasSaved = false;
    private GameData gameData;

    void Start()
    {
        // Reads the score saved by WinGame; a run with no saved win shows the last stored value.
        gameData = SaveSystem.LoadData();

        // Show last score
        scoreText.text = gameData.lastScore.ToString();
    }



    // Called by the button to save the user’s name and see if they deserve to be on top 3
    public void SaveScoreButtonPressed()
    {
        // Guards against double clicks inserting the same score twice.
        if (hasSaved) return;
        hasSaved = true;

        // Get the user input name
        string enteredName = nameInputField.text;
        // Empty or whitespace-only names are stored as Anonymous.
        if (string.IsNullOrWhiteSpace(enteredName))
            enteredName = "Anonymous";

        // Save it as lastPlayerName
        gameData.lastPlayerName = enteredName;

        // Insert the new score into the top-3 list if it’s higher than one of them
        for (int i = 0; i < gameData.highScores.Count; i++)
        {
            // A strict greater-than means a tie goes below the existing entry.
            if (gameData.lastScore > gameData.highScores[i])
            {
                // Insert at the position i
                gameData.highScores.Insert(i, gameData.lastScore);
                // The name list is updated at the same index to stay aligned with the scores.
                gameData.highNames.Insert(i, enteredName);

                // Remove extra items beyond 3
                if (gameData.highScores.Count > 3)
                    gameData.highScores.RemoveAt(3);
                if (gameData.highNames.Count > 3)
                    gameData.highNames.RemoveAt(3);

                // Stops after one insert so the score is not placed twice.
                break; // Done inserting
            }
        }

        // Save everything
        SaveSystem.SaveData(gameData);
    }

   
}
