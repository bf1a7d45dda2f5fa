/*
 * Tracks run distance and coins, shows them every frame, and at game over saves and displays the
 * current score, best score, total distance, total coins and a purchase rate. Distance is how far
 * this object has moved along x since Start. IncreaseScore refreshes the distance and returns it
 * in hundreds, which other scripts use as a difficulty index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreNoteControl : MonoBehaviour {

    public Text score;
    public Text coin;
    public Text currentScoreText;
    public Text bestScoreText;
    public Text accScoreText;
    public Text totalCoinText;
    public Text purchaseRateText;
    int playerScore;
    int playerCoin;
    Vector3 startPos;

    int MaxScore = 999999;
    int MaxCoin = 99999;

	// Use this for initialization
	void Start () {
        startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        score.text = playerScore.ToString() + " m";
        coin.text = playerCoin.ToString();
    }

    public int IncreaseScore ()
    {
        // The value is truncated to whole units: 357.8 gives a score of 357 and an index of 3. The
        // score only updates when some script calls this method.
        playerScore = (int)(transform.position.x - startPos.x);
        return playerScore / 100;
    }


    public void IncreaseCoin()
    {
        playerCoin += 1;
    }

    public void EndGameScore()
    {
        //  Current Score
        PlayerPrefs.SetInt("CurrentScore", playerScore);

        //  Best Score
        int keepBestScore = PlayerPrefs.GetInt("BestScore", 0);
        if (playerScore > keepBestScore)
        {
            keepBestScore = playerScore;
            PlayerPrefs.SetInt("BestScore", keepBestScore);
        }

        //  Acc Score
        int keepAccScore = PlayerPrefs.GetInt("AccScore", 0) + playerScore;
        // Totals are capped: an AccScore of 999900 plus 250 stores 999999, not 1000150.
        if (keepAccScore > MaxScore)
        {
            keepAccScore = MaxScore;
        }
        PlayerPrefs.SetInt("AccScore", keepAccScore);

        //  Total Coin
        int keepTotalCoin = PlayerPrefs.GetInt("TotalCoin", 0) + playerCoin;
        if (keepTotalCoin > MaxCoin)
        {
            keepTotalCoin = MaxCoin;
        }
        PlayerPrefs.SetInt("TotalCoin", keepTotalCoin);

        //  Purchase Rate
        int purRate = PlayerPrefs.GetInt("PurchaseNumber") * 100 / 136;

        // Update
        currentScoreText.text = playerScore.ToString() + " m";
        // purRate above uses integer maths, so a PurchaseNumber of 34 shows 25% and 1 shows 0%.
        bestScoreText.text = keepBestScore.ToString() + " m";
        accScoreText.text = keepAccScore.ToString() + " m";
        totalCoinText.text = keepTotalCoin.ToString();
        purchaseRateText.text = purRate.ToString() + "%";
    }
}
