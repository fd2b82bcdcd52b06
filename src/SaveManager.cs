using UnityEngine;
using System.IO;

/// <summary>
/// Reads and writes the high score as one 4-byte integer in the persistent data folder.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public static SaveManager manager;

    private int HS; 

    void Awake()
    {
        // The first instance survives scene loads; any later copy, such as one from reloading a
        // scene, is destroyed.
        if(manager == null) //if manager does not currently exists make one
        {
            DontDestroyOnLoad(gameObject); //set object to not be destroyed on load of new scenes
            manager = this;
        }

        else if(manager != null) //if it already exists delete this duplicate
        {
            Destroy(gameObject);
        }
    }




    // Update is called once per frame
    void Update()
    {
        
    }

    public int Load() //load function
    {
        if (File.Exists(Application.persistentDataPath + "/SuperBallHighScore.dat")) //if the save file exists
        {
            FileStream file = File.Open(Application.persistentDataPath + "/SuperBallHighScore.dat", FileMode.Open); //opens the file
            BinaryReader reader = new BinaryReader(file); //the binary reader takes the input from the file
            // A file of any other size is ignored, and the last value read (0 at first) is
            // returned.
            if (file.Length == sizeof(int)) //only a file holding a single score is read
            {
                HS = reader.ReadInt32(); //reads the saved score
            }
            reader.Close(); //close file
        }

        return HS; //returns HS
    }

    public void Save(int score) //save function
    {
        // Load runs first and reads the file, so only a higher score overwrites it.
        if(Load() < score) //if high Score is lower than current score
        {
            // File.Create truncates any existing file, so it always ends up holding exactly one
            // Int32.
            FileStream file = File.Create(Application.persistentDataPath + "/SuperBallHighScore.dat"); //creates a file to save to
            BinaryWriter writer = new BinaryWriter(file); //the binary writer writes the output to the file

            writer.Write(score); //writes the score
            writer.Close(); //closes file

        }
    }

}
