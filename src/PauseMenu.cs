using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour // This class manages the pausing and unpausing, as well as exiting the game of the player. There is an additional if statement that accounts for timescale actually applying to update() in some cases. The pausing UI is the same as the main menu, but when starting the game; the various canvases are disabled until called upon.
{
    [SerializeField]
    private GameObject _pauseUI; // Pause ui game element
    [SerializeField]
    private GameObject _stats;  // In game stats ui game element
    /// <summary>
    /// Static, so it keeps its value across scene loads; _exit clears it so the next game does not
    /// start paused.
    /// </summary>
    public static bool _paused; // is the game paused?

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    { 
        if (Input.GetKeyDown(KeyCode.Escape)) // if player presses 'escape'...
        {
            // This click plus the sound in _pause or _resume gives two sounds per Escape press.
            SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
            if (_paused) // if paused, resume game
            {
                _resume();
            }
            else // else, press pause
            {
                _pause();
            }
        }
    }

    public void _hover() // Used for SFX, for other ui interactions.
    {
        SoundManager.PlaySound(SoundType.Hover, 0.15f);
    }

    public void _exit() // Exit game (Load main menu)
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        _pauseUI.SetActive(false);
        _stats.SetActive(true);
        // timeScale carries over between scenes, so it is reset before the menu loads.
        Time.timeScale = 1;
        _paused = false;
        SceneManager.LoadScene("Main Menu");
    }

    public void _pause() // if paused, check that game is paused, enable pause ui and stop time
    {
        SoundManager.PlaySound(SoundType.ClickDown, 0.15f);
        // Pausing also needs timeScale at exactly 1, so Escape does nothing once another script
        // has stopped time, such as the end screen in highscore.
        if ((Time.timeScale == 1) && (_paused == false))
        {
            _pauseUI.SetActive(true);
            _stats.SetActive(false);
            Time.timeScale = 0;
            _paused = true;
        }
    }

    public void _resume() // When resumed; if game is paused and player is in pause, disable pause ui and continue time.
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        // Only time stopped by this script is restarted.
        if ((Time.timeScale == 0) && (_paused))
        {
            _pauseUI.SetActive(false);
            _stats.SetActive(true);
            Time.timeScale = 1;
            _paused = false;
        }
    }
} 
