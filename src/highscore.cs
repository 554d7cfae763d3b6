/*
 * Times the run and, once LevelManager reports a win or loss, freezes the game, shows the end
 * screen with the level reached and the time survived, and inserts that result into a five-slot
 * high-score table in PlayerPrefs. Update adds scaled frame time to minutes and seconds and polls
 * the manager's _win and _loss flags every frame. The end handlers copy the result into the
 * _levelCheck, _minutesCheck and _secondsCheck candidate fields and, guarded by _calced, start
 * _checkHighscore1 once. Each slot step compares the candidate with slot N, swaps when the
 * candidate ranks higher so that the displaced entry becomes the new candidate, then passes it on
 * to the next slot or writes it into the first empty one. Rank is higher level first, then fewer
 * minutes, then fewer seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class highscore : MonoBehaviour // In this class the player's level and time survived is displayed. It also calculates actively the player's fastest time from the persistent variables in PlayerPrefs. The moment a new high score is made it reshuffles the list of 5.
{
    private LevelManager _lvl; // Reference to parent level manager

    [SerializeField]
    private GameObject _win; // Winning UI reference
    [SerializeField]
    private GameObject _lose; // Losing UI reference

    
    [SerializeField]
    private GameObject _endStats; // When end states are called, and the _lose or _win object is toggled, this Ui is bought back up.


    [SerializeField]
    private GameObject _lvlText; // text display for player's level
    [SerializeField]
    private GameObject _timeText;   // text display for player's time

    private float _minutes; // minutes of survival time
    private float _seconds; // seconds of survival time

    /// <summary>
    /// Set after the first end frame and never cleared here, so this component updates the table
    /// only once even though the end handlers keep running.
    /// </summary>
    private bool _calced; // is time calculation finished?
    private float _minutesCheck; // Current Highscore, minutes
    private float _secondsCheck; // Current Highscore, seconds
    private float _levelCheck; // Level of current highscore

    /// <summary>
    /// Carry the entry displaced from a slot while the candidate is written there; those values
    /// then become the candidate for the next slot.
    /// </summary>
    private float _storedMinutes; // Stores previous minutes
    private float _storedSeconds; // Stores previous seconds
    private float _storedLevel; // Stores previous level

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find matches by name among active objects; if none is named "LevelManager" it
        // returns null and GetComponent throws, and Update also relies on _lvl being set.
        _lvl = GameObject.Find("LevelManager").GetComponent<LevelManager>(); // Set reference
    }

    // Update is called once per frame
    void Update()
    {
        // deltaTime is scaled, so while timeScale is 0, after an end handler or during a pause,
        // nothing is added and the shown time stays fixed.
        _seconds += Time.deltaTime;

        // The overshoot is dropped, not carried: 59.99 plus a 0.02 frame gives 60.01, which
        // becomes 1 minute and 0 seconds.
        if (_seconds >= 60) { _minutes++; _seconds = 0; } // Add time survived

        // Polled every frame; once a flag is set, its handler runs again on each later frame,
        // redrawing the same frozen values.
        if (_lvl._win) // Checks for win and loss
        {
            _calcWin();
        }
                                                          
        // Not an else: if both flags are set in one frame, both screens are shown and only the
        // first handler reaches the table.
        if (_lvl._loss)
        {
            _calcLoss();
        }
    }

    private void _calcLoss() // If loss, display lose ui and set displayed values to current (This is the start of highscore)
    {
        Time.timeScale = 0;
        _lvlText.GetComponent<Text>().text = _lvl._currentLevel.ToString();
        // Seconds are shown unrounded, e.g. 2 minutes and 13.5 seconds reads "2 : 13.5".
        _timeText.GetComponent<Text>().text = _minutes.ToString() + " : " + _seconds.ToString();
        _endStats.SetActive(true);
        _lose.SetActive(true);

        _levelCheck = _lvl._currentLevel;
        _secondsCheck = _seconds;
        _minutesCheck = _minutes;
        if (_calced == false)
        {
            _checkHighscore1();
        }   
        _calced = true;
    }

    private void _calcWin() // If win, display win ui and set displayed values to current (This is the start of highscore)
    {
        Time.timeScale = 0;
        _lvlText.GetComponent<Text>().text = _lvl._currentLevel.ToString();
        _timeText.GetComponent<Text>().text = _minutes.ToString() + " : " + _seconds.ToString();
        _endStats.SetActive(true);
        _win.SetActive(true);
        _levelCheck = _lvl._currentLevel;
        _secondsCheck = _seconds;
        _minutesCheck = _minutes;
        // Written on every frame while the win flag stays set, not only the first.
        PlayerPrefs.SetInt("p10",1); // If won, toggle perm console command to unlock shop item
        
        if (_calced == false) 
        {
            _checkHighscore1();
        }
        _calced = true;
    }

    // For every comparison, if the new highscore does not have a previous value or is higher is bumps the others down the list.
    private void _checkHighscore1()
    {
        
        // GetInt returns 0 for a key never set, so on first use the result fills slot 1 and
        // returns without touching any later slot.
        if (PlayerPrefs.GetInt("h1") == 0)
        {
            Debug.Log("Default");
            PlayerPrefs.SetFloat("hl1", _levelCheck);
            PlayerPrefs.SetFloat("hm1", _minutesCheck);
            PlayerPrefs.SetFloat("hs1", _secondsCheck);
            PlayerPrefs.SetInt("h1", 1);
            return;
        }
        // Higher level wins the slot: the old entry is saved in the _stored fields, the candidate
        // is written, and the old entry becomes the candidate for slot 2. E.g. slot 1 at level 3,
        // candidate level 5: slot 1 becomes 5 and the level 3 entry moves on.
        if (PlayerPrefs.GetFloat("hl1") < _levelCheck)
        {
            Debug.Log("c1");
            _storedLevel = PlayerPrefs.GetFloat("hl1");
            _storedSeconds = PlayerPrefs.GetFloat("hs1");
            _storedMinutes = PlayerPrefs.GetFloat("hm1");


            PlayerPrefs.SetFloat("hl1", _levelCheck);
            PlayerPrefs.SetFloat("hm1", _minutesCheck);
            PlayerPrefs.SetFloat("hs1", _secondsCheck);

            _levelCheck = _storedLevel;
            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        // && binds tighter than ||, so this reads: same level AND (more minutes stored OR equal
        // minutes with more seconds stored). Only the times swap because the levels match. After
        // the swap above this cannot also fire, as the carried level is lower. An exact tie swaps
        // nothing, so the equal entry continues and lands below.
        if (PlayerPrefs.GetFloat("hl1") == _levelCheck && (PlayerPrefs.GetFloat("hm1") > _minutesCheck || PlayerPrefs.GetFloat("hm1") == _minutesCheck && PlayerPrefs.GetFloat("hs1") > _secondsCheck))
        {
            _storedSeconds = PlayerPrefs.GetFloat("hs1");
            _storedMinutes = PlayerPrefs.GetFloat("hm1");

            PlayerPrefs.SetFloat("hm1", _minutesCheck);
            PlayerPrefs.SetFloat("hs1", _secondsCheck);

            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }


        // h2 set to 1 marks slot 2 as filled; otherwise the current candidate, whether the new
        // result or an entry pushed down, is written into slot 2.
        if (PlayerPrefs.GetInt("h2") == 1)
        {
            _checkHighscore2();
        }
        else
        {
            Debug.Log("d2");
            PlayerPrefs.SetFloat("hl2", _levelCheck);
            PlayerPrefs.SetFloat("hm2", _minutesCheck);
            PlayerPrefs.SetFloat("hs2", _secondsCheck);
            PlayerPrefs.SetInt("h2", 1);

            _storedLevel = 0;
            _storedSeconds = 0;
            _storedMinutes = 0;
        }
    }

    /// <summary>
    /// Same steps as slot 1 but with no empty check for this slot, since it runs only when h2 is
    /// already 1.
    /// </summary>
    private void _checkHighscore2()
    {
        Debug.Log("c2");
        // E.g. slots holding levels 5 and 3 with a new level 4 result: slot 1 does not change,
        // here slot 2 becomes 4 and the level 3 entry is carried on, filling slot 3 if h3 is
        // unset, giving 5, 4, 3.
        if (PlayerPrefs.GetFloat("hl2") < _levelCheck)
        {
            _storedLevel = PlayerPrefs.GetFloat("hl2");
            _storedSeconds = PlayerPrefs.GetFloat("hs2");
            _storedMinutes = PlayerPrefs.GetFloat("hm2");


            PlayerPrefs.SetFloat("hl2", _levelCheck);
            PlayerPrefs.SetFloat("hm2", _minutesCheck);
            PlayerPrefs.SetFloat("hs2", _secondsCheck);

            _levelCheck = _storedLevel;
            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        if (PlayerPrefs.GetFloat("hl2") == _levelCheck && (PlayerPrefs.GetFloat("hm2") > _minutesCheck || PlayerPrefs.GetFloat("hm2") == _minutesCheck && PlayerPrefs.GetFloat("hs2") > _secondsCheck))
        {
            _storedSeconds = PlayerPrefs.GetFloat("hs2");
            _storedMinutes = PlayerPrefs.GetFloat("hm2");

            PlayerPrefs.SetFloat("hm2", _minutesCheck);
            PlayerPrefs.SetFloat("hs2", _secondsCheck);

            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }


        if (PlayerPrefs.GetInt("h3") == 1)
        {
            _checkHighscore3();
        }
        else
        {

            PlayerPrefs.SetFloat("hl3", _levelCheck);
            PlayerPrefs.SetFloat("hm3", _minutesCheck);
            PlayerPrefs.SetFloat("hs3", _secondsCheck);
            PlayerPrefs.SetInt("h3", 1);
            _storedLevel = 0;
            _storedSeconds = 0;
            _storedMinutes = 0;
        }
    }

    private void _checkHighscore3()
    {
        if (PlayerPrefs.GetFloat("hl3") < _levelCheck)
        {
            _storedLevel = PlayerPrefs.GetFloat("hl3");
            _storedSeconds = PlayerPrefs.GetFloat("hs3");
            _storedMinutes = PlayerPrefs.GetFloat("hm3");


            PlayerPrefs.SetFloat("hl3", _levelCheck);
            PlayerPrefs.SetFloat("hm3", _minutesCheck);
            PlayerPrefs.SetFloat("hs3", _secondsCheck);

            _levelCheck = _storedLevel;
            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        if (PlayerPrefs.GetFloat("hl3") == _levelCheck && (PlayerPrefs.GetFloat("hm3") > _minutesCheck || PlayerPrefs.GetFloat("hm3") == _minutesCheck && PlayerPrefs.GetFloat("hs3") > _secondsCheck))
        {
            _storedSeconds = PlayerPrefs.GetFloat("hs3");
            _storedMinutes = PlayerPrefs.GetFloat("hm3");

            PlayerPrefs.SetFloat("hm3", _minutesCheck);
            PlayerPrefs.SetFloat("hs3", _secondsCheck);

            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }


        if (PlayerPrefs.GetInt("h4") == 1)
        {
            _checkHighscore4();
        }
        else
        {

            PlayerPrefs.SetFloat("hl4", _levelCheck);
            PlayerPrefs.SetFloat("hm4", _minutesCheck);
            PlayerPrefs.SetFloat("hs4", _secondsCheck);
            PlayerPrefs.SetInt("h4", 1);
            _storedLevel = 0;
            _storedSeconds = 0;
            _storedMinutes = 0;
        }
    }

    private void _checkHighscore4()
    {
        if (PlayerPrefs.GetFloat("hl4") < _levelCheck)
        {
            _storedLevel = PlayerPrefs.GetFloat("hl4");
            _storedSeconds = PlayerPrefs.GetFloat("hs4");
            _storedMinutes = PlayerPrefs.GetFloat("hm4");


            PlayerPrefs.SetFloat("hl4", _levelCheck);
            PlayerPrefs.SetFloat("hm4", _minutesCheck);
            PlayerPrefs.SetFloat("hs4", _secondsCheck);

            _levelCheck = _storedLevel;
            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        if (PlayerPrefs.GetFloat("hl4") == _levelCheck && (PlayerPrefs.GetFloat("hm4") > _minutesCheck || PlayerPrefs.GetFloat("hm4") == _minutesCheck && PlayerPrefs.GetFloat("hs4") > _secondsCheck))
        {
            _storedSeconds = PlayerPrefs.GetFloat("hs4");
            _storedMinutes = PlayerPrefs.GetFloat("hm4");

            PlayerPrefs.SetFloat("hm4", _minutesCheck);
            PlayerPrefs.SetFloat("hs4", _secondsCheck);

            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        if (PlayerPrefs.GetInt("h5") == 1)
        {
            _checkHighscore5();
        }
        else
        {

            PlayerPrefs.SetFloat("hl5", _levelCheck);
            PlayerPrefs.SetFloat("hm5", _minutesCheck);
            PlayerPrefs.SetFloat("hs5", _secondsCheck);
            PlayerPrefs.SetInt("h5", 1);
            _storedLevel = 0;
            _storedSeconds = 0;
            _storedMinutes = 0;
        }
    }

    /// <summary>
    /// Last slot and no further step: an entry displaced here stays only in the candidate fields
    /// and is never written, so it drops out of the table.
    /// </summary>
    private void _checkHighscore5()
    {
        if (PlayerPrefs.GetFloat("hl5") < _levelCheck)
        {
            _storedLevel = PlayerPrefs.GetFloat("hl5");
            _storedSeconds = PlayerPrefs.GetFloat("hs5");
            _storedMinutes = PlayerPrefs.GetFloat("hm5");


            PlayerPrefs.SetFloat("hl5", _levelCheck);
            PlayerPrefs.SetFloat("hm5", _minutesCheck);
            PlayerPrefs.SetFloat("hs5", _secondsCheck);

            _levelCheck = _storedLevel;
            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }

        // A candidate that still ranks below slot 5 after this comparison is not stored anywhere.
        if (PlayerPrefs.GetFloat("hl5") == _levelCheck && (PlayerPrefs.GetFloat("hm5") > _minutesCheck || PlayerPrefs.GetFloat("hm5") == _minutesCheck && PlayerPrefs.GetFloat("hs5") > _secondsCheck))
        {
            _storedSeconds = PlayerPrefs.GetFloat("hs5");
            _storedMinutes = PlayerPrefs.GetFloat("hm5");

            PlayerPrefs.SetFloat("hm5", _minutesCheck);
            PlayerPrefs.SetFloat("hs5", _secondsCheck);

            _secondsCheck = _storedSeconds;
            _minutesCheck = _storedMinutes;
        }
    }


    
}
