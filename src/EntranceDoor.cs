/*
 * Closes the entrance with the _close trigger the first time the player leaves its trigger area,
 * and _open keeps it from firing again.
 */
using UnityEngine;

public class EntranceDoor : MonoBehaviour
{
    Animator _anim;
    bool _open = true;
    // Start is called before the first frame update
    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.name == "PlayerCharacter" && _open)
        {
            _anim.SetTrigger("_close");
            _open = false;
        }
    }
}
