/*
 * Keeps a burst effect centred on the player every frame and plays the large variant when the
 * player's _bigBurst flag is set. It removes the effect once its z scale is anything other than 1.
 */
using UnityEngine;

public class Burst : MonoBehaviour
{
    GameObject _player;
    bool _smallBurst = true;

    void Start()
    {
        _player = GameObject.Find("PlayerCharacter");
        if (_player.GetComponent<StatScript>()._bigBurst)
        {
            _smallBurst = false;
        }
        if (!_smallBurst)
        {
            gameObject.GetComponent<Animator>().SetTrigger("bigburst");
        }
    }

    private void Update()
    {
        this.transform.position = _player.transform.position;
        if (this.gameObject.transform.localScale.z != 1f)
        {
            Destroy(this.gameObject);
        }
    }
}
