/*
 * Picks an endless-mode enemy pool from the saved level name and spawns random enemies from it at
 * a rising rate. Start reads the "Level_Name" PlayerPrefs string and checks it for each tag from
 * "Run_1" to "Run_5". For each tag it contains, Start loads that run's prefabs from Resources into
 * mobs and starts InfiniteSpawner. InfiniteSpawner loops forever and reads mobs on every pass, so
 * the array has to be built before the coroutine starts, and Start does it in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static UnityEngine.UI.Image;

public class Spawn_Level_1_run : MonoBehaviour
{
    int nbrMobs;

    /// <summary>
    /// Start stores each loaded prefab in one of these slots while it builds the array. This
    /// replaces any Inspector value in the slots that the matching run uses.
    /// </summary>
    public GameObject mob_1;
    public GameObject mob_2;
    public GameObject mob_3;
    public GameObject mob_4;
    public GameObject mob_5;
    public GameObject mob_6;
    public GameObject mob_7;
    public GameObject mob_8;
    public GameObject mob_9;
    public GameObject mob_10;
    public GameObject mob_11;
    /// <summary>
    /// The pool the spawner draws from. It stays null when the level name contains none of the run
    /// tags, and in that case no spawner is started.
    /// </summary>
    GameObject[] mobs;

    void Start()
    {


        // Matching uses Contains, not equality, and the checks are separate ifs. A name holding
        // two tags therefore starts two spawners, and both read the pool assigned last; "Run_10",
        // for example, also contains "Run_1".
        string name = PlayerPrefs.GetString("Level_Name");

        if(name.Contains("Run_1"))
        {
            // The assignments inside the initializer put each loaded prefab both into its mob_
            // slot and into the array. The array length, 8 for this run, sets the range of the
            // random pick.
            mobs = new GameObject[] {
            mob_1 = Resources.Load<GameObject>("Prefabs_Ennemis/BU93Left"),
            mob_2 = Resources.Load<GameObject>("Prefabs_Ennemis/BU93Right"),
            mob_3 = Resources.Load<GameObject>("Prefabs_Ennemis/DK07Left"),
            mob_4 = Resources.Load<GameObject>("Prefabs_Ennemis/DK07Right"),
            mob_5 = Resources.Load<GameObject>("Prefabs_Ennemis/Prem01Left"),
            mob_6 = Resources.Load<GameObject>("Prefabs_Ennemis/Prem01Right"),
            mob_7 = Resources.Load<GameObject>("Prefabs_Ennemis/LP3Left"),
            mob_8 = Resources.Load<GameObject>("Prefabs_Ennemis/LP3Right") };

            StartCoroutine(InfiniteSpawner());
        }

        if (name.Contains("Run_2"))
        {
            // The Run_2 pool has six prefabs, the same list that Spawn_Level_2_run loads.
            mobs = new GameObject[] {
            mob_1 = Resources.Load<GameObject>("Prefabs_Ennemis/AraciceLeft"),
            mob_2 = Resources.Load<GameObject>("Prefabs_Ennemis/AraciceRight"),
            mob_3 = Resources.Load<GameObject>("Prefabs_Ennemis/MonsterIce"),
            mob_4 = Resources.Load<GameObject>("Prefabs_Ennemis/SpeedSearchLeft"),
            mob_5 = Resources.Load<GameObject>("Prefabs_Ennemis/SpeedSearchRight"),
        mob_6 = Resources.Load<GameObject>("Prefabs_Ennemis/Bliz44") };

            StartCoroutine(InfiniteSpawner());
        }


        if (name.Contains("Run_3"))
        {
            mobs = new GameObject[] {
            mob_1 = Resources.Load<GameObject>("Prefabs_Ennemis/AkuDollLeft"),
            mob_2 = Resources.Load<GameObject>("Prefabs_Ennemis/AkuDollRight"),
            mob_3 = Resources.Load<GameObject>("Prefabs_Ennemis/BoomKiller"),
            mob_4 = Resources.Load<GameObject>("Prefabs_Ennemis/CrackerLeft"),
            mob_5 = Resources.Load<GameObject>("Prefabs_Ennemis/CrackerRight"),
            mob_6 = Resources.Load<GameObject>("Prefabs_Ennemis/Mine45Left"),
            mob_7 = Resources.Load<GameObject>("Prefabs_Ennemis/Mine45Right"),
            mob_8 = Resources.Load<GameObject>("Prefabs_Ennemis/Royal77Left"),
            mob_9 = Resources.Load<GameObject>("Prefabs_Ennemis/Royal77Right") };

            StartCoroutine(InfiniteSpawner());
        }

        if (name.Contains("Run_4"))
        {
            mobs = new GameObject[] {
            mob_1 = Resources.Load<GameObject>("Prefabs_Ennemis/DK08Left"),
            mob_2 = Resources.Load<GameObject>("Prefabs_Ennemis/DK08Right"),
            mob_3 = Resources.Load<GameObject>("Prefabs_Ennemis/EagleDesertLeft"),
            mob_4 = Resources.Load<GameObject>("Prefabs_Ennemis/EagleDesertRight"),
            mob_5 = Resources.Load<GameObject>("Prefabs_Ennemis/EatTriLeft"),
            mob_6 = Resources.Load<GameObject>("Prefabs_Ennemis/EatTriRight"),
            mob_7 = Resources.Load<GameObject>("Prefabs_Ennemis/Roz15Left"),
            mob_8 = Resources.Load<GameObject>("Prefabs_Ennemis/Roz15Right"),
            mob_9 = Resources.Load<GameObject>("Prefabs_Ennemis/Lzy7"),
            };

            StartCoroutine(InfiniteSpawner());
        }


        if (name.Contains("Run_5"))
        {
            mobs = new GameObject[] {
            mob_1 = Resources.Load<GameObject>("Prefabs_Ennemis/HellBU93Left"),
            mob_2 = Resources.Load<GameObject>("Prefabs_Ennemis/HellBU93Right"),
            mob_3 = Resources.Load<GameObject>("Prefabs_Ennemis/HellDK07Left"),
            mob_4 = Resources.Load<GameObject>("Prefabs_Ennemis/HellDK07Right"),
            mob_5 = Resources.Load<GameObject>("Prefabs_Ennemis/HellLP3Left"),
            mob_6 = Resources.Load<GameObject>("Prefabs_Ennemis/HellLP3Right"),
            mob_7 = Resources.Load<GameObject>("Prefabs_Ennemis/HellPrem01Left"),
            mob_8 = Resources.Load<GameObject>("Prefabs_Ennemis/HellPrem01Right"),
            mob_9 = Resources.Load<GameObject>("Prefabs_Ennemis/HellTaffatRPLeft"),
            mob_10 = Resources.Load<GameObject>("Prefabs_Ennemis/HellTaffatRPRight"),
            };

            StartCoroutine(InfiniteSpawner());
        }




    }

    IEnumerator InfiniteSpawner()
    {
        float waitTime = 4.0f;

        while (true)
        {
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to mobs.Length - 1. The mob is picked before the wait and spawned after it.
            int selectedMob = UnityEngine.Random.Range(0, mobs.Length);

            yield return new WaitForSeconds(waitTime);

            Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

            // Both ifs run on every pass. The pass that takes the delay from 2.2 down to about 2.0
            // therefore also enters the second branch and ends at about 1.9. Starting at 4.0, the
            // delay falls by 0.2 for ten spawns, then by 0.1 per spawn until it is no longer above
            // 0.6, where it stays. Because of float rounding, these values are approximate.
            if (waitTime <= 4 && waitTime > 2)
            {
                waitTime -= 0.2f;
            }

            if (waitTime <= 2 && waitTime > 0.6f)
            {
                waitTime -= 0.1f;
            }
        }
    }
}
