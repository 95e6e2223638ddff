using UnityEngine;

public class FoxMclouds : MonoBehaviour
{
    public float spawnTime = 6f;
    public GameObject[] clouds;

    Vector3 spawnPosition;

    GameObject randomCloud;


    public void StartSpawning()
    {
        InvokeRepeating("SpawnClouds", spawnTime, spawnTime);
    }

    /// <summary>
    /// The integer Range gives x from -3 to 2. Only the cloud named "Fox 2" goes in front, at z
    /// -4.3 to -4.5. The others go behind, at z 5 to 9.
    /// </summary>
    void SpawnClouds()
    {
        randomCloud = (clouds[Random.Range(0, clouds.Length)]);

        //For fox so that his clouds appear in front of the screen itself
        if (randomCloud.name == "Fox 2")
        {
            spawnPosition.x = Random.Range(-3,3);
            spawnPosition.y = transform.position.y - 3.75f;
            spawnPosition.z = Random.Range(-4.3f, -4.5f);
        }
        else
        {
            //for the other characters to spawn everywhere else behind the game
            spawnPosition.x = Random.Range(-3, 3);
            spawnPosition.y = transform.position.y - 3.75f;
            spawnPosition.z = Random.Range(5, 10);
        }

        GameObject cloudDelete = Instantiate(randomCloud, spawnPosition, Quaternion.identity);
        // ObjectDelete removes it at y <= 0.5. If it is tagged Cloud, it is removed after 10 s.
        cloudDelete.AddComponent(typeof(ObjectDelete));
    }
}
