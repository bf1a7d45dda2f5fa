/*
 * Dresses the preview character by loading sprites from Resources onto its part renderers. Start
 * caches the renderers and then applies the equipped IDs from PlayerPrefs through InitTailorUnit.
 * The shop calls the per-category change methods to preview picks and InitTailorUnit to revert to
 * the saved outfit. Every clothing path is category, then ID, then part name, so an ID works only
 * if its folder holds each part name the method loads.
 */
using UnityEngine;

public class TailorUnitCtrl : MonoBehaviour
{

    public GameObject playerBody;
    public GameObject playerBodyLArm;
    public GameObject playerBodyRArm;
    public GameObject playerBodyLLeg;
    public GameObject playerBodyLKnee;
    public GameObject playerBodyRLeg;
    public GameObject playerBodyRKnee;
    /// <summary>
    /// Cached by GetComponentTailorUnit and null until Start runs, so change calls made before then
    /// throw.
    /// </summary>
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
    public GameObject playerEyeClose;
    SpriteRenderer eyeOpen;
    SpriteRenderer eyeClose;

    public GameObject playerLHair;
    public GameObject playerRHair;
    public GameObject playerFHair;
    SpriteRenderer leftHair;
    SpriteRenderer rightHair;
    SpriteRenderer frontHair;

    public GameObject playerHeadAcc;
    SpriteRenderer headAcc;

    /// <summary>
    /// Food layers are filled from the FFoodID, MFoodID and BFoodID keys, not from shop picks.
    /// </summary>
    public GameObject frontFood;
    public GameObject midFood;
    public GameObject backFood;
    SpriteRenderer ffood;
    SpriteRenderer mfood;
    SpriteRenderer bfood;

    // Start is called before the first frame update
    void Start()
    {
        // The renderers must be cached before InitTailorUnit assigns sprites.
        GetComponentTailorUnit();
        InitTailorUnit();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each assigned GameObject needs a SpriteRenderer; a missing one leaves its field null.
    /// </summary>
    private void GetComponentTailorUnit(){
        body = playerBody.GetComponent<SpriteRenderer>();
        leftArm = playerBodyLArm.GetComponent<SpriteRenderer>();
        rightArm = playerBodyRArm.GetComponent<SpriteRenderer>();
        leftLeg = playerBodyLLeg.GetComponent<SpriteRenderer>();
        leftKnee = playerBodyLKnee.GetComponent<SpriteRenderer>();
        rightLeg = playerBodyRLeg.GetComponent<SpriteRenderer>();
        rightKnee = playerBodyRKnee.GetComponent<SpriteRenderer>();
        bodyAcc = playerBodyAcc.GetComponent<SpriteRenderer>();
        eyeOpen = playerEyeOpen.GetComponent<SpriteRenderer>();
        eyeClose = playerEyeClose.GetComponent<SpriteRenderer>();
        leftHair = playerLHair.GetComponent<SpriteRenderer>();
        rightHair = playerRHair.GetComponent<SpriteRenderer>();
        frontHair = playerFHair.GetComponent<SpriteRenderer>();
        headAcc = playerHeadAcc.GetComponent<SpriteRenderer>();
        ffood = frontFood.GetComponent<SpriteRenderer>();
        mfood = midFood.GetComponent<SpriteRenderer>();
        bfood = backFood.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Missing keys read as 0, so a fresh save shows item 0 in each category. It also reapplies the
    /// food sprites.
    /// </summary>
    public void InitTailorUnit(){
        int bodyID = PlayerPrefs.GetInt("BodyID");
        int bodyAccID = PlayerPrefs.GetInt("BodyAccID");
        int faceID = PlayerPrefs.GetInt("FaceID");
        int hairID = PlayerPrefs.GetInt("HairID");
        int headAccID = PlayerPrefs.GetInt("HeadAccID");
        changePlayerBody(bodyID);
        changePlayerBodyAcc(bodyAccID);
        changePlayerFace(faceID);
        changePlayerHair(hairID);
        changePlayerHeadAcc(headAccID);
        changeFood();
    }

    public void changePlayerBody(int index){
        // One body ID swaps seven sprites together: index 5 loads body/5/Body, body/5/LeftArm and
        // so on. Resources.Load returns null for a missing asset, which blanks that part.
        body.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/Body");
        leftArm.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/LeftArm");
        leftLeg.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/LeftLeg");
        leftKnee.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/LeftKnee");
        rightArm.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/RightArm");
        rightLeg.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/RightLeg");
        rightKnee.sprite = Resources.Load<Sprite>("body/" + index.ToString() + "/RightKnee");
    }

    public void changePlayerBodyAcc(int index){
        bodyAcc.sprite = Resources.Load<Sprite>("bodyacc/" + index.ToString() + "/BodyAcc");
    }

    public void changePlayerFace(int index){
        // A face is two sprites, open and closed eyes, taken from the same folder.
        eyeOpen.sprite = Resources.Load<Sprite>("face/" + index.ToString() + "/EyeOpen");
        eyeClose.sprite = Resources.Load<Sprite>("face/" + index.ToString() + "/EyeClose");
    }

    public void changePlayerHair(int index){
        // Hair is three layers from one folder.
        frontHair.sprite = Resources.Load<Sprite>("hair/" + index.ToString() + "/FrontHair");
        leftHair.sprite = Resources.Load<Sprite>("hair/" + index.ToString() + "/LeftHair");
        rightHair.sprite = Resources.Load<Sprite>("hair/" + index.ToString() + "/RightHair");
    }

    public void changePlayerHeadAcc(int index){
        headAcc.sprite = Resources.Load<Sprite>("headacc/" + index.ToString() + "/HeadAcc");
    }

    public void changeFood(){
        int ffoodID = PlayerPrefs.GetInt("FFoodID");
        int mfoodID = PlayerPrefs.GetInt("MFoodID");
        int bfoodID = PlayerPrefs.GetInt("BFoodID");
        // Food sprites sit directly under food/ with the ID as the asset name, not in a folder per
        // ID.
        ffood.sprite = Resources.Load<Sprite>("food/" + ffoodID.ToString());
        mfood.sprite = Resources.Load<Sprite>("food/" + mfoodID.ToString());
        bfood.sprite = Resources.Load<Sprite>("food/" + bfoodID.ToString());
    }
}
