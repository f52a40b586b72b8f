/*
 * Both Unity callbacks are empty, so the component has no effect.
 */
using UnityEngine;

public class Control_Results_Run : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
