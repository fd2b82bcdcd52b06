using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreSystem : MonoBehaviour
{
    public Text score; //text value
    /// <summary>
    /// Static so KillBall can read it without a reference; it goes back to 0 when a scene starts.
    /// </summary>
    public static int scoreCount; //score counter
    public int scoreToAdd; //score adding value

    // Start is called before the first frame update
    void Start()
    {
        scoreCount = 0; //sets score to 0
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void AddScore() //adds to the score
    {
        scoreCount += scoreToAdd; //addds score to set amount
        // Pads one digit to two: 7 shows "07", 12 shows "12".
        if (scoreCount < 10)
        {
            score.text = "0" + scoreCount; //adds a leading 0 if less than 10
        }
        else
        {
            score.text = "" + scoreCount; //if 10 or more - no 0
        }

    }


    public void ResetScore() //resets score
    {
        scoreCount = 0; //sets score to 0
        // Always displays "00".
        score.text = "0" + scoreCount; //displays counter
    }
}
