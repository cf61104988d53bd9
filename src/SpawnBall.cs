/*
 * Every two seconds, starting at once, spawns the ball prefab here and pushes it down with an
 * impulse of shootForce.
 */
using UnityEngine;

public class SpawnBall : MonoBehaviour
{
    public GameObject electricBallPrefab; // Drag your prefab here!
    public float shootForce = 10f;

    void Start()
    {
        // The method is invoked by its name as a string, so renaming ShootElectricBall stops the
        // spawning with no compile error.
        InvokeRepeating("ShootElectricBall", 0f, 2f); // Repeat every 2s
    }

    void ShootElectricBall()
    {
        if (electricBallPrefab != null)
        {
            GameObject ball = Instantiate(electricBallPrefab, transform.position, Quaternion.identity);
            Rigidbody2D rb = ball.GetComponent<Rigidbody2D>();

            if (rb != null)
            {
                // An impulse changes velocity at once by force divided by mass; e.g. 10 on a mass
                // of 1 gives 10 units per second.
                rb.AddForce(Vector2.down * shootForce, ForceMode2D.Impulse);
            }
        }
    }
}
