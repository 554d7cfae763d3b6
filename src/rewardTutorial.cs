using System.Collections.Generic;
using UnityEngine;

public class rewardTutorial : MonoBehaviour // This class calls the tutorial depending on what the player has done beforehand
{
    private int _currentMat; // Current material being displayed
    private float _timer = 3f; // Timer

    [SerializeField]
    private List<Material> _materials; // List of materials
    [SerializeField]
    private Tutorial _tut;  // Tutorial reference

    private void OnCollisionEnter2D(Collision2D collision) // When bullet collides...
    {
        if (collision.gameObject.tag == "Bullet")
        {
            // Raises the shared Tutorial counter, which the Tutorial object's own collider also
            // raises.
            _tut._state++; // Progress the state of the tutorial
            // Disabled so one target gives one step even if hit again.
            GetComponent<Collider2D>().enabled = false; // Deactivate this object's collider
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The index runs 3, 2, 1, 0, 3 and so on, first switching after three seconds, so
        // _materials needs at least four entries.
        if (_timer <= 0) // If the timer is 0, (This is called every three seconds); change the material displayed to cycle through the colors
        {
            if (_currentMat > 0) 
            {
                _currentMat -= 1;
            }
            else
            {
                _currentMat = 3;
            }
            GetComponent<MeshRenderer>().material = _materials[_currentMat];
            _timer = 3f;
        }
     
           
        // Scaled time, so the cycle halts while paused.
        _timer -= Time.deltaTime;
    }
}
