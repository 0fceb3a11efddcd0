using UnityEngine;

public class VehicalController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only raises static flags. levelopend.Update turns them into the success or failure screen.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "mission")
        {
            
            levelopend.MissionComplete = true;
        }

        if (col.gameObject.tag == "Finish")
        {
            
            levelopend.GameOverTrigger = true;
        }
    }
}
