/*
 * Keeps the shadow under the player's x position at a fixed height of 2 and z of 0, and stops
 * moving once player is gone.
 */
using UnityEngine;

public class ShadowControl : MonoBehaviour {

    public GameObject player;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (player != null)
        {
            transform.position = new Vector3(player.transform.position.x, 2f, 0);
        }
    }
}
