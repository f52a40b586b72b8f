/*
 * Scales a boss health bar from Boss.LifeBossConvert each frame and drives two giant lasers. Each
 * laser follows its gear's transform and can fire only while that gear object still exists. Start
 * opens a 16-second window, read by Boss, in which a kill unlocks a skin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss1_Chapter1 : MonoBehaviour
{
    public GameObject GiantLaserLeft;
    public GameObject GiantLaserRight;

    public GameObject GearLeft;
    public GameObject GearRight;

    public Transform GearBossLeft;
    public Transform GearBossRight;

    public GameObject LifeGUIBoss;

    public static bool unlockSkinFire;

    void Start()
    {
        unlockSkinFire = true;
        StartCoroutine(UnlockSkinFire());
    }

    void Update()
    {
        LifeGUIBoss.transform.localScale = new Vector2(Boss.LifeBossConvert, 0.07f);

        if (GearLeft != null)
        {
            GiantLaserLeft.transform.position = GearBossLeft.position;
        }

        if (GearRight != null)
        {
            GiantLaserRight.transform.position = GearBossRight.position;
        }

        if (GearLeft != null)
        {
            // This rolls 1 to 1499, so each side fires on about 4 of 1499 frames, and the attack
            // rate therefore rises with frame rate.
            int Attack_Left_Giant_Chance = Random.Range(1, 1500);
            if (Attack_Left_Giant_Chance < 5)
            {
                GiantLaserLeft.GetComponent<Animator>().Rebind();
                GiantLaserLeft.GetComponent<Animator>().Play("Giant_Laser");
            }
        }

        if (GearRight != null)
        {
            int Attack_Right_Giant_Chance = Random.Range(1, 1500);
            if (Attack_Right_Giant_Chance < 5)
            {
                GiantLaserRight.GetComponent<Animator>().Rebind();
                GiantLaserRight.GetComponent<Animator>().Play("Giant_Laser");
            }
        }
    }

    IEnumerator UnlockSkinFire()
    {
        yield return new WaitForSeconds(16);
        unlockSkinFire = false;
    }
}
