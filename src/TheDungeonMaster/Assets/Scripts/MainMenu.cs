/*
 * Menu button handlers that load the MainLevel scene or quit the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    public void OnStartGameClicked()
    {
        Application.LoadLevel("MainLevel");
    }

    public void OnQuitGameClicked()
    {
        Application.Quit();
    }
}
