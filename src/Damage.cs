/*
 * Deals difficulty-scaled damage to a damageable object it touches, then removes itself so it hits
 * only once.
 */
using UnityEngine;

public class Damage : MonoBehaviour
{
    [SerializeField] private int baseDamage = 10;

    public int GetDamageAmount()
    {
        int difficulty = PlayerPrefs.GetInt("Difficulty", 2);
        // Difficulty 1 scales by 0.7, 3 by 1.5, anything else by 1; e.g. base 10 on Hard gives 15.
        float multiplier = difficulty == 1 ? 0.7f : difficulty == 3 ? 1.5f : 1;
        return Mathf.RoundToInt(baseDamage * multiplier);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.TryGetComponent(out IDamageable damageable))
        {
            damageable.TakeDamage(GetDamageAmount());
            GetComponent<Collider2D>().enabled = false;
            Destroy(gameObject);
        }
    }
}
