/*
 * Destroys the object once no camera renders it any longer.
 */
using UnityEngine;

public class DeleteBall : MonoBehaviour
{
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
