/*
 * Trails 50 units behind the player at y 0 and destroys each Object-tagged collider it touches.
 */
using UnityEngine;

public class DestroyerControl : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Stops moving once the player is destroyed.
        if (player){
            this.transform.position = new Vector3(player.transform.position.x - 50f, 0f, 0f);
        }
    }

    void OnTriggerEnter2D (Collider2D other) {
        if(other.tag == "Object"){
            Destroy(other.gameObject);
        }
    }
}
