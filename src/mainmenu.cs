/*
 * Main menu buttons: Play loads scene index 1, Exit quits the application, and Rate and More both
 * open the same store page.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}


    public void OnClickPlay()
    {
        Application.LoadLevel(1);
    }

    public void OnClickExit()
    {
        Application.Quit();
    }

    public void OnClickRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
    }

    public void OnClickMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
    }
}
