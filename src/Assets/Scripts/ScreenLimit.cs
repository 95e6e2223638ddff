using UnityEngine;

public class ScreenLimit : MonoBehaviour
{
    int fellBehind;

    public GameObject mainCam;
    public GameObject kScreen;
    Vector3 kPos;

    // Start is called before the first frame update
    void Start()
    {
        fellBehind = 0;
    }


    /// <summary>
    /// The player wraps sideways: leaving past -3 puts them at 2.7, and leaving past 2.7 puts them
    /// at -3.
    /// </summary>
    private void LateUpdate()
    {
        //Limits player movement to x-axis
        if (transform.position.x < -3f)
        {
            transform.position = new Vector3(2.7f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > 2.7f)
        {
            transform.position = new Vector3(-3f, transform.position.y, transform.position.z);
        }

        //limits y-axis
        //setting the y-camera to -2 below the camera
        {
            // The player can never drop more than 2 units below the camera.
            if (transform.position.y <= mainCam.transform.position.y - 2)
            {
                transform.position = new Vector3(transform.position.x, mainCam.transform.position.y - 2, transform.position.z);
            }
            // Game over is triggered when the player is 2 units above the camera. fellBehind makes
            // it fire once, because LateUpdate keeps running while timeScale is 0.
            if (transform.position.y >= mainCam.transform.position.y + 2 && fellBehind == 0)
            {
                //Should stop everything
                Time.timeScale = 0;
                kPos.x = mainCam.transform.position.x;
                kPos.y = mainCam.transform.position.y;
                kPos.z = -4.5f;

                //Whenever we loose a life, we destroy the screen after on click
                GameObject killScreen = Instantiate(kScreen, kPos, Quaternion.identity);
                // ObjectDelete restarts the game on Space when the screen is tagged "Kill screen".
                killScreen.AddComponent(typeof(ObjectDelete));
                
                fellBehind = 1;
            }
        }

    }
}
