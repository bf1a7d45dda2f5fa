/*
 * When the player enters the coin's trigger (once per coin), it starts the CoinDevour animation
 * and calls IncreaseCoin on the ScoreNote object's ScoreNoteControl.
 */
using UnityEngine;

public class CoinControl : MonoBehaviour
{
    private Animator animCoin;
    private ScoreNoteControl coinUpdate;
    // Start is called before the first frame update
    void Start()
    {
        animCoin = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col){
        if(col.tag == "Player" && !animCoin.GetBool("CoinDevour")){
            animCoin.SetBool("CoinDevour", true);
            coinUpdate = GameObject.Find("ScoreNote").GetComponent<ScoreNoteControl>();
            coinUpdate.IncreaseCoin();
        }
    }

    /// <summary>
    /// Clears the animation flag and destroys the coin.
    /// </summary>
    void CoinDevour(){
        animCoin.SetBool("CoinDevour", false);
        Destroy(this.gameObject);
    }
}
