using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectDelete : MonoBehaviour
{
    public CameraAutoMove sce;
    public Scoreboard scB;

    //for restarting lvls after game over
    int currLvl;

    // Start is called before the first frame update
    void Start()
    {
        scB = gameObject.GetComponent<Scoreboard>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tag == "How to play menu" && Input.GetKey(KeyCode.Backspace))
        {
            Destroy(gameObject);
        }
        //Whenever we loose a life, we reload the scene and reset the level
        else if (tag == "Kill screen" && Input.GetKey(KeyCode.Space))
        {
            //Restarts Scene and Level
            Scene scene = SceneManager.GetActiveScene();
            int i = scene.buildIndex;
            SceneManager.LoadScene(i);
            // ScreenLimit froze time at 0 on game over, so it must be restored for the reloaded
            // scene.
            Time.timeScale = 1;
            PlayerPrefs.SetInt("Current Level", 1);
            PlayerPrefs.SetInt("Score", 0);
        }
        else if (tag == "Finish" && Input.GetKey(KeyCode.Space) && sce.transform.position.y <= sce.ending)
        {
            
            currLvl = PlayerPrefs.GetInt("Current Level");
            currLvl++;
            PlayerPrefs.SetInt("Current Level", currLvl);
            // The level is saved to disk before the reload, so that Start of the new scene reads
            // the higher value.
            PlayerPrefs.Save();
            int i = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene(i);
            Time.timeScale = 1;



        }


        // Finish objects are never removed by the y cutoff.
        if (transform.position.y <= 0.5 && tag != "Finish")
        {
            Destroy(gameObject);
        }
        if (tag == "Cloud")
        {
            Destroy(gameObject, 10f);
        }
    }



}
