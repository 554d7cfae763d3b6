/*
 * Tracks an enemy's health from trigger hits, identified only by the other object's name.
 * Explosion hits deal a fixed amount and start 0.1 s of invulnerability, which Update counts down;
 * bursts and black hole damage do not start it. Update also handles death once health reaches
 * zero: a sound, fury for the player, two dropped bits and a short-lived particle effect.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float _hp = 10;
    private float _explosionInv;
    private bool _invul;
    private StatScript _stats;
    [SerializeField]
    private GameObject _particles, _bit;
    //Checks for colliders
    private void OnTriggerEnter2D(Collider2D collision)
    {
        _damageCheck(collision.gameObject.name);
    }
    private void _damageCheck(string objectName)
    {
        // While invulnerable, every hit is ignored, including bursts and black hole damage.
        if (!_invul)
        {
            switch (objectName)
            {
                case "SmallBoom(Clone)":
                    _invul = true;
                    _explosionInv = 0.1f;
                    _hp -= 4f;
                    break;
                case "Boom(Clone)":
                    _invul = true;
                    _explosionInv = 0.1f;
                    _hp -= 5f;
                    break;
                case "Boom+(Clone)":
                    _invul = true;
                    _explosionInv = 0.1f;
                    _hp -= 5f;
                    break;
                case "BigBoom(Clone)":
                case "GoliathBlast":
                    _invul = true;
                    _explosionInv = 0.1f;
                    _hp -= 5f;
                    break;
                case "BoomDamage":
                    _invul = true;
                    _explosionInv = 0.1f;
                    _hp -= 10f;
                    break;
                case "Burst(Clone)":
                    // Burst and SuckDamage set no invulnerability, so each new trigger entry deals
                    // damage.
                    _hp -= 1.5f;
                    break;
                case "SuckDamage":
                    _hp -= 0.075f;
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_invul)
        {
            _explosionInv -= Time.deltaTime;
        }
        // _explosionInv starts at 0, so a new enemy is not invulnerable.
        if (_explosionInv <= 0)
        {
            _invul = false;
        }
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
        //DIE
        if (_hp <= 0)
        {
            SoundManager.PlaySound(SoundType.EnemyDeath, 0.01f);
            //Destroy gameObject
            Destroy(gameObject);
            // The check comes before adding, so 9 of 10 fury with a gain of 5 gives 14.
            if(_stats._currentFury < _stats._maxFury)
            {
                _stats._currentFury += _stats._furyGain;
            }
            Instantiate(_bit, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0f), Quaternion.identity);
            Instantiate(_bit, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0f), Quaternion.identity);
            Destroy(Instantiate(_particles, transform.position + new Vector3(0f, 0f, -4.5f), Quaternion.identity), 0.5f);
        }
    }
}
