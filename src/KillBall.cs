using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KillBall : MonoBehaviour
{
    public GameObject gameOverMenu; //gameover game object

    public GameObject ball; //ball gameobject
    public Text scoreField; //score text
    public Text highScoreText; //highscore screen

    // This audio clip plays when the ball hits the spikes
    private AudioSource audio; 

    // Start is called before the first frame update
    void Start()
    {

        // Initialize the audio system.
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Only objects tagged "ball" end the run.
        if(coll.gameObject.tag == "ball") //if ball hits spikes
        {
            gameOverMenu.SetActive(true); //gameover screen comes up
            ball.SetActive(false); //ball deactivates

            scoreField.text = "" + ScoreSystem.scoreCount; //score is shows

            // The comparison happens before Save so the old high score is still on disk; on an
            // equal score the text is left unchanged.
            if (SaveManager.manager.Load() > ScoreSystem.scoreCount) //if highscore is higher than score
            {
                highScoreText.text = "Your High Score is " + SaveManager.manager.Load(); //shows highscore next to score
            }
            else if (SaveManager.manager.Load() < ScoreSystem.scoreCount) //if highscore is lower than score
            {
                highScoreText.text = "Wow! New High Score!"; //tells user new high score
            }

            audio.Play(); //plays audio
            // The star and its particle are held in static fields on StarGenControl, so no
            // reference to the generator is needed here.
            Destroy(StarGenControl.GiveStar()); //star destroys
            Destroy(StarGenControl.GiveParticle()); //star explosion destroys

            // Save writes only when the score beats the stored one.
            SaveManager.manager.Save(ScoreSystem.scoreCount); //highsocre is saved
        }
    }
}
