/*
 * Spawns the chosen car at the scene object named carpos1, using vehicalselection.counter (0 to 2)
 * to pick from cars; Start schedules this through Invoke with zero delay.
 */
using UnityEngine;

public class vehicalopend : MonoBehaviour {

    public GameObject[] cars;

    public GameObject carpos;
    // Use this for initialization
	void Start () {
        Invoke("caropen",0);
 
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    void caropen()
    {
        // Replaces any inspector value; GameObject.Find returns null when nothing has that name,
        // and the spawn then throws.
        carpos = GameObject.Find("carpos1");

        if (vehicalselection.counter == 0)
        {
            
            
            Instantiate(cars[0], carpos.transform.position, carpos.transform.rotation);
        }

        if (vehicalselection.counter == 1)
        {
            Instantiate(cars[1], carpos.transform.position,  carpos.transform.rotation);
        }

        if (vehicalselection.counter == 2)
        {
            Instantiate(cars[2], carpos.transform.position, carpos.transform.rotation);
        }
        
    }
}
