/*
 * Keeps spawning level-5 enemies for as long as this object lives. Start loads ten prefabs from
 * Resources into mobs, so the field values set in the Inspector are replaced, and then starts
 * InfiniteSpawner. The coroutine waits, instantiates a randomly chosen prefab at this object's x
 * and 10 units higher, and lowers the delay for the next spawn.
 */
using System.Collections;
using System.Collections.Generic; 
using UnityEngine; 

public class Spawn_Level_5_run : MonoBehaviour 
{
	public GameObject HellBU93Left;					// Prefab
	public GameObject HellBU93Right;				// Prefab
	public GameObject HellDK07Left;					// Prefab
	public GameObject HellDK07Right;				// Prefab
	public GameObject HellLP3Left;					// Prefab
	public GameObject HellLP3Right;					// Prefab
	public GameObject HellPrem01Left;				// Prefab
	public GameObject HellPrem01Right;				// Prefab
	public GameObject HellTaffatRPLeft;				// Prefab
	public GameObject HellTaffatRPRight;			// Prefab

	private GameObject[] mobs; // La liste de prefab supra doit être du type GameObject[]

	private void Start()
	{
		// The list has ten entries here; mobs.Length follows it, so the random pick below needs no
		// change when entries are added or removed.
		mobs = new GameObject[] {
		
		HellBU93Left = Resources.Load<GameObject> ("Prefabs_Ennemis/HellBU93Left"),
		HellBU93Right = Resources.Load<GameObject> ("Prefabs_Ennemis/HellBU93Right"),
		HellDK07Left = Resources.Load<GameObject> ("Prefabs_Ennemis/HellDK07Left"),
		HellDK07Right = Resources.Load<GameObject> ("Prefabs_Ennemis/HellDK07Right"),
		HellLP3Left = Resources.Load<GameObject> ("Prefabs_Ennemis/HellLP3Left"),
		HellLP3Right = Resources.Load<GameObject> ("Prefabs_Ennemis/HellLP3Right"),
		HellPrem01Left = Resources.Load<GameObject> ("Prefabs_Ennemis/HellPrem01Left"),
		HellPrem01Right = Resources.Load<GameObject> ("Prefabs_Ennemis/HellPrem01Right"),
		HellTaffatRPLeft = Resources.Load<GameObject> ("Prefabs_Ennemis/HellTaffatRPLeft"),
		HellTaffatRPRight = Resources.Load<GameObject> ("Prefabs_Ennemis/HellTaffatRPRight"),

		};

		StartCoroutine(InfiniteSpawner());
	}

	IEnumerator InfiniteSpawner() 
	{
		float waitTime = 4;
		while (true)
		{
			// Index range is 0 to 9 for the ten prefabs; an entry whose load failed would be null
			// and Instantiate would then fail for that pick.
			int selectedMob = Random.Range (0, mobs.Length);
			yield return new WaitForSeconds (waitTime);
			// The spawned enemy uses this object's rotation, and its position is offset only on y
			// (+10).
			Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

			// Ramp: 0.2 s less per spawn while the delay is in (2, 4], then 0.1 s less while it is
			// in (0.6, 2]. This gives about 10 spawns to reach 2 s and about 14 more to reach the
			// 0.6 s floor.
			if (waitTime <= 4 && waitTime > 2) {
				waitTime -= 0.2f;
			}
			if (waitTime <= 2 && waitTime > 0.6f) {
				waitTime -= 0.1f;
			}
		}
	}
}
