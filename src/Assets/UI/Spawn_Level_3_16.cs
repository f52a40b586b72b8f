/*
 * Drives one level's enemy sequence and boss fight. A coroutine spawns four right-hand and then
 * four left-hand enemies above the spawner, plays a warning animation, sets off an explosion and
 * places a boss at the origin. Update polls until that boss instance is destroyed, then disables
 * itself and ends the level after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn_Level_3_16 : MonoBehaviour {
    public GameObject SpeedSearchLeft;
    public GameObject SpeedSearchRight;
    public Animator WARNING;
    public GameObject Ive3000;
    public GameObject BigExplosion;
    /// <summary>
    /// Incremented once per frame in Update. The end check requires it to exceed 30.
    /// </summary>
    private int TimerBoss = 1;
    
    // Start is called before the first frame update
    void Start() {
        // The SpeedSearch fields are filled from the Cracker prefabs, replacing any inspector
        // assignment.
        SpeedSearchLeft = Resources.Load<GameObject>("Prefabs_Ennemis/CrackerLeft");
        SpeedSearchRight = Resources.Load<GameObject>("Prefabs_Ennemis/CrackerRight");
        StartCoroutine(SpawnRate());
    }

    IEnumerator SpawnRate() {
        yield return new WaitForSeconds(4);
        // Enemies appear 10 units above the spawner: right ones at seconds 4 to 7, left ones at 11
        // to 14.
        Instantiate(SpeedSearchRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchRight, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(4);
        Instantiate(SpeedSearchLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(SpeedSearchLeft, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(3);
        // The warning starts at second 17, then the explosion at 23 and the boss at 23.5.
        WARNING.Play("WARNING_Effect");
        yield return new WaitForSeconds(6);
        Instantiate(BigExplosion, new Vector2(0, 2), transform.rotation);
        yield return new WaitForSeconds(0.5f);
        // Storing the instance over the prefab reference makes the null test in Update refer to
        // the live boss rather than the asset.
        Ive3000 = Instantiate(Ive3000, new Vector2(0, 0), transform.rotation);
    }
    
    void Update() {
        TimerBoss += 1;
        if (TimerBoss > 30 && Ive3000 == null) {
            StartCoroutine(EndLevelTimer());
            // Turning the component off stops Update, so only one end-level coroutine starts. That
            // coroutine keeps running.
            enabled = false;
        }
    }
    
    IEnumerator EndLevelTimer() {
        yield return new WaitForSeconds(3);
        // Reached three seconds after the boss disappears.
        Plane.StartEndLevel();
    }

}
