/*
 * Gives an explosion 0.3 seconds with its collider active, then disables the collider and destroys
 * the object 0.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boom : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(_boom());
    }

    private IEnumerator _boom()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<Collider2D>().enabled = false;

        Destroy(gameObject, 0.5f);
    }
}
