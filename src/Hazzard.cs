using UnityEngine;

public class Hazzard : MonoBehaviour
{
    //refrencing the SpriteRenderer and the Collider2d
    private SpriteRenderer _img;
    private Collider2D _col;

    void Start()
    {
        _img = GetComponent<SpriteRenderer>();
        _col = GetComponent<Collider2D>();
    }

    
    /// <summary>
    /// Spikes hide while no "Enemy"-tagged object exists and return when one appears. The tag
    /// search runs every frame.
    /// </summary>
    void Update()
    {
        //when there are no enemies left in the scene , spikes disappear
        if (GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
        {
            _col.enabled = false;
            _img.enabled = false;
        }
        else
        {
            if (_col.enabled == false)
            {
                _col.enabled = true;
                _img.enabled = true;
            }
            
        }

    }
}
