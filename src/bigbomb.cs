using UnityEngine;

public class bigbomb : MonoBehaviour
{
    [SerializeField]
    private GameObject _hitParticle;
    [SerializeField]
    private GameObject _boom;
    private StatScript _stats;

    private void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
    }
    //Collision with walls, enemies and layout
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Explodes on the first wall, enemy or layout contact and then removes itself.
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.BigBomb, 0.01f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            GameObject blast = Instantiate(_boom, transform.position, Quaternion.identity);
            if (_stats._goliath)
            {
                // A goliath blast gets this name instead of the usual "(Clone)" suffix; both damage
                // tables list it beside BigBoom(Clone).
                blast.name = "GoliathBlast";
            }
            Destroy(gameObject);
        }
    }
}
