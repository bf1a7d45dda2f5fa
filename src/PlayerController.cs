/*
 * Runs the character forward and handles touch jumps, the speed ramp, crashes and coin contacts.
 * Nothing moves until GameONInt becomes 1, which sets the Animator's GameON flag. From then on,
 * each frame checks the ground, moves the player and rescales jump force, speed and gravity from
 * ScoreNoteControl's distance index. A crash clears GameONInt, so the scrolling scripts stop too.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerController : MonoBehaviour {

    public UIManager callUIManager;
    public float maxSpeed;
    Animator anim;
    ScoreNoteControl scoreUpdate;
    public Rigidbody2D rb2D;
    private bool grounded = false; // is player in interaction with the ground? 
    public Transform groundCheck;
    float groundRadius = 0.2f;
    public LayerMask whatIsGround;
    float jumpForce;
    float jumpForceBASE = 900f;
    float maxSpeedBASE = 8f;
    float gravityScaleBASE = 3.5f;
    float massBASE = 1f;
    int rangeIndex = 0;

    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
        rb2D = GetComponent<Rigidbody2D>();
        PlayerPrefs.SetInt("GameONInt", 0);
        anim.SetBool("GameON", false);
        jumpForce = jumpForceBASE;
        maxSpeed = maxSpeedBASE;
        rb2D.gravityScale = gravityScaleBASE;
        rb2D.mass = massBASE;
        rangeIndex = 0;
        callUIManager.playBGM();
    }

    void fixedUpdate ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (PlayerPrefs.GetInt("GameONInt") == 1)
        {
            anim.SetBool("GameON", true);
        }

        if (anim.GetBool("GameON"))
        {

            grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
            anim.SetBool("Ground", grounded);

            // A jump is requested only while grounded and touching the screen with no UI element
            // selected, so taps on selected UI do not jump.
            if (!EventSystem.current.currentSelectedGameObject &&
                 Input.touchCount > 0 &&
                 grounded)
            {
                anim.SetBool("Jump", true);
            }

            transform.Translate(maxSpeed * Time.deltaTime, 0, 0);

            // This also keeps scoreUpdate set for GameOverWait, which needs GameON to have been
            // true for at least one frame.
            scoreUpdate = GameObject.Find("ScoreNote").GetComponent<ScoreNoteControl>();
            rangeIndex = scoreUpdate.IncreaseScore();
            RangeIncreaseSpeed(rangeIndex);
        }
    }

    void RangeIncreaseSpeed(int index)
    {
        if (index > 10)
        {
            index = 10;
        }

        // Index 3 gives a jumpForce of 1140, a maxSpeed of 11 and a gravityScale of 6.5; the cap
        // of 10 gives 1700, 18 and 13.5.
        jumpForce = jumpForceBASE + (index * 80);
        maxSpeed = maxSpeedBASE + (index * 1f);
        rb2D.gravityScale = gravityScaleBASE + (index * 1f);
    }

    void JumpTrigger()
    {
        callUIManager.playSFXJump();
        rb2D.AddForce(new Vector2(0, jumpForce));
    }

    void JumpPause()
    {
        anim.SetBool("Jump", false);
        // Pushes down with half the current jump force.
        rb2D.AddForce(new Vector2(0, -jumpForce/2));
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.tag == "Object")
        {
            PlayerPrefs.SetInt("GameONInt", 0);
            anim.SetBool("GameON", false);
            callUIManager.stopBGM();
            callUIManager.playSFXGameOver();
        }
        else if (col.tag == "Coin")
        {
            callUIManager.playSFXCoin();
        }
    }

    void GameOverWait()
    {
        // Time is frozen before the end screen shows; UIManager.Start sets timeScale back to 1
        // when the next scene loads.
        Time.timeScale = 0;
        scoreUpdate.EndGameScore();
        callUIManager.showEnd();
    }

}
