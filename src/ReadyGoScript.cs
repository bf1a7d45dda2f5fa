/*
 * Plays the ready-go cue 2.75 seconds after the scene starts, with the awake flag making the sound
 * play once. When its animation finishes, it sets GameONInt to 1 so play begins.
 */
using UnityEngine;

public class ReadyGoScript : MonoBehaviour {
    public UIManager callUIManager;
    Animator anim;
    float wakeUpTime;
    bool awake;
    float goDelay = 2.75f;

    void Start () {
        PlayerPrefs.SetInt("GameONInt", 0);
        anim = GetComponent<Animator>();
        wakeUpTime = Time.time + goDelay;
    }

    void Update () {
	    if (Time.time > wakeUpTime)
        {
            anim.SetBool("SayGo", true);
            if (awake == false)
            {
                callUIManager.playSFXGo();
                awake = true;
            }
        }
	}

    void GoIsDone()
    {
        anim.SetBool("SayGo", false);
        anim.enabled = false;
        PlayerPrefs.SetInt("GameONInt", 1);
    }
}
