/*
 * Dresses the end-screen figure in the player's saved outfit. Start takes the SpriteRenderer from
 * each assigned GameObject, then reads integer IDs from PlayerPrefs and loads matching sprites
 * from Resources paths built from the part and ID, such as body/3/LeftArm for BodyID 3. The three
 * food IDs are read the same way but map straight to food/<id>, with no sub-file. All the work
 * happens once in Start, and nothing changes afterwards.
 */
using UnityEngine;

public class EndScreenDoll : MonoBehaviour
{
    /// <summary>
    /// Body limb objects; each must be assigned in the Inspector and carry a SpriteRenderer,
    /// because Start reads one from every object.
    /// </summary>
    public GameObject playerBody;
    public GameObject playerBodyLArm;
    public GameObject playerBodyRArm;
    public GameObject playerBodyLLeg;
    public GameObject playerBodyLKnee;
    public GameObject playerBodyRLeg;
    public GameObject playerBodyRKnee;

    SpriteRenderer body;
    SpriteRenderer leftArm;
    SpriteRenderer rightArm;
    SpriteRenderer leftLeg;
    SpriteRenderer leftKnee;
    SpriteRenderer rightLeg;
    SpriteRenderer rightKnee;

    public GameObject playerBodyAcc;

    SpriteRenderer bodyAcc;

    public GameObject playerEyeOpen;

    SpriteRenderer eyeOpen;

    public GameObject playerLHair;
    public GameObject playerRHair;
    public GameObject playerFHair;
    SpriteRenderer leftHair;
    SpriteRenderer rightHair;
    SpriteRenderer frontHair;

    public GameObject playerHeadAcc;

    SpriteRenderer headAcc;

    /// <summary>
    /// Three food slots filled from FFoodID, MFoodID and BFoodID, which UIManager picks from
    /// separate ID ranges, so each slot draws from its own sprites.
    /// </summary>
    public GameObject frontFood;
    public GameObject midFood;
    public GameObject backFood;

    SpriteRenderer ffood;
    SpriteRenderer mfood;
    SpriteRenderer bfood;

	// Use this for initialization
	void Start ()
    {
        // Renderers are cached here first, because every sprite assignment below writes through
        // these fields.
        body = playerBody.GetComponent<SpriteRenderer>();
        leftArm = playerBodyLArm.GetComponent<SpriteRenderer>();
        rightArm = playerBodyRArm.GetComponent<SpriteRenderer>();
        leftLeg = playerBodyLLeg.GetComponent<SpriteRenderer>();
        leftKnee = playerBodyLKnee.GetComponent<SpriteRenderer>();
        rightLeg = playerBodyRLeg.GetComponent<SpriteRenderer>();
        rightKnee = playerBodyRKnee.GetComponent<SpriteRenderer>();

        bodyAcc = playerBodyAcc.GetComponent<SpriteRenderer>();

        eyeOpen = playerEyeOpen.GetComponent<SpriteRenderer>();

        leftHair = playerLHair.GetComponent<SpriteRenderer>();
        rightHair = playerRHair.GetComponent<SpriteRenderer>();
        frontHair = playerFHair.GetComponent<SpriteRenderer>();

        headAcc = playerHeadAcc.GetComponent<SpriteRenderer>();

        ffood = frontFood.GetComponent<SpriteRenderer>();
        mfood = midFood.GetComponent<SpriteRenderer>();
        bfood = backFood.GetComponent<SpriteRenderer>();

        // Body stuff
        int ID = PlayerPrefs.GetInt("BodyID");
        // A key that was never saved reads as 0, so a fresh install loads the body/0/... sprites.
        // Resources.Load returns null for a missing path, which leaves that part without a sprite.
        body.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/Body");
        leftArm.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/LeftArm");
        leftLeg.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/LeftLeg");
        leftKnee.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/LeftKnee");
        rightArm.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/RightArm");
        rightLeg.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/RightLeg");
        rightKnee.sprite = Resources.Load<Sprite>("body/" + ID.ToString() + "/RightKnee");

        // Bodyacc stuff
        int idBA = PlayerPrefs.GetInt("BodyAccID");
        bodyAcc.sprite = Resources.Load<Sprite>("bodyacc/" + idBA.ToString() + "/BodyAcc");

        // Face stuff
        int idF = PlayerPrefs.GetInt("FaceID");
        eyeOpen.sprite = Resources.Load<Sprite>("face/" + idF.ToString() + "/EyeOpen");

        // Hair stuff
        int idH = PlayerPrefs.GetInt("HairID");
        frontHair.sprite = Resources.Load<Sprite>("hair/" + idH.ToString() + "/FrontHair");
        leftHair.sprite = Resources.Load<Sprite>("hair/" + idH.ToString() + "/LeftHair");
        rightHair.sprite = Resources.Load<Sprite>("hair/" + idH.ToString() + "/RightHair");

        // Headacc stuff
        int idHA = PlayerPrefs.GetInt("HeadAccID");
        headAcc.sprite = Resources.Load<Sprite>("headacc/" + idHA.ToString() + "/HeadAcc");

        // Food stuff
        int idFF = PlayerPrefs.GetInt("FFoodID");
        int idMF = PlayerPrefs.GetInt("MFoodID");
        int idBF = PlayerPrefs.GetInt("BFoodID");

        // Food paths end at the ID, so with FFoodID 1 the front slot loads the asset food/1
        // itself.
        ffood.sprite = Resources.Load<Sprite>("food/" + idFF.ToString());
        mfood.sprite = Resources.Load<Sprite>("food/" + idMF.ToString());
        bfood.sprite = Resources.Load<Sprite>("food/" + idBF.ToString());
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
