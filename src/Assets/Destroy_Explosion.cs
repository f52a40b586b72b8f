using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes the explosion object five seconds after it spawns.
/// </summary>
public class Destroy_Explosion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DestroyExplosion());
    }

    IEnumerator DestroyExplosion()
    {
        yield return new WaitForSeconds(5);
        Destroy(this.gameObject);
    }

}
