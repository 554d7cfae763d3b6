using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enables the image in _imgs chosen by the level manager's reward value for this slot. Only _id 1
/// to 3 show anything.
/// </summary>
public class RewardImage : MonoBehaviour
{
    private LevelManager _levelManager;//refencing the levelmanager
    private SpriteRenderer _sprite;//refencing the sprite
    [SerializeField] private List<GameObject> _imgs;//list of the images that show up at the end of the level (rewards)
    [SerializeField] private float _id;//the id of the image
    private string _reward = "_r";//the name of the images if the number in the level manager is the same as the id
    
    void Start()
    {
        if (_sprite == null)
        {
            _sprite = GetComponent<SpriteRenderer>();
        }
        if (_levelManager == null)
        {
            _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }
        // A whole-number _id prints without decimals, so 1 builds "_r1". A fractional id matches
        // no case.
        _reward += _id.ToString();//shows what the reward variables of the level need to be
    }
    void Update()
    {
        //setting the rewards based on the id
        switch (_reward)
        {
            case "_r1":
                // The reward value must be a valid index into _imgs. Images enabled earlier stay
                // on.
                _imgs[_levelManager._r1].SetActive(true);
                break;
            case "_r2":
                _imgs[_levelManager._r2].SetActive(true);
                break;
            case "_r3":
                _imgs[_levelManager._r3].SetActive(true);
                break;
        }
    }
}
