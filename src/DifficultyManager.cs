/*
 * Runs the difficulty menu. Start loads the saved data, shows the stored difficulty in the
 * dropdown and updates the label as the choice changes. StartGame saves the choice to both the
 * save file and PlayerPrefs, then loads the first level.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class DifficultyManager : MonoBehaviour
{
    [SerializeField] private TMP_Dropdown difficultyDropdown;
    [SerializeField] private TMP_Text difficultyDisplayText;
    private GameData gameData;

    void Start()
    {
        gameData = SaveSystem.LoadData();
        // Stored difficulty runs 1 to 3 and dropdown indices 0 to 2; out-of-range values are
        // clamped, e.g. a stored 0 becomes index 0.
        difficultyDropdown.value = Mathf.Clamp(gameData.difficulty - 1, 0, 2); // map enum to index
        UpdateDifficultyText();

        // Add listener for live preview
        difficultyDropdown.onValueChanged.AddListener(_ => UpdateDifficultyText());
    }

    public void UpdateDifficultyText()
    {
        string selectedDiff = difficultyDropdown.options[difficultyDropdown.value].text;
        difficultyDisplayText.text = "Selected Difficulty: " + selectedDiff;
    }

    public void StartGame()
    {
        int selectedDiff = difficultyDropdown.value + 1;
        gameData.difficulty = selectedDiff;
        SaveSystem.SaveData(gameData);
        // Damage and EnemyPathing read difficulty from PlayerPrefs while PlayerHealth reads the
        // save file, so both stores must be written.
        PlayerPrefs.SetInt("Difficulty", selectedDiff);

        // Destroy music object
        GameObject musicObj = FindObjectOfType<MusicPlayer>()?.gameObject;
        if (musicObj != null)
            Destroy(musicObj);

        SceneManager.LoadScene("Level1");
    }
}
