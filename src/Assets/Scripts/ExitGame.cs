using UnityEngine;

public class ExitGame : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            //Resets Levels and Score
            PlayerPrefs.SetInt("Current Level", 1);
            PlayerPrefs.SetInt("Score", 0);
            Application.Quit();
        }
        
    }
}
