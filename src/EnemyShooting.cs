/*
 * Weapons for a regular enemy, called by EnemyBehavior when its _shotcd reaches zero; each method
 * sets that cooldown again, so the enemy fires once per cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShooting : MonoBehaviour
{
    [SerializeField]
    private EnemyBehavior _enemyBehavior;
    [SerializeField]
    private GameObject _barrel, _rocket;
    [SerializeField]
    private GameObject _currentRocket, _shadow, _bullet;
    public void _fireRocket()
    {
        SoundManager.PlaySound(SoundType.SMG, 0.05f);
        // The rocket is remembered so Update can see when it is gone; until then the cooldown
        // stays at 5 s.
        _currentRocket = Instantiate(_rocket, new Vector3(_barrel.transform.position.x, _barrel.transform.position.y, -5f), _barrel.transform.rotation);
        _enemyBehavior._shotcd = 5;
    }
    public void _fireBullet()
    {
        SoundManager.PlaySound(SoundType.SMG, 0.05f);
        GameObject bullet = Instantiate(_bullet, new Vector3(_barrel.transform.position.x, _barrel.transform.position.y, -5f), _barrel.transform.rotation);
        bullet.GetComponent<Rigidbody2D>().AddForce(gameObject.transform.up * 7f, ForceMode2D.Impulse);
        _enemyBehavior._shotcd = Random.Range(0.75f, 1.5f);
    }
    public void _fireBurst()
    {
        StartCoroutine(_burstFire());
        // The cooldown is set at once, while the five shots still run 0.1 s apart for about half a
        // second.
        _enemyBehavior._shotcd = Random.Range(2f, 2.5f);
    }
    private IEnumerator _burstFire()
    {
        for (int i = 0; i < 5; i++)
        {
            SoundManager.PlaySound(SoundType.Pistol, 0.05f);
            GameObject bullet = Instantiate(_bullet, new Vector3(_barrel.transform.position.x, _barrel.transform.position.y, -5f), _barrel.transform.rotation);
            bullet.GetComponent<Rigidbody2D>().AddForce(_barrel.transform.up * 7f, ForceMode2D.Impulse);
            yield return new WaitForSeconds(0.1f);
        }
    }
    private void Update()
    {
        // Once the rocket is destroyed, the next shot comes sooner, and the field points at
        // _shadow so this runs once per rocket while _shadow exists.
        if (_currentRocket == null)
        {
            _currentRocket = _shadow;
            _enemyBehavior._shotcd = Random.Range(0.75f, 1.5f);
        }
    }
}
