/*
 * Spawns random enemies forever from a fixed six-prefab pool, with the same shrinking delay as
 * Spawn_Level_1_run's InfiniteSpawner. Start loads the pool from Resources, writing each prefab
 * into its public slot, and only then starts the coroutine that reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.UI.Image;

public class Spawn_Level_2_run : MonoBehaviour
{
    public GameObject AraciceLeft;
    public GameObject AraciceRight;
    public GameObject MonsterIce;
    public GameObject SpeedSearchLeft;
    public GameObject SpeedSearchRight;
    public GameObject Bliz44;

    GameObject[] mobs;

    void Start()
    {
      mobs = new GameObject[] {
            AraciceLeft = Resources.Load<GameObject>("Prefabs_Ennemis/AraciceLeft"),
            AraciceRight = Resources.Load<GameObject>("Prefabs_Ennemis/AraciceRight"),
            MonsterIce = Resources.Load<GameObject>("Prefabs_Ennemis/MonsterIce"),
            SpeedSearchLeft = Resources.Load<GameObject>("Prefabs_Ennemis/SpeedSearchLeft"),
            SpeedSearchRight = Resources.Load<GameObject>("Prefabs_Ennemis/SpeedSearchRight"),
        Bliz44 = Resources.Load<GameObject>("Prefabs_Ennemis/Bliz44") };

        StartCoroutine(InfiniteSpawner());
    }

    IEnumerator InfiniteSpawner()
    {
        float waitTime = 4.0f;

        while (true)
        {
            int selectedMob = UnityEngine.Random.Range(0, mobs.Length);

            yield return new WaitForSeconds(waitTime);

            Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

            // The delay goes from 4.0 to about 2.0 in ten 0.2-second steps. It then drops in
            // 0.1-second steps until it is about 0.6, where it stops changing.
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
