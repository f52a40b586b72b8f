/*
 * Runs a fixed, timed enemy wave script for one level, then waits for the boss to be gone before
 * ending the level. Start disables the component so that Update stays idle, and starts SpawnRate.
 * SpawnRate walks a hard-coded sequence of waits and Instantiate calls, spawns the boss as its
 * last step and then re-enables the component. From then on, Update counts frames. Once the boss
 * instance reads as null, Update starts EndLevelTimer, which calls Plane.StartEndLevel one second
 * later. Of the Instance fields, only InstanceHortenHo229 is read back; the rest just keep the
 * latest clone written to them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn_Level_1_1 : MonoBehaviour
{
    /// <summary>
    /// Prefab slots set in the Inspector and cloned by SpawnRate at fixed moments of the wave
    /// script.
    /// </summary>
    public GameObject MobsTestLeft;
    public GameObject MobsTestRight;
    /// <summary>
    /// Each Instance field is overwritten by every later spawn that writes to it, so it refers only
    /// to the most recent clone.
    /// </summary>
    public GameObject InstanceMobsTestLeft;
    public GameObject InstanceMobsTestRight;

    public GameObject FW190Left;
    public GameObject FW190Right;
    public GameObject InstanceFW190Left;
    public GameObject InstanceFW190Right;

    public GameObject MesserschmittMe262;
    public GameObject InstanceMesserschmittMe262;

    public GameObject DornierDo335Left;
    public GameObject DornierDo335Right;
    public GameObject InstanceDornierDo335Left;
    public GameObject InstanceDornierDo335Right;

    public GameObject HortenHo229;
    /// <summary>
    /// The boss clone that Update polls. It stays null if the HortenHo229 slot is empty, and in
    /// that case the level end fires about 30 frames after the script finishes.
    /// </summary>
    public GameObject InstanceHortenHo229;

    public Animator White_Gradien;

    /// <summary>
    /// Frame counter for Update. Starting at 1, it first exceeds 30 on the 30th Update after
    /// re-enabling (1 + 30 = 31), so the boss check is skipped for the first 29 frames.
    /// </summary>
    private int TimerBoss = 1;

    void Start()
    {
        // Setting enabled to false only stops Update and similar callbacks. The coroutine started
        // on the next line keeps running, because Unity does not halt coroutines when a component
        // is disabled.
        enabled = false; // Update guette la fin du boss une fois qu'il est lancé
        StartCoroutine(SpawnRate());
    }

    /// <summary>
    /// Plays the wave script once from start to end. WaitForSeconds counts scaled game time, and
    /// the waits add up to 112 seconds before the boss is spawned.
    /// </summary>
    IEnumerator SpawnRate()
    {
        yield return new WaitForSeconds(2.0f);

        if (MobsTestLeft != null && MobsTestLeft != null)
        {
            // Every clone appears 10 units above the spawner, at its x and with its rotation. The
            // Vector2 converts to a Vector3 with z = 0.
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        yield return new WaitForSeconds(2.0f);

        if (MobsTestRight != null && MobsTestRight != null)
        {
            InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestLeft != null && MobsTestLeft != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestRight != null && MobsTestRight != null)
        {
            InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        // This longer 3-second gap follows the first four alternating mobs, which spawn at 2, 4, 6
        // and 8 s. The next single mob comes at 11 s, followed by five more at 2-second steps up
        // to 21 s.
        yield return new WaitForSeconds(3.0f);


        if (MobsTestLeft != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestRight != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestRight != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestLeft != null)
        {
            InstanceMobsTestRight = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestRight != null)
        {
            InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(2.0f);


        if (MobsTestRight != null)
        {
            InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        // From here the FW190 prefabs alternate left and right every 3 seconds, at 24, 27, 30, 33,
        // 36 and 39 s.
        yield return new WaitForSeconds(3.0f);


        if (FW190Left != null)
        {
            InstanceFW190Left = Instantiate(FW190Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(3.0f);


        if (FW190Right != null)
        {
            InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(3.0f);


        if (FW190Left != null)
        {
            InstanceFW190Left = Instantiate(FW190Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(3.0f);


        if (FW190Right != null)
        {
            InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(3.0f);


        if (FW190Left != null)
        {
            InstanceFW190Left = Instantiate(FW190Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        yield return new WaitForSeconds(3.0f);


        if (FW190Right != null)
        {
            InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        // From 42 s on, the waves become groups created in the same frame, mostly 5 seconds apart.
        yield return new WaitForSeconds(3.0f);


        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        yield return new WaitForSeconds(5.0f);


        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        yield return new WaitForSeconds(5.0f);


        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        // Clones created in the same frame all get the same spawn point, so they start on top of
        // one another.
        InstanceFW190Left = Instantiate(FW190Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);




        yield return new WaitForSeconds(5.0f);

        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        yield return new WaitForSeconds(5.0f);

        // A single Me262 appears at 62 s and is followed by the script's first 7-second pause.
        if (FW190Right != null)
        {
            InstanceMesserschmittMe262 = Instantiate(MesserschmittMe262, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }


        yield return new WaitForSeconds(7.0f);

        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        InstanceFW190Left = Instantiate(FW190Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        yield return new WaitForSeconds(5.0f);

        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);


        yield return new WaitForSeconds(5.0f);

        if (FW190Right != null)
        {
            InstanceMobsTestLeft = Instantiate(MobsTestLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        InstanceMobsTestRight = Instantiate(MobsTestRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        InstanceFW190Right = Instantiate(FW190Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        // The Dornier Do335 clones alternate sides every 7 seconds, at 84, 91, 98 and 105 s.
        yield return new WaitForSeconds(5.0f);

        if (MobsTestLeft != null)
        {
            InstanceDornierDo335Left = Instantiate(DornierDo335Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        yield return new WaitForSeconds(7.0f);

        if (MobsTestRight != null)
        {
            InstanceDornierDo335Right = Instantiate(DornierDo335Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        yield return new WaitForSeconds(7.0f);

        if (MobsTestLeft != null)
        {
            InstanceDornierDo335Left = Instantiate(DornierDo335Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        yield return new WaitForSeconds(7.0f);

        if (MobsTestRight != null)
        {
            InstanceDornierDo335Right = Instantiate(DornierDo335Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }

        yield return new WaitForSeconds(7.0f);

        // The boss spawns at 112 s. An empty HortenHo229 slot skips this step and leaves
        // InstanceHortenHo229 null.
        if (HortenHo229 != null)
        {
            InstanceHortenHo229 = Instantiate(HortenHo229, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

        }
        // Update only starts polling once the component is re-enabled here, after the boss step.
        // Because of this, a null InstanceHortenHo229 during the waves cannot end the level early.
        enabled = true;

    }
    /// <summary>
    /// Runs once per frame after re-enabling. Unity's overloaded == reports a destroyed GameObject
    /// as null, so the inner check passes once the boss clone has been destroyed.
    /// </summary>
    void Update()
    {
        TimerBoss++;
        if (TimerBoss > 30)
        {
            if (InstanceHortenHo229 == null)
            {
                StartCoroutine(EndLevelTimer());
                // Disabling the component right after starting the coroutine stops further Update
                // calls, so EndLevelTimer is started only once. The coroutine itself keeps
                // running.
                enabled = false;
            }
        }
    }

    /// <summary>
    /// Waits one second of scaled time, then calls the static Plane.StartEndLevel.
    /// </summary>
    IEnumerator EndLevelTimer()
    {
        yield return new WaitForSeconds(1.0f);
        Plane.StartEndLevel();
    }
}
