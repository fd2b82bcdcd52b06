using UnityEngine;

/// <summary>
/// Moves itself to a random spot, spawns a star there, and uses its own trigger collider to detect
/// the ball reaching it.
/// </summary>
public class StarGenControl : MonoBehaviour
{

    public bool trigger; //spawn star trigger
    /// <summary>
    /// Needs at least four entries: [0] top, [1] right, [2] bottom, [3] left.
    /// </summary>
    public float[] borders; //boundry for star spawn

    public float positionX; //position for x
    public float positionY; //position for y

    public GameObject star; //star variable
    public static GameObject instanciatedStar; //instanciated star variable
    private static GameObject instanciateParticle; //instanciated particle variable
    public GameObject particle; //particle game object

    public ScoreSystem scoreSystem; //score system


    // This audio clip plays when the ball hits a star
    private AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        scoreSystem = FindObjectOfType<ScoreSystem>(); //gets the score system
        trigger = true; //sets trigger to true

        // Initialize the audio system.
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (trigger)
        {
            // Float Random.Range includes both ends, so a star can sit exactly on a border.
            positionX = Random.Range(borders[3], borders[1]); //generates random x value based on boundry
            positionY = Random.Range(borders[2], borders[0]); //generates random y value based on boundry
            this.transform.position = new Vector3(positionX, positionY, 0); //sets the position
            instanciatedStar = Instantiate(star, this.transform.position, this.transform.rotation); //instanciates star
        }
        // Cleared every frame, so each trigger spawns exactly one star.
        trigger = false; //sets trigger to false
    }

    public static GameObject GiveStar() //gets the instanciated star - static call
    {
        return instanciatedStar; 
    }

    public static GameObject GiveParticle() //gets the instanciated particle - static call
    {
        return instanciateParticle;
    }

    void OnTriggerEnter2D(Collider2D coll) //if ball hits star
    {
        if (coll.gameObject.tag == "ball") //if its the ball
        {
            // The replacement star appears on the next Update, not in this call.
            trigger = true; //triggers boolean to start star gentration

            Destroy(instanciatedStar); //destorys the star

            instanciateParticle = Instantiate(particle, this.transform.position, this.transform.rotation); //plays the particle in its place

            // The particle removes itself after half a second, even if nothing else destroys it.
            Destroy(instanciateParticle, 0.5f); //destroys particle

            scoreSystem.AddScore(); //adds score

            audio.Play(); //plays the audio

        }
    }

}
