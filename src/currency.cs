using UnityEngine;
using UnityEngine.UI;

public class currency : MonoBehaviour // This class displays the amount of bits the player has during a level. Changing player preferences does not save, but is utilized by the shop items.
{
    private Text _text; // Reference to the text component/ UI 

    // Update is called once per frame
    void Update()
    {
        // Set _text, if empty
        if (_text == null)  
        {
            // Cached on the first frame, so this object must carry a Text component.
            _text = gameObject.GetComponent<Text>();
        }
        // Read every frame, so purchases show at once. GetFloat gives 0 for a key never set.
        _text.text = PlayerPrefs.GetFloat("bits").ToString(); // Changes the text display to the amount of bits, changes at the end of the level when they are spent and added to the persistent variable.
    }
}
