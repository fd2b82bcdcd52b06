using UnityEngine;

public class GameStartScreen : MonoBehaviour
{
    public GameObject ball;
    public GameObject starGen;
    public GameObject spikes;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Hiding this object stops its Update, so only the first tap starts the game.
        if (Input.GetMouseButtonDown(0)) //if you tap the screen the game will set everything active and this screen unactiv
        {
            ball.SetActive(true);
            starGen.SetActive(true);
            spikes.SetActive(true);
            this.gameObject.SetActive(false);
        }


    }



}
