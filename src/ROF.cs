/*
 * Keeps this object on the player's position every frame. At Start it activates each object in _r2
 * when the player's _firePower flag is set. Both lookups go through the object named
 * PlayerCharacter.
 */
using UnityEngine;
using System.Collections.Generic;

public class ROF : MonoBehaviour
{
    [SerializeField] List<GameObject> _r1;
    [SerializeField] List<GameObject> _r2;

    StatScript _stats;

    GameObject _player;

    void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
        if (_stats._firePower)
        {
            foreach (GameObject r in _r2)
            {
                r.SetActive(true);
            }
        }
    }

    void Update()
    {
        this.gameObject.transform.position = _player.transform.position;
    }
}
