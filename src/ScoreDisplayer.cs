using TMPro;
using UnityEngine;


public class ScoreDisplayer : MonoBehaviour
{
    TMP_Text scoreText;
    PlayerScript playerscript;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        scoreText = GetComponent<TMP_Text>();
        playerscript = FindObjectOfType<PlayerScript>();
        // Needs a PlayerScript in the scene when Start runs.
        UpdateScore(playerscript.GetScore());
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the score every frame, so UpdateScore is overwritten on the next frame.
        scoreText.text = "Score: " + playerscript.GetScore().ToString();
    }
    public void UpdateScore(int score)
    {
        scoreText.text = "Score: " + score.ToString();
    }
}
