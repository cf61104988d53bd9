/*
 * Moves the object down at fallSpeed units per second and destroys it once it falls below y = -6.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    [SerializeField] private float fallSpeed = 3f;

    private void Update()
    {
        transform.Translate(Vector2.down * fallSpeed * Time.deltaTime);
        if (transform.position.y < -6f)
            Destroy(gameObject);
    }
}
