using UnityEngine;

/// <summary>
/// Keeps the player's isStand flag in step with contact, so a jump is allowed only while touching
/// this ground.
/// </summary>
public class GroundStand : MonoBehaviour {

    GameObject player;

	// Use this for initialization
	void Start () {
        //find "Player" gameObject        
        player = GameObject.Find("Player");
	}

    //when "Player" stand Ground can jump
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == Tag.player)
        {
            player.GetComponent<PlayTextureController>().standGrounds++;
            player.GetComponent<PlayTextureController>().isStand = true;            
        }
    }

    /// <summary>
    /// Clears the flag on leaving contact, unless another ground still holds the player.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == Tag.player)
        {
            player.GetComponent<PlayTextureController>().isStand = --player.GetComponent<PlayTextureController>().standGrounds > 0;
        }
    }
}
