/*
 * Counts enemy fire and laser hits on a shield. The fifth hit breaks it for ten seconds, after
 * which the animation reverses, the collider returns and the count resets to five.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Protecc_Plane : MonoBehaviour
{
    private int lifeProtecc = 5;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Ennemi_Fire") || other.gameObject.tag.Equals("Ennemi_Laser"))
        {
            lifeProtecc -= 1;

            if(lifeProtecc <= 0)
            {
                StartCoroutine(DisableProtecc());
            }

        }
    }

    IEnumerator DisableProtecc()
    {
        GetComponent<Animator>().Play("Protecc_Destroy");
        // With the collider off, no hits register while the shield is down, so the coroutine
        // cannot start twice.
        GetComponent<Collider2D>().enabled = false;

        yield return new WaitForSeconds(10);

        GetComponent<Animator>().Play("Protecc_Destroy_R");
        GetComponent<Collider2D>().enabled = true;

        lifeProtecc = 5;
    }
}
