/*
 * Scales a boss health bar from Boss.LifeBossConvert and lets each hand attack at random. The hand
 * returns to its "Hand_Left" or "Hand_Right" state 3.5 seconds after its latest attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2_Chapter2 : MonoBehaviour
{
    public GameObject HandLeft;
    public GameObject HandRight;

    public GameObject LifeGUIBoss;

    void Update()
    {
        LifeGUIBoss.transform.localScale = new Vector2(Boss.LifeBossConvert, 0.07f);

        int Attack_Left_Chance = Random.Range(1, 1000);
        // This rolls 1 to 999, so each hand starts an attack on about 4 of 999 frames.
        if (Attack_Left_Chance < 5)
        {
            HandLeft.GetComponent<Animator>().Rebind();
            HandLeft.GetComponent<Animator>().Play("Hand_Left_Attack");
            // Stopping the string-started coroutine first restarts the 3.5-second timer, so an
            // older timer cannot cut a repeat attack short.
            StopCoroutine("EndAnimationHandLeft");
            StartCoroutine("EndAnimationHandLeft");
        }

        int Attack_Right_Chance = Random.Range(1, 1000);
        if (Attack_Right_Chance < 5)
        {
            HandRight.GetComponent<Animator>().Rebind();
            HandRight.GetComponent<Animator>().Play("Hand_Right_Attack");
            StopCoroutine("EndAnimationHandRight");
            StartCoroutine("EndAnimationHandRight");
        }
    }

    IEnumerator EndAnimationHandLeft()
    {
        yield return new WaitForSeconds(3.5f);
        HandLeft.GetComponent<Animator>().Play("Hand_Left");
    }

    IEnumerator EndAnimationHandRight()
    {
        yield return new WaitForSeconds(3.5f);
        HandRight.GetComponent<Animator>().Play("Hand_Right");
    }
}
