/*
 * Spawns an endless random stream of level-3 enemies. Start loads nine prefabs from Resources into
 * mobs and then launches InfiniteSpawner. Each pass of that coroutine waits, instantiates one
 * random prefab 10 units above this object, and shortens the next delay.
 */
using System.Collections;
using System.Collections.Generic; 
using UnityEngine; 

public class Spawn_Level_3_run : MonoBehaviour 
{
	public GameObject AkuDollLeft;		// Prefab
	public GameObject AkuDollRight;		// Prefab
	public GameObject BoomKiller;		// Prefab
	public GameObject CrackerLeft;		// Prefab
	public GameObject CrackerRight;		// Prefab
	public GameObject Mine45Left;		// Prefab
	public GameObject Mine45Right;		// Prefab
	public GameObject Royal77Left;		// Prefab
	public GameObject Royal77Right;		// Prefab

	private GameObject[] mobs; // La liste de prefab supra doit être du type GameObject[]

	private void Start()
	{
		// Each Resources.Load result is also assigned to its public field, so any prefab set in
		// the Inspector is overwritten by the loaded one.
		mobs = new GameObject[] {
		
		AkuDollLeft = Resources.Load<GameObject> ("Prefabs_Ennemis/AkuDollLeft"),
		AkuDollRight = Resources.Load<GameObject> ("Prefabs_Ennemis/AkuDollRight"),
		BoomKiller = Resources.Load<GameObject> ("Prefabs_Ennemis/BoomKiller"),
		CrackerLeft = Resources.Load<GameObject> ("Prefabs_Ennemis/CrackerLeft"),
		CrackerRight = Resources.Load<GameObject> ("Prefabs_Ennemis/CrackerRight"),
		Mine45Left = Resources.Load<GameObject> ("Prefabs_Ennemis/Mine45Left"),
		Mine45Right = Resources.Load<GameObject> ("Prefabs_Ennemis/Mine45Right"),
		Royal77Left = Resources.Load<GameObject> ("Prefabs_Ennemis/Royal77Left"),
		Royal77Right = Resources.Load<GameObject> ("Prefabs_Ennemis/Royal77Right")

		};

		StartCoroutine(InfiniteSpawner());
	}

	IEnumerator InfiniteSpawner() 
	{
		float waitTime = 4;
		while (true)
		{
			// The int overload of Random.Range excludes its upper bound, so the index runs from 0
			// to mobs.Length - 1 (0 to 8 here).
			int selectedMob = Random.Range (0, mobs.Length);
			yield return new WaitForSeconds (waitTime);
			Instantiate(mobs[selectedMob], new Vector2(transform.position.x, transform.position.y + 10), transform.rotation);

			// The delay falls by 0.2 s per spawn from 4 to about 2, then by 0.1 s per spawn until
			// it is about 0.6, and then stays there. Both tests run in the same pass, so a delay
			// that just reached 2 can be cut again at once.
			if (waitTime <= 4 && waitTime > 2) {
				waitTime -= 0.2f;
			}
			if (waitTime <= 2 && waitTime > 0.6f) {
				waitTime -= 0.1f;
			}
		}
	}
}
