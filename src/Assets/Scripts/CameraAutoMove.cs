using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Drives the camera downward once play starts. move and htpScreen are used as 0/1 flags, and
/// spawning begins only through StartSpawning.
/// </summary>
public class CameraAutoMove : MonoBehaviour
{
    //For level skips
    public int currLvl;

    public float speed = 0.5f;
    public Vector3 direction = Vector3.down;
    public int move;
    public int htpScreen;

    public float ending;

    // Title Screen
    public GameObject titleScreen;
    public GameObject howToPlay;

    public GameObject gameLevel;
    public TextMesh levelText;
    public Vector3 htpSpawn;

    //To start spawning
    public LeftSideEnemies leftEnem;
    public RightSideEnemies rightEnem;
    public itemsToGet itemsTG;
    public FoxMclouds fClouds;


    // Start is called before the first frame update
    void Start()
    {
        //until game is fixed and makes mass sense, we may NEED to do this to get game to work
        if (PlayerPrefs.GetInt("Current Level") < 1)
        {
            PlayerPrefs.SetInt("Current Level", 1);
        }
        currLvl = PlayerPrefs.GetInt("Current Level");
        

        move = 0;
        htpScreen = 0;

        //Need to get enemies script
        leftEnem = gameObject.GetComponent<LeftSideEnemies>();
        rightEnem = gameObject.GetComponent<RightSideEnemies>();
        itemsTG = gameObject.GetComponent<itemsToGet>();
        fClouds = gameObject.GetComponent<FoxMclouds>();

        //So that when at next levels game doesnt pause at title screen
        if (currLvl > 1)
        {
            Destroy(titleScreen);
            move = 1;
            StartSpawning();
        }
        levelText.text = "Level     " + currLvl;
    }

    private void LateUpdate()
    {
        // Space starts play only while the how-to-play screen is not showing.
        if (Input.GetKey(KeyCode.Space) && move == 0 && htpScreen == 0)
        {
            Destroy(titleScreen);
            move = 1;

            //on game start lets the side enemies start to spawn
            StartSpawning();
        }

        //because time heals all things (Lets display how to play screen)
        if (Input.GetKey(KeyCode.Return) && move == 0 && htpScreen == 0)
        {
            // The screen is placed on the camera's x and y, with z set to -4.5 so it sits in
            // front.
            htpSpawn.x = transform.position.x;
            htpSpawn.y = transform.position.y;
            htpSpawn.z = -4.5f;

            GameObject htpDestroy = Instantiate(howToPlay, htpSpawn, Quaternion.identity);
            // ObjectDelete destroys this instance when Backspace is pressed, because of its tag.
            htpDestroy.AddComponent(typeof(ObjectDelete));
            htpScreen = 1;
        }

        if (move == 1)
        {
            //If tapped will translate camera on screen
            transform.Translate(direction * speed * Time.deltaTime, Space.World);
        }

        //how to play screen destroy
        if (htpScreen == 1 && Input.GetKey(KeyCode.Backspace))
        {
            htpScreen = 0;
        }

        //End of lvl stops the camera
        if (transform.position.y <= ending)
        {
            move = 0;
        }
    }

    void StartSpawning()
    {
        //sets everything that the camera spawns as active
        
        //left and right side enemies on click 
        leftEnem.StartSpawning();
        rightEnem.StartSpawning();
        //items on click 
        itemsTG.StartSpawning();
        fClouds.StartSpawning();
    }
}
