using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gestion_Nebuleuse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Bombe());
    }

    /// <summary>
    /// Ends the level 20 seconds after start. The wait uses scaled time, so pausing delays it.
    /// </summary>
    IEnumerator Bombe()
    {
        yield return new WaitForSeconds(20);
        Plane.StartEndLevel();
    }
}
