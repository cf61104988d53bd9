/*
 * Moves an enemy along its wave config's waypoints at a difficulty-adjusted speed and destroys it
 * after the last waypoint. SetWaveConfig must run before Start, because Start reads the speed and
 * waypoints from that config. The spawner calls it right after Instantiate, which is early enough
 * because Start runs later.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyPathing : MonoBehaviour
{
    [SerializeField] WaveConfig waveConfig;


    List<Transform> waypointsList;

    float moveSpeed;
    int waypointIndex = 0;

    void Start()
    {
        // Get the original move speed from the wave config
        moveSpeed = waveConfig.GetEnemyMoveSpeed();

        // Adjust speed based on difficulty BEFORE moving
        ApplyDifficultySpeed();

        waypointsList = waveConfig.GetWaypoints();
        // GetWaypoints returns an empty list when no path is set, and indexing it here would then
        // throw.
        transform.position = waypointsList[0].transform.position;
    }

    void Update()
    {
        EnemyMove();
    }

    void ApplyDifficultySpeed()
    {
        int difficulty = PlayerPrefs.GetInt("Difficulty", 2);
        // Easy multiplies the speed by 0.8 and Hard by 1.3; e.g. 2.5 becomes 2 on Easy and 3.25 on
        // Hard.
        if (difficulty == 1) moveSpeed *= 0.8f;
        else if (difficulty == 2) moveSpeed *= 1.0f;
        else if (difficulty == 3) moveSpeed *= 1.3f;
    }

    void EnemyMove()
    {
        if (waypointIndex < waypointsList.Count)
        {
            Vector3 targetPosition = waypointsList[waypointIndex].position;
            // Make sure we stay in the same plane as before
            targetPosition.z = 0;

            float movementThisFrame = moveSpeed * Time.deltaTime;
            transform.position = Vector2.MoveTowards(
                transform.position,
                targetPosition,
                movementThisFrame
            );

            // Exact equality works because MoveTowards lands on the target once the step reaches
            // it. The z of the target is set to zero above, so it can match the Vector2 result.
            if (transform.position == targetPosition)
            {
                waypointIndex++;
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }


    public void SetWaveConfig(WaveConfig waveConfigToSet)
    {
        waveConfig = waveConfigToSet;
    }

}
