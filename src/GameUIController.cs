/*
 * Drives the play-scene timer and the result display. Start pauses play with timeScale 0 behind
 * the option panel, and PlayGame resumes play and sets isRun. While isRun holds, Update adds frame
 * time; once DeadGroundController sets isDead, it stores a new MaxTime record and shows the max
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIController : MonoBehaviour {

    public Text time;
    public Image option;
    public Image max;
    public bool isRun;
    public bool isDead;

    float gameTime;

    public void PlayGame()
    {
        option.gameObject.SetActive(false);
        Time.timeScale = 1;
        isRun = true;
    }

    public void BackIndex()
    {
        Application.LoadLevel("StartScene");
    }

    public void ReStartGame()
    {
        Application.LoadLevel("PlayScene");
    }

	// Use this for initialization
	void Start () {
        isDead = false;
        option.gameObject.SetActive(true);
        max.gameObject.SetActive(false);
        Time.timeScale = 0;
	}

    void ShowTime()
    {
        gameTime += Time.deltaTime;
        time.text = gameTime.ToString("f2");
    }
	
	// Update is called once per frame
	void Update () {
	    if(isRun)
        {
            ShowTime();
        }
        if(isDead)
        {
            // Zeroing gameTime after saving means later frames, still dead, compare zero against
            // the stored record and don't save again.
            if (!PlayerPrefs.HasKey("MaxTime") || PlayerPrefs.GetFloat("MaxTime") < gameTime)
            {
                PlayerPrefs.SetFloat("MaxTime", gameTime);
                gameTime = 0;
            }
            max.gameObject.SetActive(true);
        }
	}
}
