/*
 * Lets menu buttons step through the skins the player has unlocked, and saves the choice. Each
 * frame, Update extends the unlocked list from PlayerPrefs flags p2 to p10 and shows the selected
 * material on a mesh. It also stores that material's index in _allSkins under the skin key, which
 * skinchange reads to pick its own material.
 */
using System.Collections.Generic;
using UnityEngine;

public class skinselection : MonoBehaviour
{
    /// <summary>
    /// Indexes _unlockedSkins, not _allSkins; Update converts it to an _allSkins index before
    /// saving.
    /// </summary>
    [SerializeField] private int _selectedSkin;
    [SerializeField] private MeshRenderer _currentMaterial;
    /// <summary>
    /// Flag pN unlocks _allSkins[N-1]; index 0 is the default and is always added.
    /// </summary>
    [SerializeField] private List<Material> _allSkins;//skins in the game
    /// <summary>
    /// Only grows. Skins unlocked in a later frame are appended, so its order can differ from
    /// _allSkins.
    /// </summary>
    [SerializeField] private List<Material> _unlockedSkins;//skins the player currently has

    #region -UI Button Methods-
    //right and left
    public void _skinsl()
    {
        SoundManager.PlaySound(SoundType.SkinChange, 0.15f);
        // Wraps: from 0 it jumps to the last unlocked skin, e.g. 2 when three are unlocked.
        if (_selectedSkin - 1 >= 0)
        {
            _selectedSkin--;
        }
        else
        {
            _selectedSkin = _unlockedSkins.Count - 1;
        }
       
    }


    public void _skinsr()
    {
        SoundManager.PlaySound(SoundType.SkinChange, 0.15f);
        // Wraps the other way: from the last index back to 0.
        if (_selectedSkin + 1 <= _unlockedSkins.Count - 1)
        {
            _selectedSkin++;
        }
        else
        {
            _selectedSkin = 0;
        }
       
    }
    #endregion
    void Update()
    {
        //when the player has the corresponding index in the player prefs (p1-p9), unlock skins
        if (!_unlockedSkins.Contains(_allSkins[0]))//default skin
        {
            // The default goes in first, so the list is never empty when it is indexed below.
            _unlockedSkins.Add(_allSkins[0]);
        }

        if (PlayerPrefs.GetInt("p2") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[1]))
            {
                _unlockedSkins.Add(_allSkins[1]);
            }
        }
        if (PlayerPrefs.GetInt("p3") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[2]))
            {
                _unlockedSkins.Add(_allSkins[2]);
            }
        }
        if (PlayerPrefs.GetInt("p4") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[3]))
            {
                _unlockedSkins.Add(_allSkins[3]);
            }
        }
        if (PlayerPrefs.GetInt("p5") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[4]))
            {
                _unlockedSkins.Add(_allSkins[4]);
            }
        }
        if (PlayerPrefs.GetInt("p6") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[5]))
            {
                _unlockedSkins.Add(_allSkins[5]);
            }
        }
        if (PlayerPrefs.GetInt("p7") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[6]))
            {
                _unlockedSkins.Add(_allSkins[6]);
            }
        }
        if (PlayerPrefs.GetInt("p8") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[7]))
            {
                _unlockedSkins.Add(_allSkins[7]);
            }
        }
        if (PlayerPrefs.GetInt("p9") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[8]))
            {
                _unlockedSkins.Add(_allSkins[8]);
            }
        }
        if (PlayerPrefs.GetInt("p10") == 1)
        {
            if (!_unlockedSkins.Contains(_allSkins[9]))
            {
                _unlockedSkins.Add(_allSkins[9]);
            }
        }
        _currentMaterial.material = _unlockedSkins[_selectedSkin];//material of the siege is the current skin

        // Maps the chosen material back to its place in the full list; e.g. the skin unlocked by
        // p5 saves 4.
        int index = _allSkins.IndexOf(_unlockedSkins[_selectedSkin]);//gets the index of the skin
        PlayerPrefs.SetInt("skin", index);//setting the skin

    }
}
