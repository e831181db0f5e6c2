using UnityEngine;

public class PauseMenuToggler : MonoBehaviour
{
    public GameObject pauseMenu;
    private PlayerControls controls;

    private bool isPaused;

    public void Awake()
    {
        // A separate controls instance from InputManager's, enabled and disabled with this
        // component.
        controls = new PlayerControls();
    }

    void Start()
    {
        // Ensure the pause menu is hidden initially
        isPaused = false;
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        // Check for pause toggle press
        if (controls.Gameplay.PauseToggler.WasPressedThisFrame())
        {
            TogglePauseMenu();
        }
    }

    void OnEnable()
    {
        controls.Enable();
    }

    void OnDisable()
    {
        controls.Disable();
    }


    public void TogglePauseMenu()
    {
        // timeScale 0 stops FixedUpdate and scaled time, but Update still runs, so the toggle key
        // keeps working while paused.
        isPaused = !isPaused; // Toggle isPaused state

        // Show or hide the pause menu
        pauseMenu.SetActive(isPaused);

        // Pause or unpause the game
        Time.timeScale = isPaused ? 0 : 1;

        // Pause or unpause the audio
        AudioListener.pause = isPaused;
    }

   public void QuitGame(){
        Application.Quit();
    }
}
