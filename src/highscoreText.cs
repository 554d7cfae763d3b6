using UnityEngine;
using UnityEngine.UI;

public class highscoreText : MonoBehaviour // This class calculates and displays the highscores using persistent variables from PlayerPrefs. 
{
    [SerializeField]
    private int _textID; // Distinction between which highscore is being displayed
    // there is little rhyme or reason for 3 of the numbers in the list. because PlayerPrefs has an issue with properly saving them; it sets them ot 1

    private Text _text; // Display text element
    // Start is called before the first frame update
    void Start()
    {
        _text = GetComponent<Text>();


        // Read once in Start, so the text shows the table as it was when this object was created.
        switch (_textID)
        {
            case (1):
                // A slot whose h flag is not 1 keeps the scene's placeholder text.
                if (PlayerPrefs.GetInt("h1") == 1)
                {
                    // Seconds are shown whole, e.g. level 4 at 2 min 13.53821 s reads
                    // "lvl 4 time 2:13".
                    _text.text = "lvl " + PlayerPrefs.GetFloat("hl1").ToString() + " time " + PlayerPrefs.GetFloat("hm1").ToString() + ":" + Mathf.Floor(PlayerPrefs.GetFloat("hs1")).ToString();
                }
                break;
            case (2):
                if (PlayerPrefs.GetInt("h2") == 1)
                {
                    _text.text = "lvl " + PlayerPrefs.GetFloat("hl2").ToString() + " time " + PlayerPrefs.GetFloat("hm2").ToString() + ":" + Mathf.Floor(PlayerPrefs.GetFloat("hs2")).ToString();
                }
                break;
            case (3):
                if (PlayerPrefs.GetInt("h3") == 1)
                {
                    _text.text = "lvl " + PlayerPrefs.GetFloat("hl3").ToString() + " time " + PlayerPrefs.GetFloat("hm3").ToString() + ":" + Mathf.Floor(PlayerPrefs.GetFloat("hs3")).ToString();
                }
                break;
            case (4):
                if (PlayerPrefs.GetInt("h4") == 1)
                {
                    _text.text = "lvl " + PlayerPrefs.GetFloat("hl4").ToString() + " time " + PlayerPrefs.GetFloat("hm4").ToString() + ":" + Mathf.Floor(PlayerPrefs.GetFloat("hs4")).ToString();
                }
                break;
            case (5):
                if (PlayerPrefs.GetInt("h5") == 1)
                {
                    _text.text = "lvl " + PlayerPrefs.GetFloat("hl5").ToString() + " time " + PlayerPrefs.GetFloat("hm5").ToString() + ":" + Mathf.Floor(PlayerPrefs.GetFloat("hs5")).ToString();
                }
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
