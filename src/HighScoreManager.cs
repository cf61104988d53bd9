/*
 * Shows the top three names and scores from the save file.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
public class HighScoreManager : MonoBehaviour
{
    [SerializeField] TMP_Text ScoreText1;
    [SerializeField] TMP_Text ScoreText2;
    [SerializeField] TMP_Text ScoreText3;
    private void Start()
    {
       
        GameData gameData = SaveSystem.LoadData();

       
        // Pads both lists to three entries so the indexing below cannot go out of range when the
        // saved lists are shorter; the padding is not saved.
        while (gameData.highScores.Count < 3)
            gameData.highScores.Add(0);
        while (gameData.highNames.Count < 3)
            gameData.highNames.Add("---");

        
        ScoreText1.text = $"1st {gameData.highNames[0]} - {gameData.highScores[0]}";
        ScoreText2.text = $"2nd {gameData.highNames[1]} - {gameData.highScores[1]}";
        ScoreText3.text = $"3rd {gameData.highNames[2]} - {gameData.highScores[2]}";
    }
}
