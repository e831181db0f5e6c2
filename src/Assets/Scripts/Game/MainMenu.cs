/*
 * Loads gameScene asynchronously, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadSceneAsync("gameScene");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
