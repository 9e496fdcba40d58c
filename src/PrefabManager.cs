/*
 * Keeps a row of tile clones ahead of the object tagged Player along the world z axis. Start
 * places five tiles 25 units apart, beginning at z = -12. Whenever Update finds the player far
 * enough along, SpawnTile appends a clone at spawnZ and DeleteTile destroys the oldest. This keeps
 * activeTiles at five entries, ordered oldest first.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    public GameObject[] tilePrefabs;
    private Transform playerTransform;
    public int lastPrefabIndex = 0;
    private float spawnZ = -12;
    private float tileLength = 25;
    private int amountTilesOnScreen = 5;
    private List<GameObject> activeTiles;
    private float safeZone = 25;

    private void Start()
    {
        activeTiles = new List<GameObject>();
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

        for (int i = 0; i < amountTilesOnScreen; i++)
        {
            // The first five tiles all use tilePrefabs[0].
            if (i < 5)
                SpawnTile(0);
            else
                SpawnTile();
        }
    }

    private void Update()
    {
        // Example: after Start, spawnZ is -12 + 5*25 = 113, so a new tile is spawned once the
        // player's z passes 13. Each spawn raises this threshold by 25.
        if (playerTransform.position.z - safeZone > (spawnZ - amountTilesOnScreen * tileLength))
        {
            SpawnTile();
            DeleteTile();
        }
    }

    private void SpawnTile(int prefabIndex = -1)
    {
        GameObject go;
        if (prefabIndex == -1)
            go = Instantiate(tilePrefabs[RandomPrefabIndex()]);
        else
            go = Instantiate(tilePrefabs[prefabIndex]);
        go.transform.SetParent(transform);
        go.transform.position = Vector3.forward * spawnZ;
        spawnZ += tileLength;
        activeTiles.Add(go);
    }

    private void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }
    private int RandomPrefabIndex()
    {
        // With zero or one prefab, this returns 0 at once, so the loop below cannot spin forever.
        if (tilePrefabs.Length <= 1)
            return 0;

        int randomIndex = lastPrefabIndex;
        // The loop rerolls until the pick differs from the previous one, so two consecutive random
        // tiles never use the same prefab.
        while (randomIndex == lastPrefabIndex)
        {
            randomIndex = Random.Range(0, tilePrefabs.Length);
        }

        lastPrefabIndex = randomIndex;
        return randomIndex;
    }

}
