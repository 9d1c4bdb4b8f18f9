using UnityEngine;

//"PlayTextureController" mainly is control "Player" texture switch
public class PlayTextureController : MonoBehaviour {

    //run animation
    public Texture2D[] playerRun;

    //dead animation
    public Texture2D[] playerDead;

    public bool isRun;

    public bool isDead;

    public bool isStand;

    //grounds the player touches now
    public int standGrounds;

    bool isDisapper;

    Sprite sprite;

    int textureTime;

    // Use this for initialization
    void Start()
    {
        //initial texuture
        sprite = Sprite.Create(playerRun[0], new Rect(0, 0, playerRun[0].width, playerRun[0].height),
            new Vector2(0.5f, 0.5f));

        // Start creates the first run frame; playerRun must have at least one texture or this
        // throws.
        GetComponent<SpriteRenderer>().sprite = sprite;

        //set "Player" gravity 0, can't dropping before
        GetComponent<Rigidbody2D>().gravityScale = 0;

        isRun = true;
    }

    //player run animation
    void ShowPlayerRun()
    {
        // textureTime goes up once per frame in the array, so a frame changes every 26 increments.
        // With 4 textures that is about every 6.5 Update calls, and the chosen index depends on
        // where the count wraps.
        for (int i = 0; i < playerRun.Length; i++)
        {
            textureTime++;

            if (textureTime > 25)
            {
                //release the last "Sprite"
                Destroy(sprite);
                //create "Sprite"
                sprite = Sprite.Create(playerRun[i], new Rect(0, 0, playerRun[i].width, playerRun[i].height),
                   new Vector2(0.5f, 0.5f));
                //switch texture
                GetComponent<SpriteRenderer>().sprite = sprite;

                textureTime = 0;
            }
        }
    }

    //player dead animation
    void ShowPlayerDead()
    {     
        if (!isDisapper)
        {          
            for (int i = 0; i < playerDead.Length; i++)
            {
                textureTime++;

                if (textureTime > 25)
                {
                    //release the last "Sprite"
                    Destroy(sprite);
                    //create "Sprite"
                    sprite = Sprite.Create(playerDead[i], new Rect(0, 0, playerDead[i].width, playerDead[i].height),
                        new Vector2(0.5f, 0.5f));
                    //switch texture
                    GetComponent<SpriteRenderer>().sprite = sprite;

                    textureTime = 0;

                    // After a switch on index 2 the dead animation stops for good, so playerDead
                    // needs at least 3 textures for it to end.
                    if (i == 2)
                    {
                        isDisapper = true;
                    }
                }
            }
        }
    }

    void Update()
    {
        //collide ground can jump
        if (Input.GetMouseButtonDown(0) && isStand)
        {
            // A tap while standing adds an upward impulse of 500 along y, scaled by the body's
            // mass.
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 500);
        }
        //if game start
        if (isRun && !isDead)
        {
            //let "Player" have gravity
            GetComponent<Rigidbody2D>().gravityScale = 3;

            //running animation
            ShowPlayerRun();
        }

        if(isDead)
        {
            //dead animation
            ShowPlayerDead();
        }
    }
}
