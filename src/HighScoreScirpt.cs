using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HighScoreScirpt : MonoBehaviour
{
    public GameObject highScoreScreen; //gameobjects

    public Text highScoreText;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any tap hides this screen again.
        if (Input.GetMouseButtonDown(0)) //goes back when you tap
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the stored high score; with no save file this is 0, or whatever value was last loaded.
    /// </summary>
    public void OnClickHS() //when high score clicked
    {
        highScoreScreen.SetActive(true); //sets highscore screen active

        highScoreText.text = "" + SaveManager.manager.Load(); //Loads the high score

    }
}
