using UnityEngine;


/// <summary>
/// Kills the run when the player touches this ground. The player and UI objects are looked up by
/// name once in Start, so both must exist in the scene with exactly these names.
/// </summary>
public class DeadGroundController : MonoBehaviour {

    GameObject player;
    GameObject gameUIController;
	// Use this for initialization
	void Start () {
        //find player && gameUIController
        player = GameObject.Find("Player");
        gameUIController = GameObject.Find("GameUIController");
	}
	
	/// <summary>
	/// Sets two flags: the player switches to the dead animation, and the UI stops the timer and
	/// saves and shows the best time.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision)
    {
        //if "player"' isCollide OtherGround
        if (collision.gameObject.tag == Tag.player)
        {
            //player isn't run
            player.GetComponent<PlayTextureController>().isDead = true;
            //gameUI isn't run
            gameUIController.GetComponent<GameUIController>().isRun = false;
            //gameUI unlocked show Result
            gameUIController.GetComponent<GameUIController>().isDead = true;
        }
    }
}
