/*
 * Drives pause, the end screen, scene changes and sound for the run scene. Start applies the saved
 * music mute, resets timeScale, gathers the tagged UI objects and hides the pause and end panels,
 * then picks random food IDs for the end screen. Pause and resume change timeScale and the music
 * together. Home and retry sometimes show an ad before loading a scene. Every sound-effect method
 * checks the SFXOFF preference first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class UIManager : MonoBehaviour {
    GameObject[] pauseObjects;
    GameObject[] pauseOFFObjects;
    GameObject[] endObjects;
    public AudioSource audioSourceBGM;
    public AudioSource audioSourceSFX;
    public AudioClip audioJump;
    public AudioClip audioGameOver;
    public AudioClip audioCoin;
    public AudioClip audioClick;
    public AudioClip audioNotif;
    public AudioClip audioCamshot;

    public AdsUnit callAds;


    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("BGMOFF") == 1)
        {
            audioSourceBGM.volume = 0;
        }
        else
        {
            audioSourceBGM.volume = 1;
        }
        // timeScale carries over across scene loads, so without this reset a run started after a
        // pause or game over would stay frozen.
        Time.timeScale = 1;

        // FindGameObjectsWithTag only returns active objects, so these panels must start active;
        // they are hidden right after being collected.
        pauseObjects = GameObject.FindGameObjectsWithTag("PauseScreen");
        pauseOFFObjects = GameObject.FindGameObjectsWithTag("OFFPauseScreen");

        hidePaused();

        endObjects = GameObject.FindGameObjectsWithTag("EndScreen");
        hideEnd();

        GetFoodReady();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PauseClick()
    {
        playSFXClick();
        Time.timeScale = 0;
        showPaused();
        audioSourceBGM.Pause();
    }

    public void ResumeClick()
    {
        playSFXClick();
        Time.timeScale = 1;
        hidePaused();
        audioSourceBGM.UnPause();
    }

    public void HomeClick()
    {
        playSFXClick();
        // Range with ints excludes the upper bound, giving 0 to 4, so an ad shows about one time
        // in five.
        int ads = Random.Range(0, 5);
        if (ads == 2)
        {
            callAds.GameOverAds();
        }
        SceneManager.LoadScene("Home");
    }

    public void RetryClick()
    {
        playSFXClick();
        // This gives 0 to 6, so about one retry in seven shows an ad.
        int ads = Random.Range(0, 7);
        if (ads == 3)
        {
            callAds.GameOverAds();
        }
        SceneManager.LoadScene("MaidRunner");
    }

    void hidePaused()
    {
        foreach (GameObject g in pauseObjects)
        {
            g.SetActive(false);
        }

        foreach (GameObject g2 in pauseOFFObjects)
        {
            g2.SetActive(true);
        }
    }

    void showPaused()
    {
        foreach (GameObject g in pauseObjects)
        {
            g.SetActive(true);
        }

        foreach (GameObject g2 in pauseOFFObjects)
        {
            g2.SetActive(false);
        }
    }

    void hideEnd()
    {
        foreach (GameObject g in endObjects)
        {
            g.SetActive(false);
        }
    }

    public void showEnd()
    {
        foreach (GameObject g in endObjects)
        {
            g.SetActive(true);
        }

        // The end screen hides the in-game controls that hidePaused turned on.
        foreach (GameObject g2 in pauseOFFObjects)
        {
            g2.SetActive(false);
        }
    }

    public void playBGM()
    {
        audioSourceBGM.Play();
    }

    public void stopBGM()
    {
        audioSourceBGM.Stop();
    }

    public void playSFXCoin()
    {
        // An unset key reads as 0, so effects play by default and a value of 1 mutes them. The
        // second argument scales the clip's volume.
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioCoin, 0.3f);
        }
    }

    public void playSFXJump()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioJump, 0.5f);
        }
    }

    public void playSFXGo()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            // The go cue reuses the jump clip at a higher volume.
            audioSourceSFX.PlayOneShot(audioJump, 0.7f);
        }
    }

    public void playSFXGameOver()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioGameOver, 0.5f);
        }
    }

    public void playSFXClick()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioClick);
        }
    }

    public void playSFXNotif()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioNotif);
        }
    }

    public void playSFXCamShot()
    {
        if (PlayerPrefs.GetInt("SFXOFF") == 0)
        {
            audioSourceSFX.PlayOneShot(audioCamshot);
        }
    }

    void GetFoodReady()
    {
        int ID;
        // Upper bounds are exclusive: front gets 0 or 1, middle 3 or 4, and back 6, 7 or 8, which
        // keeps the slots apart.
        ID = Random.Range(0, 2);
        PlayerPrefs.SetInt("FFoodID", ID);
        ID = Random.Range(3, 5);
        PlayerPrefs.SetInt("MFoodID", ID);
        ID = Random.Range(6, 9);
        PlayerPrefs.SetInt("BFoodID", ID);
    }
}
