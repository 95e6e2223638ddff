/*
 * Keeps the running score and high score, shows both as eight-digit zero-padded text and writes
 * them to PlayerPrefs after every change, so the values survive the scene reloads between levels.
 * Start reads both back after clearing the stored score on level 1 or below. AddScore is the
 * method other scripts call.
 */
using UnityEngine;

public class Scoreboard : MonoBehaviour
{
    public CameraAutoMove camAM;
    GameObject mainCam;
    public TextMesh scoreText;
    public TextMesh highScoreText;

    public int score;
    public int highscore;

    string leadingZeros;

    // Start is called before the first frame update
    void Start()
    {
        mainCam = GameObject.Find("Main Camera");
        camAM = mainCam.GetComponent<CameraAutoMove>();

        //Checks on level 1 to get rid of score glitch it passes 250
        {if (camAM.currLvl <= 1)
            {
                // On level 1 or below, the score carried over from an earlier run is cleared
                // before it is read.
                PlayerPrefs.SetInt("Score", 0);
            }
        }

        score = PlayerPrefs.GetInt("Score");
        highscore = PlayerPrefs.GetInt("Highscore");

        scoreText = GetComponent<TextMesh>();
        highScoreText = highScoreText.GetComponent<TextMesh>();

        UpdateScore();
    }

    public void AddScore(int scoreValue)
    {
        score += scoreValue;

        UpdateScore();
    }
    void UpdateScore()
    {
        // Penalties cannot drop the score below 0, and only the clamped value is saved and
        // compared to the high score.
        if (score < 0)
        {
            score = 0;
        }

        //getting 0s on top
        {
            HowManyZeros(score);
            scoreText.text = "    Score\n" + leadingZeros + score;
        }

        PlayerPrefs.SetInt("Score", score);

        if (score > highscore)
        {
            highscore = score;
        }

        HowManyZeros(highscore);
        highScoreText.text = "High Score\n " + leadingZeros + highscore;
        PlayerPrefs.SetInt("Highscore", highscore);

    }
    
    /// <summary>
    /// Sets leadingZeros so that the zeros plus the digits make eight characters. For 1234, the
    /// last check that passes is &gt;= 1000, which gives "0000" and the text "00001234". Values of
    /// 10,000,000 or more get no padding.
    /// </summary>
    void HowManyZeros(int curr)
    {
        if (curr >= 0)
        {
            leadingZeros = "0000000";
        }
        if (curr >= 10)
        {
            leadingZeros = "000000";
        }
        if (curr >= 100)
        {
            leadingZeros = "00000";
        }
        if (curr >= 1000)
        {
            leadingZeros = "0000";
        }
        if (curr >= 10000)
        {
            leadingZeros = "000";
        }
        if (curr >= 100000)
        {
            leadingZeros = "00";
        }
        if (curr >= 1000000)
        {
            leadingZeros = "0";
        }
        if (curr >= 10000000)
        {
            leadingZeros = string.Empty;
        }
    }

}
