/*
 * Counts down a survival timer shown on screen. At zero it stops the money spawners, clears
 * enemies and Money objects, and shows the prepare message for three seconds. It then loads Level2
 * from Level1, or finishes the game from Level2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelTimer : MonoBehaviour
{
    [SerializeField] private float timeUntilNextLevel = 60f;
    [SerializeField] private TMP_Text timerText;
    [SerializeField] private TMP_Text prepareText;

    private float timer;
    private bool transitionStarted = false;

    private void Start()
    {
        timer = timeUntilNextLevel;
        prepareText.gameObject.SetActive(false); // Hide at start
    }

    private void Update()
    {
        // Once the transition starts, this flag stops the countdown and keeps the coroutine from
        // starting again.
        if (transitionStarted) return;

        timer -= Time.deltaTime;
        // Ceil rounds up to whole seconds, so 0.2 s left reads as 1s.
        timerText.text = "Survive for: " + Mathf.Ceil(timer) + "s";

        if (timer <= 0f && !transitionStarted)
        {
            StartCoroutine(HandleLevelTransition());
        }
    }

    private IEnumerator HandleLevelTransition()
    {
        transitionStarted = true;

        // Stop spawners
        foreach (var spawner in FindObjectsOfType<SpawnMoney>())
        {
            // This halts all three spawn loops on each SpawnMoney. Only objects with a Money
            // component are removed below, so other pickups already falling stay.
            spawner.StopAllCoroutines();
        }

        foreach (var enemy in FindObjectsOfType<EnemyPathing>())
        {
            Destroy(enemy.gameObject);
        }

        foreach (var money in FindObjectsOfType<Money>())
        {
            Destroy(money.gameObject);
        }

        prepareText.gameObject.SetActive(true);
        timerText.gameObject.SetActive(false);

        yield return new WaitForSeconds(3f);

        LoadNextLevel();
    }

    private void LoadNextLevel()
    {
        string currentScene = SceneManager.GetActiveScene().name;

        if (currentScene == "Level1")
        {
            SceneManager.LoadScene("Level2");
        }
        else if (currentScene == "Level2")
        {
            // Without a GameManager the score is not saved; only the music is removed and the
            // scene loaded. In any other scene nothing loads.
            if (GameManager.Instance != null)
            {
                GameManager.Instance.WinGame();
            }
            else
            {
                var musicObj = FindObjectOfType<MusicPlayer>()?.gameObject;
                if (musicObj != null) Destroy(musicObj);
                SceneManager.LoadScene("WinningScreen");
            }
        }
    }
}
