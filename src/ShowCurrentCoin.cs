/*
 * Copies the stored TotalCoin into a text label every frame, so the label follows any change to
 * that key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentCoin : MonoBehaviour
{
    public Text playercredit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        playercredit.text = PlayerPrefs.GetInt("TotalCoin").ToString();
    }
}
