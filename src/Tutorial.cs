using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour // This class handles the changing of the Tutorial canvi accross the game, when certain cube are hit etc.
{
    // State is referenced, UI changes them, this class handles the ui seprately
    public int _state; // Current step of the tutorial
    [SerializeField]
    private GameObject _t1; // Tutorial UI for step 1
    [SerializeField]
    private GameObject _t2; // Tutorial UI for step 2
    [SerializeField]
    private GameObject _t3; // Tutorial UI for step 3
    [SerializeField]
    private MeshRenderer _enemy; // Renderer for Enemy

    private void OnCollisionEnter2D(Collision2D collision) // When bullet collides...
    {
        if (collision.gameObject.tag == "Bullet")
        {
            _state++; // Progress the state of the tutorial
            // One step per object, since the collider is off afterwards.
            GetComponent<Collider2D>().enabled = false; // Deactivate this object's collider
        }
    }

    private void Update()
    {
        // Unity compares a destroyed renderer equal to null, so this fires once the enemy is gone.
        // Destroy takes effect at the end of the frame.
        if (_enemy == null) // If the enemy has been defeated, clean up this object
        {
            Destroy(gameObject);
            return;
        }
        // State 0 leaves the scene's setup. 1 shows step 2, 2 shows step 3 and reveals the enemy,
        // 3 hides every prompt, and higher values change nothing. rewardTutorial also raises
        // _state.
        switch (_state)
        {
            case (1): // Tutorial
                _t1.SetActive(false);
                _t2.SetActive(true);
                _t3.SetActive(false);
                break;
            case (2): // Toggle the ui
                _t1.SetActive(false);
                _t2.SetActive(false);
                _t3.SetActive(true);
                _enemy.enabled = true;
                break;
            case (3):
                _t1.SetActive(false);
                _t2.SetActive(false);
                _t3.SetActive(false);
                break;

            default:
                break;
        }
    }
}
