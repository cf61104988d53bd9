/*
 * Holds the player's health, set from the saved difficulty at Start, and takes damage through
 * IDamageable. An active shield absorbs the whole next hit. Otherwise health drops and a hit sound
 * and explosion play. At zero or below, the game manager ends the game and the player is
 * destroyed.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour, IDamageable
{
    [SerializeField] int health;
    [SerializeField] AudioClip hitSound;
    [SerializeField][Range(0, 1)] float soundVolume = 0.5f;
    [SerializeField] GameObject explosionParticles;
    [SerializeField] private GameObject shieldVisual;
    private bool shieldActive = false;

    private void Start()
    {
        ApplyDifficultyHealth();
        if (shieldVisual != null)
            shieldVisual.SetActive(false);
    }

    private void ApplyDifficultyHealth()
    {
        // This reads the save file rather than PlayerPrefs, and overwrites any health value set in
        // the inspector.
        int difficulty = SaveSystem.LoadData().difficulty;

        if (difficulty == 1) // Easy
            health = 150;
        else if (difficulty == 2) // Medium
            health = 100;
        else if (difficulty == 3) // Hard
            health = 80;
        else
            health = 100; // default fallback
    }

    public void TakeDamage(int damageAmount)
    {
        // One hit of any size uses up the shield and deals no damage.
        if (shieldActive)
        {
            shieldActive = false;
            if (shieldVisual != null)
                shieldVisual.SetActive(false);
            return;
        }

        health -= damageAmount;

        AudioSource.PlayClipAtPoint(hitSound, Camera.main.transform.position, soundVolume);
        Instantiate(explosionParticles, transform.position, Quaternion.identity);

        if (health <= 0)
        {
            // A GameManager instance must exist here, or this line throws.
            GameManager.Instance.GameOver();
            Destroy(gameObject);
        }

    }

    public void ActivateShield()
    {
        shieldActive = true;
        if (shieldVisual != null)
            shieldVisual.SetActive(true);
    }

    public int GetHealth() => health;
}
