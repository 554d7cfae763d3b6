/*
 * Handles the main menu's buttons: most play a sound through SoundManager, then switch which menu
 * panel is active, load the game scene, quit, or buy a shop item. Panels are switched with
 * SetActive, and _back hides both the shop and settings panels before showing the main menu, so it
 * works from either one. The eight purchase handlers share one pattern against the "bits" balance
 * stored in PlayerPrefs: at 100 or more they play a currency sound, set their own flag key ("p2"
 * to "p9") to 1 and deduct 100.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuScript : MonoBehaviour // This class is all the shell of the main menu.
{
    [SerializeField]
    private GameObject _mainMenu; // Main Menu ui
    [SerializeField]
    private GameObject _shopMenu; // Shop Menu ui
    [SerializeField]
    private GameObject _settingsMenu; // Settings Menu ui

    public void _hover() // Used for SFX, for other ui interactions.
    {
        SoundManager.PlaySound(SoundType.Hover, 0.15f);
    }

    public void _click() // Used for SFX, for other ui interactions.
    {
        SoundManager.PlaySound(SoundType.ClickDown, 0.15f);
    }

    public void _start() // Starts the game
    {
        // The scene must be in the build settings under exactly this name; unlike the other
        // buttons, no sound is played before the load.
        SceneManager.LoadScene("SampleScene");
    }

    public void _back() // Closes other Menus, brings up main menu
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        // Both side panels are hidden whichever one was open, so calling this from the main menu
        // just leaves the main menu shown.
        _shopMenu.SetActive(false);
        _settingsMenu.SetActive(false);
        _mainMenu.SetActive(true);
    }

    public void _shop() // Opens shop menu
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        // Only the main menu is hidden; the settings panel keeps whatever state it had.
        _mainMenu.SetActive(false);
        _shopMenu.SetActive(true);
    }

    public void _exit() // Closes the Game
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        // Application.Quit is ignored in the editor, where only the sound is heard.
        Application.Quit();
    }

    // when purchasing, when enough bits, toggles the console commands and takes away enough bits to coincide with the price
    public void _p2u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        // GetFloat returns 0 for a key never set, so a new player fails this check; with 250 bits
        // two purchases succeed, leaving 50, and a third fails.
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            // The flag is not read first, so buying the same item again sets it to 1 again and
            // still deducts 100.
            PlayerPrefs.SetInt("p2", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p3u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p3", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p4u() 
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p4", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p5u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p5", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p6u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p6", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p7u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p7", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    public void _p8u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p8", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
    /// <summary>
    /// Last purchase handler; "p2" to "p9" are the only flag keys this class writes, each at the
    /// same price of 100.
    /// </summary>
    public void _p9u()
    {
        SoundManager.PlaySound(SoundType.ClickUp, 0.15f);
        if (PlayerPrefs.GetFloat("bits") >= 100f)
        {
            SoundManager.PlaySound(SoundType.Currency, 0.15f);
            PlayerPrefs.SetInt("p9", 1);
            PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") - 100f);
        }
    }
}
