using UnityEngine;

public class EnemyRotation : MonoBehaviour
{
    private Vector3 _rot;
    //Split into x,y,z axies for diffrent rotation, to get more unique rotation required for the graphic of the enemy  
    [SerializeField]
    private float _rotSpeed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        // Each axis gets its own random speed within ±_rotSpeed degrees per frame, so spin rate
        // depends on frame rate.
        _rot = new Vector3(Random.Range(-_rotSpeed, _rotSpeed), Random.Range(-_rotSpeed, _rotSpeed), Random.Range(-_rotSpeed, _rotSpeed));
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(_rot);
    }
}
