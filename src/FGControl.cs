/*
 * Scrolls a foreground strip left while GameONInt is 1, faster as distance grows. When the player
 * reaches its trigger it jumps 38.4 units ahead, so the strips repeat.
 */
using UnityEngine;

public class FGControl : MonoBehaviour {
    float frontSpeed;
    public float frontSpeedBASE = -2f;
    float offsetX = 38.4f; // 12.8x3
    public ScoreNoteControl scoreInf;
    Vector3 currentPosition;
    int index;

    // Use this for initialization
    void Start ()
    {
        frontSpeed = frontSpeedBASE;
    }
	
	// Update is called once per frame
	void Update ()
    { 
        if (PlayerPrefs.GetInt("GameONInt") == 1)
        {
            transform.Translate(frontSpeed * Time.deltaTime, 0, 0);
        }

        index = scoreInf.IncreaseScore();
        if (index > 10)
        {
            index = 10;
        }
        // Speed grows by 0.25 per score index, capped at index 10: index 4 gives -3 and the cap
        // gives -4.5.
        frontSpeed = frontSpeedBASE - (index * 0.25f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            currentPosition = transform.position;
            currentPosition.x += offsetX;
            transform.position = currentPosition;
        }
    }
}
