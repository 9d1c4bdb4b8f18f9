/*
 * Start-menu button handlers: StartGame loads PlayScene and QuitGame exits the application.
 */
using UnityEngine;

public class StratUIController : MonoBehaviour {

    //chang scene
    public void StartGame()
    {
        Application.LoadLevel("PlayScene");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
