/*
 * Level selection screen. Each level button passes its number as a string, which is mapped to the
 * zero-based static counter before scene 3 is loaded.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {

    public GameObject Loading;
    /// <summary>
    /// Static so it survives scene loads; it holds the level number minus one, 0 to 9, and
    /// levelopend uses it to index its Level array.
    /// </summary>
    public static int counter;
    int missionUnlocked;



	// Use this for initialization
	void Start () {
        // Every time this scene starts, the counter returns to 0.
        counter = 0;
        

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Button text "1" to "10" maps to counter 0 to 9 and loads scene 3; any other string matches
    /// no branch and nothing happens.
    /// </summary>
    public void button(string s)
    {

        if (s == "1")
        {
            Loading.SetActive(true);
            Application.LoadLevel(3);
            counter = 0;
          
        }

        if (s == "2")
        {
            Loading.SetActive(true);
            counter = 1;
            Application.LoadLevel(3);
        }

        if (s == "3")
        {
            Loading.SetActive(true);
            counter = 2;
            Application.LoadLevel(3);
        }

        if (s == "4")
        {
            Loading.SetActive(true);
            counter = 3;
            Application.LoadLevel(3);
        }

        if (s == "5")
        {
            Loading.SetActive(true);
            counter = 4;
            Application.LoadLevel(3);
        }

        if (s == "6")
        {
            Loading.SetActive(true);
            counter = 5;
            Application.LoadLevel(3);
        }

        if (s == "7")
        {
            Loading.SetActive(true);
            counter = 6;
            Application.LoadLevel(3);
        }

        
        if (s == "8")
        {
            Loading.SetActive(true);
            counter = 7;
            Application.LoadLevel(3);
        }

        if (s == "9")
        {
            Loading.SetActive(true);
            counter = 8;
            Application.LoadLevel(3);
        }

        if (s == "10")
        {
            Loading.SetActive(true);
            counter = 9;
            Application.LoadLevel(3);
        }

    }

    public void OnClickBack()
    {
        Application.LoadLevel(1);
    }

}
