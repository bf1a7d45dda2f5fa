/*
 * Each time the player enters this trigger, it spawns a random obstacle prefab ahead and then
 * moves the trigger 38.4 units on for the next spawn. More prefab choices unlock with distance.
 */
using UnityEngine;

public class ObjControl : MonoBehaviour {
    public GameObject[] prefab;
    int prefab_num;
    int prefabRange;
    Vector3 currentPos;
    Vector3 objectPos;
    Quaternion objectRot;
    public ScoreNoteControl scoreInf;

    float offsetX = 38.4f; // 12.8x3
    float offsetObj = 19.2f;

    // Use this for initialization
    void Start () {
        currentPos = transform.position;
        objectPos = currentPos;
        objectRot = transform.rotation;

        prefabRange = 7;
    }
	
	// Update is called once per frame
	void Update () {
	    // Past index 5 (a score of 600 or more), indices 7 and 8 join the pool, so prefab must
	    // hold at least 9 entries. The range never shrinks back for this instance.
	    if (scoreInf.IncreaseScore() > 5)
        {
            prefabRange = 9;
        }
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            objectPos.x = currentPos.x + offsetObj;
            prefab_num = Random.Range(0, prefabRange);

            Instantiate(prefab[prefab_num], objectPos, objectRot);

            currentPos.x += offsetX;
            transform.position = currentPos;
        }
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
