using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
    public ScoreSystem scoreSystem; //score system
    public GameObject GameOverMenu; //game over screen
    public GameObject ball; //ball 
    public StarGenControl starGenControl; //star gen


    // Start is called before the first frame update
    void Start()
    {
        starGenControl = FindObjectOfType<StarGenControl>(); //finds the control for the star
        scoreSystem = FindObjectOfType<ScoreSystem>(); //finds the score system

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Order matters: the ball is placed at (0,12) before it is shown, then the star generator
    /// spawns a new star on its next Update.
    /// </summary>
    public void OnClickTA() //if TA button clicked
    {
        GameOverMenu.SetActive(false); //gameover screen returns to false
        scoreSystem.ResetScore(); //reset score

        ball.transform.position = new Vector2(0,12);

        ball.SetActive(true); //sets ball back to active
        // StarGenControl reads and clears this flag in its own Update.
        starGenControl.trigger = true; //makes a new star spawn

    }

    public void OnClickQuit() //if quit is clicked
    {
        SceneManager.LoadScene("menu"); //scene changes to menu
    }
}
