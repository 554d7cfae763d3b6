using UnityEngine;

public class simplerotate : MonoBehaviour
{
    [SerializeField] private float _speedX = 1f;//random speed of object
    [SerializeField] private float _speedy = 1f;//random speed of object
    [SerializeField] private float _speedz = 1f;//random speed of object
    [SerializeField] private bool _random;
    /// <summary>
    /// Rotation is in degrees per frame, so the spin speed depends on frame rate. Random mode picks
    /// a new angle within ±speed on each axis every frame.
    /// </summary>
    void Update()
    {
        if (_random == false)
        {
            transform.Rotate(_speedX, _speedy, _speedz);
        }
        else
        {
            transform.Rotate(Random.Range(-_speedX, _speedX), Random.Range(-_speedy, _speedy), Random.Range(-_speedz, _speedz));
        }
      
    }
}
