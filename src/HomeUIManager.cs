/*
 * Runs the home menu: buttons load the run or shop scene, open and close the help and info panels,
 * and toggle music and sound. Each panel is a group of tagged objects shown or hidden together,
 * and the home buttons hide while a panel is open. Audio choices persist as the BGMOFF and SFXOFF
 * flags in PlayerPrefs, where 1 means off. BGMOFF sets the music volume here, and SFXOFF is
 * checked before each click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeUIManager : MonoBehaviour
{
    public AudioSource audioSourceBGM;
    public AudioSource audioSourceSFX;
    public AudioClip audioClick;
    GameObject[] manualObjects;
    GameObject[] infObjects;
    GameObject[] homeButtons;

    // Start is called before the first frame update
    void Start()
    {
        // Tag searches find only active objects, so all groups are collected before any is hidden;
        // the arrays keep the references afterwards.
        homeButtons = GameObject.FindGameObjectsWithTag("HomeButton");
        manualObjects = GameObject.FindGameObjectsWithTag("Manual");
        infObjects = GameObject.FindGameObjectsWithTag("info");
        showHomeButtons();
        hideManual();
        hideINF();
        updateAudioButtons();
        // Any value other than 1 counts as on and is saved back as 0.
        if (PlayerPrefs.GetInt("BGMOFF") == 1){
            audioSourceBGM.volume = 0f;
        }else{
            PlayerPrefs.SetInt("BGMOFF", 0);
            audioSourceBGM.volume = 1f;
        }
        // Muting uses volume 0 rather than stopping playback, so the toggle only changes volume.
        audioSourceBGM.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void hideHomeButtons(){
        foreach(GameObject obj in homeButtons){
            obj.SetActive(false);
        }
    }

    private void showHomeButtons(){
        foreach(GameObject obj in homeButtons){
            obj.SetActive(true);
        }
    }

    private void hideManual(){
        foreach(GameObject obj in manualObjects){
            obj.SetActive(false);
        }
    }

    private void showManual(){
        foreach(GameObject obj in manualObjects){
            obj.SetActive(true);
        }
    }

    private void hideINF(){
        foreach(GameObject obj in infObjects){
            obj.SetActive(false);
        }
    }

    private void showINF(){
         foreach(GameObject obj in infObjects){
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// Scene names must match scenes added to the build.
    /// </summary>
    public void PlayClick(){
        SFXButtonClick();
        SceneManager.LoadScene("MaidRunner");
    }

    public void ItemsClick(){
        SFXButtonClick();
        SceneManager.LoadScene("Customize");
    }

    public void InfClick(){
        SFXButtonClick();
        hideHomeButtons();
        showINF();
    }

    public void InfClose(){
        SFXButtonClick();
        hideINF();
        showHomeButtons();
    }

    public void ManualClick(){
        SFXButtonClick();
        hideHomeButtons();
        showManual();
    }

    public void ManualClose(){
        SFXButtonClick();
        hideManual();
        showHomeButtons();
    }

    /// <summary>
    /// Flag 0 turns the music off; any other value turns it on and stores 0, each with its matching
    /// button sprite.
    /// </summary>
    public void AudioBGMClick(){
        SFXButtonClick();
        Sprite img;
        if (PlayerPrefs.GetInt("BGMOFF") == 0){
            audioSourceBGM.volume = 0f;
            PlayerPrefs.SetInt("BGMOFF", 1);
            img = Resources.Load<Sprite>("uibutton/BT_BGM_OFF");
            GameObject.Find("ButtonHomeBGM").GetComponent<Image>().sprite = img;
        }else{
            audioSourceBGM.volume = 1f;
            PlayerPrefs.SetInt("BGMOFF", 0);
            img = Resources.Load<Sprite>("uibutton/BT_BGM_ON");
            GameObject.Find("ButtonHomeBGM").GetComponent<Image>().sprite = img;
        }
    }

    /// <summary>
    /// The click plays under the old flag, so switching sound off still clicks, while switching it
    /// on is silent.
    /// </summary>
    public void AudioSFXClick(){
        SFXButtonClick();
        Sprite img;
        if (PlayerPrefs.GetInt("SFXOFF") == 0){
            PlayerPrefs.SetInt("SFXOFF", 1);
            img = Resources.Load<Sprite>("uibutton/BT_SFX_OFF");
            GameObject.Find("ButtonHomeSFX").GetComponent<Image>().sprite = img;
        }else{
            PlayerPrefs.SetInt("SFXOFF", 0);
            img = Resources.Load<Sprite>("uibutton/BT_SFX_ON");
            GameObject.Find("ButtonHomeSFX").GetComponent<Image>().sprite = img;
        }
    }

    private void SFXButtonClick(){
        // Plays unless the flag is exactly 1; a missing key reads as 0, so sound is on by default.
        if (PlayerPrefs.GetInt("SFXOFF") != 1){//!OFF = ON
           audioSourceSFX.PlayOneShot(audioClick);
        }
    }

    /// <summary>
    /// Syncs both toggle icons with the saved flags; this needs active objects named ButtonHomeBGM
    /// and ButtonHomeSFX.
    /// </summary>
    private void updateAudioButtons(){
        Sprite img;
        if (PlayerPrefs.GetInt("BGMOFF") == 1){
            img = Resources.Load<Sprite>("uibutton/BT_BGM_OFF");
        }
        else{
            img = Resources.Load<Sprite>("uibutton/BT_BGM_ON");
        }
        GameObject.Find("ButtonHomeBGM").GetComponent<Image>().sprite = img;

        Sprite img2;
        if (PlayerPrefs.GetInt("SFXOFF") == 1){
            img2 = Resources.Load<Sprite>("uibutton/BT_SFX_OFF");
        }
        else{
            img2 = Resources.Load<Sprite>("uibutton/BT_SFX_ON");
        }
        GameObject.Find("ButtonHomeSFX").GetComponent<Image>().sprite = img2;
    }
}
