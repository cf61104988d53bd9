/*
 * Spawns enemy waves without end. Each round picks a random wave config and spawns its enemies one
 * at a time at the path's first waypoint, with a random gap between spawns. It then waits a random
 * delay between minSpawnDelay and maxSpawnDelay before the next round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class EnemySpawner : MonoBehaviour
{
    [SerializeField] List<WaveConfig> waveConfigList;
    [SerializeField] bool looping;
    [SerializeField] float minSpawnDelay = 1f;
    [SerializeField] float maxSpawnDelay = 3f;
    
    
    IEnumerator Start()
    {
        do
        {
            yield return StartCoroutine(SpawnWavesRandomly());
        }
        while (looping);
    }

    IEnumerator SpawnAllEnemiesInWave(WaveConfig waveConfig)
    {
      for (int enemyCount = 0; enemyCount < waveConfig.GetNumberOfEnemies(); enemyCount++)
        {
            var newEnemy = Instantiate(
                   waveConfig.GetEnemyPrefab(),
                    waveConfig.GetWaypoints()[0].position,
                   Quaternion.identity);

            newEnemy.GetComponent<EnemyPathing>().SetWaveConfig(waveConfig);

            // Float Random.Range includes both ends, so with a config gap of 0.5 the wait falls
            // between 0.5 and 1.5 seconds.
            float timeBetweenSpawns = Random.Range(waveConfig.GetTimeBetweenSpawns(), waveConfig.GetTimeBetweenSpawns() + 1);
            yield return new WaitForSeconds(timeBetweenSpawns);
        }
    }

    IEnumerator SpawnWavesRandomly()
    {
        while (true)
        {
            // Integer Random.Range excludes its maximum, so the index runs from 0 to Count-1; an
            // empty list throws here.
            var randomWaveConfig = waveConfigList[Random.Range(0, waveConfigList.Count)];
            yield return StartCoroutine(SpawnAllEnemiesInWave(randomWaveConfig));

            float delay = Random.Range(minSpawnDelay, maxSpawnDelay);
            yield return new WaitForSeconds(delay);
        }
    }


}
