/*
 * Spawns random player-surprise prefabs at a quickening pace while a second coroutine speeds up
 * game time in three steps and then loads the "Speak" scene. Start fills the pool from Resources
 * and launches both coroutines, which run side by side. WaitForSeconds counts scaled time, so
 * raising Time.timeScale also shortens the real time between spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.UI.Image;

public class SpawnZerora : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject Player5;
    public GameObject Player6;
    public GameObject Player7;
    public GameObject Player8;

    GameObject[] mobs;

    void Start()
    {
      mobs = new GameObject[] {
                                    Player1 = Resources.Load<GameObject>("Players/PlayerSurprise"),
                                    Player2 = Resources.Load<GameObject>("Players/PlayerSurprise1"),
                                    Player3 = Resources.Load<GameObject>("Players/PlayerSurprise2"),
                                    Player4 = Resources.Load<GameObject>("Players/PlayerSurprise3"),
                                    Player5 = Resources.Load<GameObject>("Players/PlayerSurprise4"),
                                    Player6 = Resources.Load<GameObject>("Players/PlayerSurprise5"),
                                    Player7 = Resources.Load<GameObject>("Players/PlayerSurprise6"),
                                    Player8 = Resources.Load<GameObject>("Players/PlayerSurprise7"),
         };

        StartCoroutine(InfiniteSpawner());
        StartCoroutine(Speed());


    }

    IEnumerator InfiniteSpawner()
    {
        // A starting value of 2.0 never enters the first branch, which needs more than 2. The
        // delay therefore falls 0.3 per spawn: 2.0, 1.7, 1.4, 1.1, 0.8, then about 0.5. That last
        // value is no longer above 0.6, so it stays.
        float waitTime = 2.0f;

        while (true)
        {
            int selectedMob = UnityEngine.Random.Range(0, mobs.Length);

            yield return new WaitForSeconds(waitTime);

            Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

            if (waitTime <= 4 && waitTime > 2)
            {
                waitTime -= 0.5f;
            }

            if (waitTime <= 2 && waitTime > 0.6f)
            {
                waitTime -= 0.3f;
            }
        }
    }

    /// <summary>
    /// The three 15-second waits are in scaled time, so at scales 1, 2 and 3 they last about 15,
    /// 7.5 and 5 real seconds. Time.timeScale is global and this code does not reset it, so it is
    /// still 4 when LoadScene is called.
    /// </summary>
    IEnumerator Speed()
    {
        yield return new WaitForSeconds(15.0f);
        Time.timeScale = 2f;
        yield return new WaitForSeconds(15.0f);
        Time.timeScale = 3f;
        yield return new WaitForSeconds(15.0f);
        Time.timeScale = 4f;
        SceneManager.LoadScene("Speak");
    }
}
