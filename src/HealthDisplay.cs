using UnityEngine;
using TMPro;
public class HealthDisplay : MonoBehaviour
{
    TMP_Text healthText;
    PlayerHealth playerHealth;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        healthText = GetComponent<TMP_Text>();
        playerHealth = FindObjectOfType<PlayerHealth>();
        // Needs a PlayerHealth in the scene; Start throws if none is found.
        Updatehealth(playerHealth.GetHealth());
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the health every frame, so the text stays current even without Updatehealth calls.
        healthText.text = "Health: " + playerHealth.GetHealth().ToString();
    }

    public void Updatehealth(int health)
    {
        healthText.text = "Health: " + health;
    }
}
