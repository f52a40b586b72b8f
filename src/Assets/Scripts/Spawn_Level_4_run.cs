/*
 * Spawns level-4 enemies forever. Start fills mobs with nine prefabs loaded from Resources and
 * starts InfiniteSpawner. That coroutine drops a random prefab 10 units above this object after
 * each delay, and the delay speeds up over time.
 */
using System.Collections;
using System.Collections.Generic; 
using UnityEngine; 

public class Spawn_Level_4_run : MonoBehaviour 
{
	public GameObject DK08Left;			// Prefab
	public GameObject DK08Right;		// Prefab
	public GameObject EagleDesertLeft;		// Prefab
	public GameObject EagleDesertRight;		// Prefab
	public GameObject EatTriLeft;		// Prefab
	public GameObject EatTriRight;		// Prefab
	public GameObject Roz15Left;		// Prefab
	public GameObject Roz15Right;		// Prefab
	public GameObject Lzy7;		// Prefab

	private GameObject[] mobs; // La liste de prefab supra doit être du type GameObject[]

	private void Start()
	{
		// The loaded prefabs replace whatever the public fields held, so the array and the fields
		// always refer to the same objects.
		mobs = new GameObject[] {
		
		DK08Left = Resources.Load<GameObject> ("Prefabs_Ennemis/DK08Left"),
		DK08Right = Resources.Load<GameObject> ("Prefabs_Ennemis/DK08Right"),
		EagleDesertLeft = Resources.Load<GameObject> ("Prefabs_Ennemis/EagleDesertLeft"),
		EagleDesertRight = Resources.Load<GameObject> ("Prefabs_Ennemis/EagleDesertRight"),
		EatTriLeft = Resources.Load<GameObject> ("Prefabs_Ennemis/EatTriLeft"),
		EatTriRight = Resources.Load<GameObject> ("Prefabs_Ennemis/EatTriRight"),
		Roz15Left = Resources.Load<GameObject> ("Prefabs_Ennemis/Roz15Left"),
		Roz15Right = Resources.Load<GameObject> ("Prefabs_Ennemis/Roz15Right"),
		Lzy7 = Resources.Load<GameObject> ("Prefabs_Ennemis/Lzy7")

		};

		StartCoroutine(InfiniteSpawner());
	}

	IEnumerator InfiniteSpawner() 
	{
		float waitTime = 4;
		while (true)
		{
			// The mob is picked before the wait but spawned after it. The index lies in [0,
			// mobs.Length) because the int Random.Range excludes the maximum.
			int selectedMob = Random.Range (0, mobs.Length);
			yield return new WaitForSeconds (waitTime);
			Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

			// Worked delays: 4, 3.8, 3.6 … down to about 2 in 0.2 steps, then 1.9, 1.8 … down to
			// about 0.6 in 0.1 steps. Once the delay is at or below 0.6, neither test matches and
			// it stops shrinking.
			if (waitTime <= 4 && waitTime > 2) {
				waitTime -= 0.2f;
			}
			if (waitTime <= 2 && waitTime > 0.6f) {
				waitTime -= 0.1f;
			}
		}
	}
}
