using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   public void OnClick() //if TA button is clicked
    {
        // The name must match a scene added to the build.
        SceneManager.LoadScene("main"); //the main scene gets loaded
    }
}
