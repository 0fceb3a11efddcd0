/*
 * Runs the gameplay scene's result flow: the vehicle sets the static MissionComplete or
 * GameOverTrigger flags on collision, Update turns each flag into the complete or failed panel,
 * and the panel buttons reload or leave the scene. The level shown comes from
 * levelselection.counter, which completion advances before OnClickNext stores the unlock key that
 * unlocking reads back.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class levelopend : MonoBehaviour {

    public GameObject levelCompletePanal;
    public GameObject levelFailedPanal;

    /// <summary>
    /// Indexed by levelselection.counter, so it needs an entry for every value 0 to 9 that the
    /// level buttons can set.
    /// </summary>
    public GameObject[] Level;
    public GameObject Nextbtn;
   
    public GameObject GameplayPanel;
    public GameObject pausePanel;

   /// <summary>
   /// Static so the vehicle can signal without a reference. Update clears it on read, so each hit
   /// opens a screen once, and none once a result panel shows.
   /// </summary>
   public static bool MissionComplete = false;

    /// <summary>
    /// Cleared on read like MissionComplete, and set by the vehicle on touching an object tagged
    /// Finish.
    /// </summary>
    public static bool GameOverTrigger = false;

	// Use this for initialization
	void Start () {
        Nextbtn.SetActive(true);
        GameplayPanel.SetActive(true);
        Level[levelselection.counter].SetActive(true);

    }
	
	// Update is called once per frame
	void Update () {
        bool playing = !levelCompletePanal.activeSelf && !levelFailedPanal.activeSelf;

	   if(MissionComplete)
        {
            MissionComplete = false;
            if (playing) MissionCompletefun();
        }

        if (GameOverTrigger)
        {
            GameOverTrigger = false;
            if (playing) MissionFailed();
        }
	}

    public void MissionCompletefun()
    {
       
        AdsManager.instance.ShowInterstitial();

        levelCompletePanal.SetActive(true);
        levelFailedPanal.SetActive(false);
        GameplayPanel.SetActive(false);

        // Advanced here, before any button is pressed, so the counter already names the next
        // level; OnClickRestart steps it back, and OnClickNext uses it to pick the key to store.
        levelselection.counter++;

        // Ten levels are indexed 0 to 9, so finishing the last one (counter 9 to 10) leaves no
        // next level and the button is hidden.
        if (levelselection.counter > 9)
        {
            Nextbtn.SetActive(false);
        }
    }

    public void MissionFailed()
    {
        AdsManager.instance.ShowInterstitial();

        levelCompletePanal.SetActive(false);
        levelFailedPanal.SetActive(true);
        GameplayPanel.SetActive(false);
    }


    public void OnClickNext()
    {
        // Resets the time scale, which OnClickPause leaves near zero, before showing the ad and
        // loading.
        Time.timeScale = 1;
        AdsManager.instance.ShowInterstitial();
        Time.timeScale = 1;
        // Each branch stores counter plus one under the matching levelN key. After finishing level
        // 1 the counter is 1, so level2 is set to 2, which unlocking treats as opening lock 1. A
        // counter of 10 matches no branch and stores nothing.
        if (levelselection.counter == 0)
        {
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.Save();
            
        }

        if (levelselection.counter == 1)
        {
            PlayerPrefs.SetInt("level2", 2);
            PlayerPrefs.Save();
        }
        if (levelselection.counter == 2)
        {
            PlayerPrefs.SetInt("level3", 3);
            PlayerPrefs.Save();
        }

        if (levelselection.counter == 3)
        {
            PlayerPrefs.SetInt("level4", 4);
            PlayerPrefs.Save();
        }

        if (levelselection.counter == 4)
        {
            PlayerPrefs.SetInt("level5", 5);
            PlayerPrefs.Save();
        }
        if (levelselection.counter == 5)
        {
            PlayerPrefs.SetInt("level6", 6);
            PlayerPrefs.Save();
        }

        if (levelselection.counter == 6)
        {
            PlayerPrefs.SetInt("level7", 7);
            PlayerPrefs.Save();
        }
        if (levelselection.counter == 7)
        {
            PlayerPrefs.SetInt("level8", 8);
            PlayerPrefs.Save();
        }

        if (levelselection.counter == 8)
        {
            PlayerPrefs.SetInt("level9", 9);
            PlayerPrefs.Save();
        }
        if (levelselection.counter == 9)
        {
            PlayerPrefs.SetInt("level10", 10);
            PlayerPrefs.Save();
        }

        Application.LoadLevel(2);
    }

    public void OnClickMainmenu()
    {
        Time.timeScale = 1;
        AdsManager.instance.ShowInterstitial();
        Application.LoadLevel(0);
    }

    public void OnClickRestart()
    {
        Time.timeScale = 1;
        // The static counter survives the reload; a completed level has already advanced it.
        if (levelCompletePanal.activeSelf) levelselection.counter--;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnClickResume()
    {
        Time.timeScale = 1;
        GameplayPanel.SetActive(true);
        pausePanel.SetActive(false);
    }

    public void OnClickPause()
    {
        // A tiny nonzero scale rather than 0; every handler here that resumes or leaves the scene
        // sets it back to 1.
        Time.timeScale = 0.000001f;
        pausePanel.SetActive(true);
        GameplayPanel.SetActive(false);
    }
}
