/*
 * After StartSpawning is called, every spawnTime seconds this places a random item prefab 3.75
 * units below this object's y. Each copy gets ObjectDelete and Collect.
 */
using UnityEngine;

public class itemsToGet : MonoBehaviour
{
    public float spawnTime = 6f;
    public GameObject[] items;

    Vector3 spawnPosition;

    public void StartSpawning()
    {
        InvokeRepeating("SpawnItems", spawnTime, spawnTime);
    }

    void SpawnItems()
    {
        // The integer Random.Range excludes its maximum, so x is -3 to 2 and z is -1 or 0.
        spawnPosition.x = Random.Range(-3, 3);
        //Changes the spawn position based on the y
        spawnPosition.y = transform.position.y - 3.75f;

        spawnPosition.z = Random.Range(-1, 1);

        GameObject itemDelete = Instantiate(items[Random.Range(0, items.Length)], spawnPosition, Quaternion.identity);
        itemDelete.AddComponent(typeof(ObjectDelete));
        itemDelete.AddComponent(typeof(Collect));

    }
}
