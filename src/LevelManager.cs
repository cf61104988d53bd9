/*
 * Entry points for scene navigation, each loading one named scene or quitting the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelManager : MonoBehaviour
{
    PlayerScript playerScript;
    public void loadStartMenu()
    {
        SceneManager.LoadScene("startScene");
    }

    public void StartLevel()
    {
        SceneManager.LoadScene("Level1");
    }

    public void StartLeveltwo()
    {
        SceneManager.LoadScene("Level2");
    }

    public void GameOver()
    {
        SceneManager.LoadScene("GameOverScreen");
    }

    public void QuitGame()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    public void ScoresScene()
    {
        SceneManager.LoadScene("Scores");
    }

    /// <summary>
    /// Removes the persistent music before returning to the start scene, because otherwise the
    /// start scene's own music object would destroy itself as a duplicate.
    /// </summary>
    public void RemoveSoundGoStart()
    {
        GameObject musicObj = FindObjectOfType<MusicPlayer>()?.gameObject;
        if (musicObj != null)
        {
            Destroy(musicObj);
        }

        SceneManager.LoadScene("startScene");
    }

}
