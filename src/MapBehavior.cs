using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start fills the lists from this object's children once. Entries already set in the Inspector
/// stay first, and children are appended after them.
/// </summary>
public class MapBehavior : MonoBehaviour // This class handles the generation and creation of the playing layout.
{
    public List<GameObject> _layouts = new List<GameObject>(); // A list of all possible layouts
    /// <summary>
    /// _boosLayout reads index 6, so at least seven entries are needed. _rollLayout uses the
    /// integer Random.Range, whose upper bound is excluded, so the last entry is never picked
    /// there.
    /// </summary>
    public List<GameObject> _hazzards = new List<GameObject>(); // A list of all possible hazzards
    private GameObject _mainLayout; // A reference to the parent object housing all layouts and hazzards
    [SerializeField]
    private GameObject _activeLay;  // The randomly selected layout to display
    [SerializeField]
    private GameObject _activeHaz;  // The randomly selected hazzard layout to display

    void Start()
    {
        // Set _mainLayout to self, if empty
        if (_mainLayout == null)
        {
            // _mainLayout is private and not serialized, so it is still null here and this
            // object's own children are always the ones scanned.
            _mainLayout = gameObject;
        }

        // Get all children from _mainLayout and add them to the appropriate list
        foreach (Transform child in _mainLayout.transform)
        {
            // Matching is case-sensitive and looks anywhere in the name. A name with both L and H
            // goes into both lists, and one with neither is skipped.
            if (child.gameObject.name.Contains("L"))
            {
                _layouts.Add(child.gameObject);
            }

            if (child.gameObject.name.Contains("H"))
            {
                _hazzards.Add(child.gameObject);
            }
        }
    }

    // Function to switch to the boss hazzard layout
    public void _boosLayout()
    {
        // Check and deactivate _activeLay, if not empty
        if (_activeLay != null)
        {
            _activeLay.SetActive(false);
        }

        // Check and deactivate _activeHaz, if not empty
        if (_activeHaz != null)
        {
            _activeHaz.SetActive(false);
        }

        // Assign the boss hazzard layout to _activeHaz
        _activeHaz = _hazzards[6];

        // Activate _activeHaz
        _activeHaz.SetActive(true);
    }

    // Function to rotate between a list of layouts
    public void _rollLayout()
    {
        // Check and deactivate _activeLay, if not empty
        if (_activeLay != null)
        {
            _activeLay.SetActive(false);
        }

        // Assign a random layout from _layouts to _activeLay
        _activeLay = _layouts[Random.Range(0, _layouts.Count)];

        // Activate _activeLay
        _activeLay.SetActive(true);


        // Check and deactivate _activeHaz, if not empty
        if (_activeHaz != null)
        {
            _activeHaz.SetActive(false);
        }

        // Assign a random hazzard layout from _hazzards to _activeHaz
        _activeHaz = _hazzards[Random.Range(0, _hazzards.Count - 1)];
        
        // Activate _activeHaz
        _activeHaz.SetActive(true);
    }
}
