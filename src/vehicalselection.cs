/*
 * Vehicle picker: the arrows step the static counter, Update wraps it into 0 to 2 and shows only
 * that vehicle, and Select loads scene 2 with the counter kept for vehicalopend to spawn the
 * matching car.
 */
using UnityEngine;

public class vehicalselection : MonoBehaviour {

    public GameObject[] veichles;
    public static int counter = 0;

    // Use this for initialization
    void Start()
    {

        // Shows vehicle 0 whatever the static counter holds; Update corrects the display on the
        // next frame.
        veichles[0].SetActive(true);
        veichles[1].SetActive(false);
        veichles[2].SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {

        // Wraps both ways: next from 2 makes 3, which becomes 0, and back from 0 makes -1, which
        // becomes 2.
        if(counter>2)
        {
            counter = 0;
        }

        if(counter < 0)
        {
            counter = 2;
        }

        if (counter == 0)
        {
            veichles[0].SetActive(true);

            veichles[1].SetActive(false);
            veichles[2].SetActive(false);
        }

        if (counter == 1)
        {
            veichles[1].SetActive(true);
            veichles[0].SetActive(false);
            veichles[2].SetActive(false);
        }

        if (counter==2)
        {
            veichles[2].SetActive(true);

            veichles[0].SetActive(false);
            veichles[1].SetActive(false);
        }
	
	}



    public void button(string s)
    {

       

    }


    public void OnclickLeftRight(string s)
    {
        if(s == "next")
        {
            counter++;
        }

        if(s == "back")
        {
            counter--;
        }
    }




    public void OnClickSelect()
    {        
        veichles[counter].SetActive(true);

       
        Application.LoadLevel(2);
    }

    public void OnClickBack()
    {
        Application.LoadLevel(0);
    }
}
