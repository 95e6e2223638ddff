using UnityEngine;

public class RightSideEnemies : MonoBehaviour
{
    public float spawnTime = 6f;
    public GameObject[] enemy;

    public CameraAutoMove other;

    Vector3 spawnPosition;

    public void StartSpawning()
    {
        
            //spawns the enemies according to how quick you want things to spawn
            InvokeRepeating("Spawn", spawnTime, spawnTime);

        
    }


    /// <summary>
    /// x is 3 to 9. The y offset is an integer from -2 to 1, so with the camera at y 10 the spawn y
    /// is 5.25 to 8.25.
    /// </summary>
    void Spawn()
    {
        spawnPosition.x = Random.Range(3, 10);
        //Changes the spawn position based on the y
        spawnPosition.y = transform.position.y - 3.75f - Random.Range(-2, 2);

        spawnPosition.z = Random.Range(-1, 1);

        GameObject enemyDelete = Instantiate(enemy[Random.Range(0, enemy.Length)], spawnPosition, Quaternion.identity);
        enemyDelete.AddComponent(typeof(GoneTooFar));
        
    }
}
