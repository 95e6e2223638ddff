using UnityEngine;

public class LeftSideEnemies : MonoBehaviour
{

    public float spawnTime = 6f;
    public GameObject[] enemy;

    Vector3 spawnPosition;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The first spawn comes after spawnTime, and then one every spawnTime. Each further call adds
    /// another repeating spawn.
    /// </summary>
    public void StartSpawning()
    {
        //spawns the enemies according to how quick you want things to spawn
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    void Spawn()
    {
        // The integer Range excludes its max, so x is -10 to -4 and z is -1 or 0.
        spawnPosition.x = Random.Range(-10, -3);
        //Changes the spawn position based on the y
        spawnPosition.y = transform.position.y - 3.75f;

        spawnPosition.z = Random.Range(-1, 1);

        GameObject enemyDelete = Instantiate(enemy[Random.Range(0, enemy.Length)], spawnPosition, Quaternion.identity);
        enemyDelete.AddComponent(typeof(GoneTooFar));

    }
}
