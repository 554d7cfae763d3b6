/*
 * Removes its object as soon as its z scale is anything but 1.
 */
using UnityEngine;

public class BossBurst : MonoBehaviour
{
    private void Update()
    {
        if (gameObject.transform.localScale.z != 1)
        {
            Destroy(gameObject);
        }
    }
}
