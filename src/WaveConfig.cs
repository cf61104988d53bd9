/*
 * An asset describing one enemy wave: its prefab, enemy count, gap between spawns and move speed.
 * A path prefab's children give the waypoints.
 */
using UnityEngine;
using System.Collections.Generic;


[CreateAssetMenu(menuName = "Enemy Wave Config")]

public class WaveConfig : ScriptableObject
{
    [SerializeField] GameObject enemyPrefab;
    [SerializeField] GameObject pathPrefab;
    [SerializeField] float timeBetweenSpawns = 0.5f;
    [SerializeField] int numberOfEnemies = 5;
    [SerializeField] float enemyMoveSpeed = 2.5f;

    public GameObject GetEnemyPrefab() { return enemyPrefab; }
    /// <summary>
    /// Waypoints are the path prefab's direct children in hierarchy order. Deeper children are
    /// skipped, and a missing path gives an empty list.
    /// </summary>
    public List<Transform> GetWaypoints()
    {
        var listOfWaypoints = new List<Transform>();

        if (pathPrefab != null)
        {
            foreach (Transform child in pathPrefab.transform)
            {
                listOfWaypoints.Add(child);
            }
        }

        return listOfWaypoints;
    }
    public float GetTimeBetweenSpawns() { return timeBetweenSpawns; }
    public int GetNumberOfEnemies() { return numberOfEnemies; }
    public float GetEnemyMoveSpeed() { return enemyMoveSpeed; }
}
