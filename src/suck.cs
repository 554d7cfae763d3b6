/*
 * Makes a black-hole pull field deal damage by pulsing its collider when the player's _damagingBH
 * flag is set. Start caches the collider and stats and arms _on. The first Update starts dot and
 * clears _on so it runs once. dot enables the collider for 0.1 seconds and disables it for 0.1,
 * twelve times, about 2.4 seconds in all. Each re-enable gives overlapping colliders a fresh
 * contact. blackHole destroys its field after 2 seconds, so only about the first 10 pulses happen
 * there.
 */
using System.Collections;
using UnityEngine;

public class suck : MonoBehaviour
{
    [SerializeField] GameObject _suck;

    Collider2D _col;
    StatScript _stats;
    bool _on;

    private void Start()
    {
        _col = gameObject.GetComponent<Collider2D>();
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
        if (_stats._damagingBH)
        {
            _on = true;
        }

    }

    private void Update()
    {
        if (_on)
        {
            // One pulse sequence a field.
            StartCoroutine(dot());
            _on = false;
        }
    }

    /// <summary>
    /// Pulses start 0.2 seconds apart: one 0.1-second enabled window, then one 0.1-second gap. The
    /// sequence ends with the collider disabled.
    /// </summary>
    IEnumerator dot()
    {
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _col.enabled = false;
        yield return new WaitForSeconds(0.1f);
    }
}
