/*
 * Destroys itself when touched by a Player-tagged object that has a PlayerScript. It grants no
 * score itself; value is exposed only through GetValue.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    [SerializeField] private int value = 5;

    public int GetValue()
    {
        return value;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerScript player = collision.GetComponent<PlayerScript>();
            if (player != null)
            {
                Destroy(gameObject);
            }
        }
    }
}
