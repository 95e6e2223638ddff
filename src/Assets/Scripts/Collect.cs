/*
 * Adds points to the "New Text" object's Scoreboard, scaled by the stored current level, when this
 * object's trigger touches tagged objects. Only objects that also carry ScreenLimit earn timed
 * distance points.
 */
using UnityEngine;

public class Collect : MonoBehaviour
{
    public int scoreValue;
    public Scoreboard scB;
    GameObject scoreB;
    //Distance points
    public float addTime = 1f;
    GameObject mainCam;
    CameraAutoMove camAM;


    // Start is called before the first frame update
    void Start()
    {
        scoreValue = 0;
        scoreB = GameObject.Find("New Text");
        mainCam = GameObject.Find("Main Camera");
        camAM = mainCam.GetComponent<CameraAutoMove>();
        scB = scoreB.GetComponent<Scoreboard>();
        //For distance points, the player's alone and not each item's
        if (GetComponent<ScreenLimit>() != null)
        {
            // The first call comes after addTime seconds and then repeats every addTime seconds.
            InvokeRepeating("DistancePoints", addTime, addTime);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        scoreValue = 0;
        if (other.tag == "Collectible")
        {
            // At level 3, "Collectible" gives 150, "Collectible 2" gives 300 and "Fox Mcloud"
            // gives -225. Any other tag adds 0.
            scoreValue = (50 * PlayerPrefs.GetInt("Current Level"));

            Destroy(other.gameObject);
        }
        if (other.tag == "Collectible 2")
        {
            scoreValue = (100 * PlayerPrefs.GetInt("Current Level"));

            Destroy(other.gameObject);
        }
        if (other.tag == "Fox Mcloud")
        {
            scoreValue = (-75 * PlayerPrefs.GetInt("Current Level"));
        }

        scB.AddScore(scoreValue);

    }
    void DistancePoints()
    {
        // Points only accrue while the camera's move flag is 1, meaning it is scrolling.
        if (camAM.move == 1)
        {
            scoreValue = (1 * PlayerPrefs.GetInt("Current Level"));

            scB.AddScore(scoreValue);
        }
    }
}
