/*
 * Runs the dress-up shop. Each category's select method previews an item on the TailorUnitCtrl and
 * puts its price on a running bill, unless PlayerPrefs marks the item as owned. The five
 * per-category invoice fields are summed into totalInvoice and shown in payment. PlayClick asks
 * for confirmation once anything has been picked. OKPayClick then charges TotalCoin, records
 * ownership, equips the picks and refreshes button icons, while NOPayClick and the coin-shortage
 * dialog revert the preview to the saved outfit. Ownership and the equipped IDs live only in
 * PlayerPrefs, under the same keys the tailor reads.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShopManager : MonoBehaviour
{
    public UIManager callUIManager;
    /// <summary>
    /// Filled once in Start. Tag searches only see active objects, so these arrays must be
    /// collected before the hide calls deactivate them; they keep their references afterwards.
    /// </summary>
    GameObject[] notEnoughCoinObjs;
    /// <summary>
    /// Buttons locked while either dialog is open and unlocked when it closes.
    /// </summary>
    GameObject[] OFFNotEnoughCoinObjs;
    GameObject[] ConfirmChangeObjs;

    public TailorUnitCtrl myTailor;    
    /// <summary>
    /// Counts select calls since the last reset, not distinct items: picking body 3 then body 1
    /// gives 2. PlayClick only checks that it is above zero.
    /// </summary>
    int selectCount = 0;
    public Text pocketCoin;
    public Text payment;
    /// <summary>
    /// Sum of the five per-category invoices below; each category holds only the price of its
    /// latest pick.
    /// </summary>
    int totalInvoice;
    int bodyInvoice;
    int bodyAccInvoice;
    int hairInvoice;
    int headAccInvoice;
    int faceInvoice;
    /// <summary>
    /// Pending pick per category, loaded from the equipped IDs by resetInvoice. OKPayClick writes
    /// all five back, so untouched categories keep their current item.
    /// </summary>
    int bodyNo;
    int bodyAccNo;
    int faceNo;
    int hairNo;
    int headAccNo;

    /// <summary>
    /// The stock counts bound the ownership loops, and each matches the length of its price array
    /// below (35, 20, 31, 30, 33 entries), so every looped ID has a price.
    /// </summary>
    int bodyStockNumber = 35;
    int bodyAccStockNumber = 20;
    int faceStockNumber = 31;
    int hairStockNumber = 30;
    int headAccStockNumber = 33;

    /// <summary>
    /// Indexed by item ID; entry 0 costs nothing and is the default item.
    /// </summary>
    int[] bodyPrice = {
    0, // body0
    150, // body1
    150, // body2
    300, // body3
    300, // body4
    300, // body5
    350, // body6
    350, // body7
    350, // body8
    400, // body9
    500, // body10
    550, // body11
    400, // body12
    450, // body13
    550, // body14
    550, // body15
    600, // body16
    600, // body17
    600, // body18
    650, // body19
    650, // body20
    700, // body21
    750, // body22
    750, // body23
    750, // body24
    800, // body25
    800, // body26
    850, // body27
    900, // body28
    950, // body29
    1200, // body30
    1200, // body31
    1200, // body32
    1200, // body33
    1500}; // body34
    int[] bodyAccPrice = {
    0, // bodyAcc0
    100, // bodyAcc1
    100, // bodyAcc2
    150, // bodyAcc3
    150, // bodyAcc4
    200, // bodyAcc5
    200, // bodyAcc6
    350,// bodyAcc7
    350, // bodyAcc8
    350,// bodyAcc9
    250,// bodyAcc10
    250, // bodyAcc11
    300, // bodyAcc12
    350, // bodyAcc13
    350, // bodyAcc14
    400, // bodyAcc15
    400, // bodyAcc16
    450, // bodyAcc17
    650, // bodyAcc18
    750}; // bodyAcc19
    int[] facePrice = {
    0, // face0
    100, // face1
    100, // face2
    150, // face3
    150, // face4
    200, // face5
    250, // face6
    250, // face7
    100, // face8
    150, // face9
    200, // face10
    250, // face11
    100, // face12
    150, // face13
    250, // face14
    300, // face15
    250, // face16
    250, // face17
    350, // face18
    350, // face19
    300, // face20
    300, // face21
    350, // face22
    450, // face23
    350, // face24
    350, // face25
    450, // face26
    500,  // face27
    500, // face28
    500, // face29
    500}; // face30
    int[] hairPrice = {
    0, // hair0
    100, // hair1
    100, // hair2
    150, // hair3
    150, // hair4
    150, // hair5
    200, // hair6
    200, // hair7
    200, // hair8
    200, // hair9
    200, // hair10
    200, // hair11
    250, // hair12
    250, // hair13
    250, // hair14
    250, // hair15
    250, // hair16
    250, // hair17
    300, // hair18
    300, // hair19
    350, // hair20
    350, // hair21
    350, // hair22
    450, // hair23
    450, // hair24
    450, // hair25
    500, // hair26
    500, // hair27
    500, // hair28
    500}; // hair29
    int[] headAccPrice = {
    0, // headAcc0
    150, // headAcc1
    200, // headAcc2
    200, // headAcc3
    450, // headAcc4
    250, // headAcc5
    250, // headAcc6
    300, // headAcc7
    300, // headAcc8
    150, // headAcc9
    150, // headAcc10
    150, // headAcc11
    350, // headAcc12
    350, // headAcc13
    350, // headAcc14
    150, // headAcc15
    150, // headAcc16
    450, // headAcc17
    450, // headAcc18
    250, // headAcc19
    300, // headAcc20
    300, // headAcc21
    350, // headAcc22
    500, // headAcc23
    350, // headAcc24
    400, // headAcc25
    350, // headAcc26
    350, // headAcc27
    450, // headAcc28
    500, // headAcc29
    850, // headAcc30
    850, // headAcc31
    850}; // headAcc32
    // Start is called before the first frame update
    void Start()
    {
        notEnoughCoinObjs = GameObject.FindGameObjectsWithTag("NotEnoughCoin");
        OFFNotEnoughCoinObjs = GameObject.FindGameObjectsWithTag("OFFNotEnoughCoin");
        ConfirmChangeObjs = GameObject.FindGameObjectsWithTag("ConfirmChange");
        hideCoinIssueMsg();
        hideConfirmMsg();
        updateShopStt();
        updatePocket();
        resetInvoice();
    }

    /// <summary>
    /// Discards the pending bill: pending picks return to the equipped IDs (0 when never saved),
    /// every invoice returns to 0 and the cashier text shows 0. It leaves the preview alone, so
    /// callers that must revert it also call InitTailorUnit.
    /// </summary>
    private void resetInvoice(){
        selectCount = 0;
        bodyNo = PlayerPrefs.GetInt("BodyID",0);
        bodyAccNo = PlayerPrefs.GetInt("BodyAccID",0);
        faceNo = PlayerPrefs.GetInt("FaceID",0);
        hairNo = PlayerPrefs.GetInt("HairID",0);
        headAccNo = PlayerPrefs.GetInt("HeadAccID",0);

        totalInvoice = 0;
        bodyInvoice = 0;
        bodyAccInvoice = 0;
        hairInvoice = 0;
        headAccInvoice = 0;
        faceInvoice = 0;
        updateCashier();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // for debugging and resetting purchases.
    private void ResetPurchaseData(){
        // Clears every ownership flag and equipped ID; ownership of ID 0 is restored by
        // updateShopStt on the next Start.
        for (int bodyID = 0; bodyID < bodyStockNumber; bodyID++){
            PlayerPrefs.SetInt("PurchaseBody" + bodyID.ToString(), 0);
        }
        for (int bodyAccID = 0; bodyAccID < bodyAccStockNumber; bodyAccID++){
            PlayerPrefs.SetInt("PurchaseBodyAcc" + bodyAccID.ToString(), 0);
        }
        for (int faceID = 0; faceID < faceStockNumber; faceID++){
            PlayerPrefs.SetInt("PurchaseFace" + faceID.ToString(), 0);
        }
        for (int hairID = 0; hairID < hairStockNumber; hairID++){
            PlayerPrefs.SetInt("PurchaseHair" + hairID.ToString(), 0);
        }
        for (int headAccID = 0; headAccID < headAccStockNumber; headAccID++){
            PlayerPrefs.SetInt("PurchaseHeadAcc" + headAccID.ToString(), 0);
        }
        PlayerPrefs.SetInt("BodyID", 0);
        PlayerPrefs.SetInt("BodyAccID", 0);
        PlayerPrefs.SetInt("FaceID", 0);
        PlayerPrefs.SetInt("HairID", 0);
        PlayerPrefs.SetInt("HeadAccID", 0);
    }

    /// <summary>
    /// Closing the shortage dialog also unlocks the buttons that showCoinIssueMsg locked.
    /// </summary>
    private void hideCoinIssueMsg(){
        foreach(GameObject obj in notEnoughCoinObjs){
            obj.SetActive(false);
        }
        foreach(GameObject go in OFFNotEnoughCoinObjs){
            go.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Shows the shortage dialog with a notification sound and locks the OFFNotEnoughCoin buttons
    /// until hideCoinIssueMsg runs.
    /// </summary>
    private void showCoinIssueMsg(){
        callUIManager.playSFXNotif();
        foreach(GameObject obj in notEnoughCoinObjs){
            obj.SetActive(true);
        }
        foreach(GameObject go in OFFNotEnoughCoinObjs){
            go.GetComponent<Button>().interactable = false;
        }
    }

    private void hideConfirmMsg(){
        foreach(GameObject obj in ConfirmChangeObjs){
            obj.SetActive(false);
        }
        foreach(GameObject go in OFFNotEnoughCoinObjs){
            go.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Same pattern as the shortage dialog, for the payment confirmation.
    /// </summary>
    private void showConfirmMsg(){
        callUIManager.playSFXNotif();
        foreach(GameObject obj in ConfirmChangeObjs){
            obj.SetActive(true);
        }
        foreach(GameObject go in OFFNotEnoughCoinObjs){
            go.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Answer to the shortage dialog: drops the unpaid bill and puts the preview back to the saved
    /// outfit.
    /// </summary>
    public void confirmCoinIssue(){
        callUIManager.playSFXClick();
        resetInvoice();
        myTailor.InitTailorUnit();
        hideCoinIssueMsg();
    }

    /// <summary>
    /// Marks ID 0 of each category as owned on every run, so the defaults are always free. It then
    /// swaps in icons for owned items: the equipped one gets icoselect and the others get ico,
    /// while unowned buttons keep their scene sprite.
    /// </summary>
    private void updateShopStt(){
        PlayerPrefs.SetInt("PurchaseBody0", 1);
        PlayerPrefs.SetInt("PurchaseBodyAcc0", 1);
        PlayerPrefs.SetInt("PurchaseFace0", 1);
        PlayerPrefs.SetInt("PurchaseHair0", 1);
        PlayerPrefs.SetInt("PurchaseHeadAcc0", 1);

        // button status update.
        for (int bodyID = 0; bodyID < bodyStockNumber; bodyID++){
            if (PlayerPrefs.GetInt("PurchaseBody" + bodyID.ToString(), 0) > 0){
                changeBodyButton(bodyID);
            }
        }
                for (int bodyAccID = 0; bodyAccID < bodyAccStockNumber; bodyAccID++){
            if (PlayerPrefs.GetInt("PurchaseBodyAcc" + bodyAccID.ToString(), 0) > 0){
                changeBodyAccButton(bodyAccID);
            }
        }
                for (int faceID = 0; faceID < faceStockNumber; faceID++){
            if (PlayerPrefs.GetInt("PurchaseFace" + faceID.ToString(), 0) > 0){
                changeFaceButton(faceID);
            }
        }
                for (int hairID = 0; hairID < hairStockNumber; hairID++){
            if (PlayerPrefs.GetInt("PurchaseHair" + hairID.ToString(), 0) > 0){
                changeHairButton(hairID);
            }
        }
                for (int headAccID = 0; headAccID < headAccStockNumber; headAccID++){
            if (PlayerPrefs.GetInt("PurchaseHeadAcc" + headAccID.ToString(), 0) > 0){
                changeHeadAccButton(headAccID);
            }
        }
    }

    /// <summary>
    /// GameObject.Find needs an active object named ButtonBody plus the ID. The icon depends on the
    /// saved BodyID, so call this after BodyID changes. With BodyID 4, changeBodyButton(4) loads
    /// body/4/icoselect and changeBodyButton(2) loads body/2/ico.
    /// </summary>
    private void changeBodyButton(int bodyID){
        int equippedBodyID = PlayerPrefs.GetInt("BodyID", 0);
        Sprite ico;
        if (bodyID == equippedBodyID){
            ico = Resources.Load<Sprite>("body/" + bodyID.ToString() + "/icoselect");
        }else{
            ico = Resources.Load<Sprite>("body/" + bodyID.ToString() + "/ico");
        }
        GameObject.Find("ButtonBody" + bodyID).GetComponent<Image>().sprite = ico;
    }

    /// <summary>
    /// Same rule as the body button, with bodyacc paths and BodyAccID.
    /// </summary>
    private void changeBodyAccButton(int bodyAccID){
        int equippedBodyAccID = PlayerPrefs.GetInt("BodyAccID", 0);
        Sprite ico;
        if (bodyAccID == equippedBodyAccID){
            ico = Resources.Load<Sprite>("bodyacc/" + bodyAccID.ToString() + "/icoselect");
        }else{
            ico = Resources.Load<Sprite>("bodyacc/" + bodyAccID.ToString() + "/ico");
        }
        GameObject.Find("ButtonBodyAcc" + bodyAccID).GetComponent<Image>().sprite = ico;
    }

        private void changeFaceButton(int faceID){
        int equippedFaceID = PlayerPrefs.GetInt("FaceID", 0);
        Sprite ico;
        if (faceID == equippedFaceID){
            ico = Resources.Load<Sprite>("face/" + faceID.ToString() + "/icoselect");
        }else{
            ico = Resources.Load<Sprite>("face/" + faceID.ToString() + "/ico");
        }
        GameObject.Find("ButtonFace" + faceID).GetComponent<Image>().sprite = ico;
    }

        private void changeHairButton(int hairID){
        int equippedHairID = PlayerPrefs.GetInt("HairID", 0);
        Sprite ico;
        if (hairID == equippedHairID){
            ico = Resources.Load<Sprite>("hair/" + hairID.ToString() + "/icoselect");
        }else{
            ico = Resources.Load<Sprite>("hair/" + hairID.ToString() + "/ico");
        }
        GameObject.Find("ButtonHair" + hairID).GetComponent<Image>().sprite = ico;
    }

        private void changeHeadAccButton(int headAccID){
        int equippedHeadAccID = PlayerPrefs.GetInt("HeadAccID", 0);
        Sprite ico;
        if (headAccID == equippedHeadAccID){
            ico = Resources.Load<Sprite>("headacc/" + headAccID.ToString() + "/icoselect");
        }else{
            ico = Resources.Load<Sprite>("headacc/" + headAccID.ToString() + "/ico");
        }
        GameObject.Find("ButtonHeadAcc" + headAccID).GetComponent<Image>().sprite = ico;
    }
    /// <summary>
    /// An owned item adds nothing; otherwise its price replaces this category's previous amount
    /// instead of adding to it. bodyID must be 0 to 34 to index bodyPrice. For example, unowned
    /// body 3 sets 300, and then picking owned body 0 drops the body share to 0.
    /// </summary>
    public void BodySelect(int bodyID){
        selectCount++;
        if (PlayerPrefs.GetInt("PurchaseBody" + bodyID) > 0){ // the item has been purchased.
            bodyInvoice = 0;
        }else{
            bodyInvoice = bodyPrice[bodyID];
        }
        bodyNo = bodyID;
        myTailor.changePlayerBody(bodyNo);
        updateCashier();
    }

    /// <summary>
    /// Same flow for body accessories, IDs 0 to 19.
    /// </summary>
    public void BodyAccSelect(int bodyAccID){
        selectCount++;
        if (PlayerPrefs.GetInt("PurchaseBodyAcc" + bodyAccID) > 0){ // the item has been purchased.
            bodyAccInvoice = 0;
        }else{
            bodyAccInvoice = bodyAccPrice[bodyAccID];
        }
        bodyAccNo = bodyAccID;
        myTailor.changePlayerBodyAcc(bodyAccNo);
        updateCashier();
    }

    /// <summary>
    /// Same flow for faces, IDs 0 to 30.
    /// </summary>
    public void FaceSelect(int faceID){
        selectCount++;
        if (PlayerPrefs.GetInt("PurchaseFace" + faceID) > 0){ // the item has been purchased.
            faceInvoice = 0;
        }else{
            faceInvoice = facePrice[faceID];
        }
        faceNo = faceID;
        myTailor.changePlayerFace(faceNo);
        updateCashier();
    }

    /// <summary>
    /// Same flow for hair, IDs 0 to 29.
    /// </summary>
    public void HairSelect(int hairID){
        selectCount++;
        if (PlayerPrefs.GetInt("PurchaseHair" + hairID) > 0){ // the item has been purchased.
            hairInvoice = 0;
        }else{
            hairInvoice = hairPrice[hairID];
        }
        hairNo = hairID;
        myTailor.changePlayerHair(hairNo);
        updateCashier();
    }

        /// <summary>
        /// Same flow for head accessories, IDs 0 to 32.
        /// </summary>
        public void HeadAccSelect(int headAccID){
        selectCount++;
        if (PlayerPrefs.GetInt("PurchaseHeadAcc" + headAccID) > 0){ // the item has been purchased.
            headAccInvoice = 0;
        }else{
            headAccInvoice = headAccPrice[headAccID];
        }
        headAccNo = headAccID;
        myTailor.changePlayerHeadAcc(headAccNo);
        updateCashier();
    }

    private void updateCashier(){
        // For example, body 300 plus hair 150 with the other categories owned or untouched gives
        // 300 + 0 + 0 + 150 + 0 = 450.
        totalInvoice = bodyInvoice + bodyAccInvoice + faceInvoice + hairInvoice + headAccInvoice;
        payment.text = totalInvoice.ToString();
    }

    private void updatePocket(){
        // GetInt returns 0 when TotalCoin was never saved.
        pocketCoin.text = PlayerPrefs.GetInt("TotalCoin").ToString();
    }

    /// <summary>
    /// Cancelling the confirmation discards the picks and reverts the preview.
    /// </summary>
    public void NOPayClick(){
        resetInvoice();
        hideConfirmMsg();
        myTailor.InitTailorUnit();
    }

    /// <summary>
    /// Charges only when the bill does not exceed the stored coins. With 500 coins, a 500 bill
    /// leaves 0, while a 550 bill opens the shortage dialog and nothing is bought. On success all
    /// five Purchase methods run; untouched categories hold the equipped ID, so they are rewritten
    /// unchanged. The bill is reset in both cases.
    /// </summary>
    public void OKPayClick(){
        hideConfirmMsg();
        if (totalInvoice > PlayerPrefs.GetInt("TotalCoin")){
            showCoinIssueMsg();
        }else{
            callUIManager.playSFXCoin();
            // Coins are deducted before ownership and equipped IDs are written.
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - totalInvoice);
            updatePocket();
            PurchaseBody();
            PurchaseBodyAcc();
            PurchaseFace();
            PurchaseHair();
            PurchaseHeadAcc();
        }
        resetInvoice();
    }

    /// <summary>
    /// Reads the old equipped ID before overwriting it, then refreshes both buttons after the
    /// write, so the old one shows ico and the new one icoselect. When both IDs match, the button
    /// is simply redrawn as selected.
    /// </summary>
    private void PurchaseBody(){
        int equippedBodyID = PlayerPrefs.GetInt("BodyID");
        PlayerPrefs.SetInt("BodyID", bodyNo);
        changeBodyButton(equippedBodyID);
        changeBodyButton(bodyNo);
        countPurchase("PurchaseBody" + bodyNo.ToString());
        PlayerPrefs.SetInt("PurchaseBody" + bodyNo.ToString(), 1);
    }

    private void PurchaseBodyAcc(){
        int equippedBodyAccID = PlayerPrefs.GetInt("BodyAccID");
        PlayerPrefs.SetInt("BodyAccID", bodyAccNo);
        changeBodyAccButton(equippedBodyAccID);
        changeBodyAccButton(bodyAccNo);
        countPurchase("PurchaseBodyAcc" + bodyAccNo.ToString());
        PlayerPrefs.SetInt("PurchaseBodyAcc" + bodyAccNo.ToString(), 1);
    }

    private void PurchaseFace(){
        int equippedFaceID = PlayerPrefs.GetInt("FaceID");
        PlayerPrefs.SetInt("FaceID", faceNo);
        changeFaceButton(equippedFaceID);
        changeFaceButton(faceNo);
        countPurchase("PurchaseFace" + faceNo.ToString());
        PlayerPrefs.SetInt("PurchaseFace" + faceNo.ToString(), 1);
    }
    private void PurchaseHair(){
        int equippedHairID = PlayerPrefs.GetInt("HairID");
        PlayerPrefs.SetInt("HairID", hairNo);
        changeHairButton(equippedHairID);
        changeHairButton(hairNo);
        countPurchase("PurchaseHair" + hairNo.ToString());
        PlayerPrefs.SetInt("PurchaseHair" + hairNo.ToString(), 1);
    }

    private void PurchaseHeadAcc(){
        int equippedHeadAccID = PlayerPrefs.GetInt("HeadAccID");
        PlayerPrefs.SetInt("HeadAccID", headAccNo);
        changeHeadAccButton(equippedHeadAccID);
        changeHeadAccButton(headAccNo);
        countPurchase("PurchaseHeadAcc" + headAccNo.ToString());
        PlayerPrefs.SetInt("PurchaseHeadAcc" + headAccNo.ToString(), 1);
    }

    /// <summary>
    /// Adds one to PurchaseNumber when the item's ownership flag is not yet set, so only items
    /// that a payment newly owns count toward the purchase rate.
    /// </summary>
    private void countPurchase(string key){
        if (PlayerPrefs.GetInt(key) == 0){
            PlayerPrefs.SetInt("PurchaseNumber", PlayerPrefs.GetInt("PurchaseNumber") + 1);
        }
    }

    /// <summary>
    /// With no picks since the last reset it skips the dialog and calls RetryClick; otherwise it
    /// asks the player to confirm payment first.
    /// </summary>
    public void PlayClick(){
        if (selectCount > 0){
            callUIManager.playSFXNotif();
            showConfirmMsg();
        }else{
            callUIManager.RetryClick();
        }
    }
}
