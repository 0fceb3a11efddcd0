/*
 * Hides the lock over each level whose unlock key is saved: lock i opens when key level(i+1) holds
 * the value i+1, the pair that levelopend.OnClickNext writes.
 */
using UnityEngine;

public class unlocking : MonoBehaviour {

	public GameObject[] locks;

	void Start () {
        // GetInt returns 0 for a missing key, and 0 matches no expected value, so levels that were
        // never unlocked keep their locks; locks needs at least ten entries.
        if(PlayerPrefs.GetInt("level1") == 1)
        {
            locks[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level2") == 2)
        {
            locks[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level3") == 3)
        {
            locks[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level4") == 4)
        {
            locks[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level5") == 5)
        {
            locks[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level6") == 6)
        {
            locks[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level7") == 7)
        {
            locks[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level8") == 8)
        {
            locks[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level9") == 9)
        {
            locks[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level10") == 10)
        {
            locks[9].SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
