/*
 * Plays a fixed level timeline. A coroutine spawns eleven enemies above the spawner, plays a
 * warning animation, sets off an explosion and places a boss at the origin. Meanwhile Update polls
 * every frame for the boss to be gone and then ends the level after a three-second delay. The boss
 * field is shared by both paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn_Level_1_16 : MonoBehaviour {
    public GameObject BU93Left;
    public GameObject BU93Right;
    public Animator WARNING;
    public GameObject XtremChavotV2;
    public GameObject BigExplosion;
    /// <summary>
    /// Counts Update calls. It starts at 1, so it passes 30 on the 30th frame. Until then the end
    /// check cannot fire.
    /// </summary>
    private int TimerBoss = 1;
    
    // Start is called before the first frame update
    void Start() {
        // These loads replace whatever the inspector assigned to the two enemy fields.
        BU93Left = Resources.Load<GameObject>("Prefabs_Ennemis/BU93Left");
        BU93Right = Resources.Load<GameObject>("Prefabs_Ennemis/BU93Right");
        StartCoroutine(SpawnRate());
    }

    IEnumerator SpawnRate() {
        yield return new WaitForSeconds(3);
        // Every enemy appears 10 units above the spawner. With these waits, enemies arrive at
        // seconds 3 to 8 and 11 to 15 of scaled time.
        Instantiate(BU93Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(3);
        Instantiate(BU93Right, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(1);
        Instantiate(BU93Left, new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);
        yield return new WaitForSeconds(3);
        // The warning starts at second 18. The explosion follows at 24 and the boss at 24.5.
        WARNING.Play("WARNING_Effect");
        yield return new WaitForSeconds(6);
        Instantiate(BigExplosion, new Vector2(0, 2), transform.rotation);
        yield return new WaitForSeconds(0.5f);
        // Overwriting the prefab reference with the spawned instance lets Update's null test
        // follow the live boss. Before this line the field holds the prefab asset, which is not
        // null.
        XtremChavotV2 = Instantiate(XtremChavotV2, new Vector2(0, 0), transform.rotation);
    }
    
    void Update() {
        TimerBoss += 1;
        if (TimerBoss > 30 && XtremChavotV2 == null) {
            StartCoroutine(EndLevelTimer());
            // Disabling the component stops Update, so EndLevelTimer starts only once. A coroutine
            // keeps running on a disabled component.
            enabled = false;
        }
    }
    
    IEnumerator EndLevelTimer() {
        yield return new WaitForSeconds(3);
        Plane.StartEndLevel();
    }

}
