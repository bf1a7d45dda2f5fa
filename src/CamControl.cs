/*
 * Holds the camera 4 units ahead of the player on x, at fixed height 6 and depth -10.
 */
using UnityEngine;

public class CamControl : MonoBehaviour
{
    public GameObject player;
    private float offset = 4f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's null check turns false once the player is destroyed, which stops the camera.
        if(player){
            this.transform.position = new Vector3(player.transform.position.x + offset, 6f, -10f);
        }
    }
}
