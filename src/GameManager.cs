/*
 * A persistent singleton that ends a run. GameOver and WinGame both destroy the carried-over music
 * object and load an end scene. WinGame first writes the player's score into the save file as
 * lastScore, then destroys the persistent player so a new run starts fresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    private void Awake()
    {
        // The first instance survives scene loads, and any duplicate from a later scene destroys
        // itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void GameOver()
    {

        GameObject musicObj = FindObjectOfType<MusicPlayer>()?.gameObject;
        if (musicObj != null)
        {
            Destroy(musicObj);
        }

        SceneManager.LoadScene("GameOverScreen");
    }

    public void WinGame()
    {
        if (PlayerScript.Instance != null)
        {
            // The save is loaded first so its other fields are kept when only lastScore changes.
            GameData gameData = SaveSystem.LoadData();
            gameData.lastScore = PlayerScript.Instance.GetScore();
            SaveSystem.SaveData(gameData);

            Destroy(PlayerScript.Instance.gameObject);
        }

        GameObject musicObj = FindObjectOfType<MusicPlayer>()?.gameObject;
        if (musicObj != null)
        {
            Destroy(musicObj);
        }

        SceneManager.LoadScene("WinningScreen");
    }

}
