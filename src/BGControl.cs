/*
 * Moves a background tile ahead by offsetX whenever the player enters its trigger.
 */
using UnityEngine;

public class BGControl : MonoBehaviour
{
    private Vector3 currentPosition;
    private float offsetX = 38.4f;
    // Start is called before the first frame update
    void Start()
    {
        currentPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other){
            if(other.tag == "Player"){
                // Shifts add up on the cached position: x 0 becomes 38.4, then 76.8.
                currentPosition.x += offsetX;
                this.transform.position = currentPosition;
            }
    }
}
