/*
 * Runs three independent endless coroutines, one each for money, crowns and shields. Each waits a
 * random time within its own min–max range, then drops its prefab at a random x between spawnXMin
 * and spawnXMax at height spawnY. LevelTimer stops all three at once through StopAllCoroutines.
 */
using UnityEngine;
using System.Collections;
public class SpawnMoney : MonoBehaviour
{
    [Header("Money Settings")]
    [SerializeField] private GameObject moneyPrefab;
    [SerializeField] private float minMoneySpawnTime = 1f;
    [SerializeField] private float maxMoneySpawnTime = 3f;

    [Header("Crown Settings")]
    [SerializeField] private GameObject crownPrefab;
    [SerializeField] private float minCrownSpawnTime = 5f;
    [SerializeField] private float maxCrownSpawnTime = 10f;

    [Header("Shield Settings")]
    [SerializeField] private GameObject shieldPrefab;
    [SerializeField] private float minShieldSpawnTime = 8f;
    [SerializeField] private float maxShieldSpawnTime = 15f;

    [Header("Spawn Area")]
    [SerializeField] private float spawnXMin = -3f;
    [SerializeField] private float spawnXMax = 3f;
    [SerializeField] private float spawnY = 6f;

    private void Start()
    {
        StartCoroutine(SpawnMoneyBags());
        StartCoroutine(SpawnCrowns());
        StartCoroutine(SpawnShields());
    }

    private IEnumerator SpawnMoneyBags()
    {
        while (true)
        {
            // The wait comes before each spawn, so with the defaults the first money bag appears
            // after 1 to 3 seconds, not at Start.
            float waitTime = Random.Range(minMoneySpawnTime, maxMoneySpawnTime);
            yield return new WaitForSeconds(waitTime);

            // Float Random.Range includes both ends, so x can be exactly -3 or 3 with the
            // defaults.
            Vector3 spawnPos = new Vector3(Random.Range(spawnXMin, spawnXMax), spawnY, 0f);
            Instantiate(moneyPrefab, spawnPos, Quaternion.identity);
        }
    }

    private IEnumerator SpawnCrowns()
    {
        while (true)
        {
            // With the defaults a crown comes every 5 to 10 seconds.
            float waitTime = Random.Range(minCrownSpawnTime, maxCrownSpawnTime);
            yield return new WaitForSeconds(waitTime);

            Vector3 spawnPos = new Vector3(Random.Range(spawnXMin, spawnXMax), spawnY, 0f);
            Instantiate(crownPrefab, spawnPos, Quaternion.identity);
        }
    }

    private IEnumerator SpawnShields()
    {
        while (true)
        {
            // With the defaults a shield comes every 8 to 15 seconds, so shields are the rarest
            // drop.
            float waitTime = Random.Range(minShieldSpawnTime, maxShieldSpawnTime);
            yield return new WaitForSeconds(waitTime);

            Vector3 spawnPos = new Vector3(Random.Range(spawnXMin, spawnXMax), spawnY, 0f);
            Instantiate(shieldPrefab, spawnPos, Quaternion.identity);
        }
    }
}
