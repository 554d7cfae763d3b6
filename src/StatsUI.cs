using UnityEngine;
using UnityEngine.UI;

public class StatsUI : MonoBehaviour // This class displays the updates the in-game UI displayed to the player.
{
    [SerializeField]
    private Text _hp; // Health element
    [SerializeField]
    private Text _stam; // Stamina element
    [SerializeField]
    private Text _rage; // Rage element
    [SerializeField]
    private Text _level; // Current level element
    // reference to level, as well as player's stats
    private StatScript _stats; // Reference to parent stat manager
    private LevelManager _lvl; // Reference to parent level manager

    // Update is called once per frame
    void Update()
    {
        // set _stats reference if empty
        if (_stats == null)
        {
            // Looked up by exact name each frame until found, so the scene must hold a
            // "PlayerCharacter" with a StatScript.
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }

        // set _lvl reference if empty
        if (_lvl == null)
        {
            _lvl = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }
        _level.text = _lvl._currentLevel.ToString(); // Display current level

        _hp.text = _stats._hp.ToString(); // Display current hp

        _stam.text = _stats._stamina.ToString(); // Display current stamina

        
        // Keeps only the whole-number digits: 100 keeps 3 characters, 10 to 99 keep 2, below 10
        // keep 1, e.g. 57.3 shows "57".
        if (_stats._stamina == 100) // formating for stamina
        {
            _stam.text = _stam.text.Substring(0, 3);
        }
        else if (_stats._stamina >= 10) // formating for stamina
        {
            _stam.text = _stam.text.Substring(0, 2);
        }
        else // formating for stamina
        {
            _stam.text = _stam.text.Substring(0, 1);
        }

        _rage.text = _stats._currentFury.ToString(); // Display current rage
    }
}
