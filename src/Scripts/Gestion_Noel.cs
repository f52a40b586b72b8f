/*
 * Runs a scripted sequence of ten waves in which animated scene objects drop or release presents.
 * NextWave is the entry point: when countPresent is zero or below, it starts the coroutine for
 * wave nextWave and advances that number. Waves 1 to 9 each set countPresent to exactly the number
 * of presents they instantiate, so NextWave does nothing more until that count is back at zero.
 * Wave 10 plays ennemi_2's path and ends the level once that object has been destroyed.
 */
using System.Collections;
using UnityEngine;

public class Gestion_Noel : MonoBehaviour
{
	public GameObject ennemi_1;
	public GameObject hote_1;
	public GameObject hote_2;
	public GameObject hote_3;
	public GameObject ennemi_2;
	public GameObject present;
	public GameObject explose;
	public GameObject light_effect;
	public GameObject camera_tremble;

	public AudioSource enerve;
	public AudioSource panique;
	public AudioSource avalanche;

	/// <summary>
	/// Presents outstanding in the current wave; any value above zero makes NextWave a no-op.
	/// </summary>
	public int countPresent;
	/// <summary>
	/// Wave that the next successful NextWave call starts. Values above 10 start nothing, but they
	/// are still incremented on each call that passes the countPresent test.
	/// </summary>
	public int nextWave;
	void Start()
	{
		// The light effect is only shown during wave 9, so it starts hidden.
		light_effect.SetActive (false);
		nextWave = 1;
		NextWave ();
	}

	public void NextWave()
	{
		print ("countPresent : " + countPresent);
		print ("nextWave : " + nextWave);
		// StartCoroutine runs a coroutine up to its first yield immediately, and waves 1 to 9 set
		// countPresent before that yield. The count is therefore already raised when this method
		// returns, so a repeated call cannot start a second wave on top of it.
		if (countPresent <= 0) {
			if (nextWave == 1) {
				StartCoroutine (Vague_1 ());
			}
			if (nextWave == 2) {
				StartCoroutine (Vague_2 ());
			}
			if (nextWave == 3) {
				StartCoroutine (Vague_3 ());
			}
			if (nextWave == 4) {
				StartCoroutine (Vague_4 ());
			}
			if (nextWave == 5) {
				StartCoroutine (Vague_5 ());
			}
			if (nextWave == 6) {
				StartCoroutine (Vague_6 ());
			}
			if (nextWave == 7) {
				StartCoroutine (Vague_7 ());
			}
			if (nextWave == 8) {
				StartCoroutine (Vague_8 ());
			}
			if (nextWave == 9) {
				StartCoroutine (Vague_9 ());
			}
			if (nextWave == 10) {
				StartCoroutine (Vague_10 ());
			}
			nextWave++;
		}
	}

	IEnumerator Vague_1()
	{
		print ("Lancement de la vague : 1");
		// Rebind returns the enemy's Animator to its default state, so Path_1 plays from the start
		// after the 3 s pause.
		ennemi_1.GetComponent<Animator> ().Rebind ();
		countPresent = 2;
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_1");
		yield return new WaitForSeconds (1.5f);
		// The child's Animator is rebound before Drop so the drop animation restarts for every
		// present.
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		// The present appears 1.1 left of and 2.6 below wherever the enemy is 1.5 s into Path_1.
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), ennemi_1.transform.rotation);

		// The second drop lands 4 s after Path_1 starts (1.5 + 2.5), which makes the two presents
		// counted above.
		yield return new WaitForSeconds (2.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), ennemi_1.transform.rotation);
	}

	IEnumerator Vague_2()
	{
		print ("Lancement de la vague : 2");
		countPresent = 2;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_2");
		yield return new WaitForSeconds (1.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), ennemi_1.transform.rotation);

		yield return new WaitForSeconds (2.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), ennemi_1.transform.rotation);
	}

	IEnumerator Vague_3()
	{
		print ("Lancement de la vague : 3");
		// Three presents: two 0.5 s apart at 1.2 s into Path_3, and a third 3.5 s later.
		countPresent = 3;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_3");
		yield return new WaitForSeconds (1.2f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		// The z value passed to Quaternion.Euler is offset by -15 here and by +15 on the next
		// drop, so the pair leaves at opposite angles.
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z - 15));

		yield return new WaitForSeconds (0.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 15));

		yield return new WaitForSeconds (3.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), ennemi_1.transform.rotation);
	}

	IEnumerator Vague_4()
	{
		print ("Lancement de la vague : 4");
		countPresent = 2;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_4");
		// Both presents drop 0.3 s apart, 1.1 s into Path_4; this wave has no later drop.
		yield return new WaitForSeconds (1.1f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 15));

		yield return new WaitForSeconds (0.3f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z - 15));

		
	}

	IEnumerator Vague_5()
	{
		print ("Lancement de la vague : 5");
		countPresent = 2;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_5");
		yield return new WaitForSeconds (2.5f);
		// A stored Sound value of 0 enables audio here and in every other sound check in this
		// class.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			enerve.Play ();
		}
		yield return new WaitForSeconds (4.5f);
		hote_1.GetComponent<Animator> ().Play ("Hote_1");
		yield return new WaitForSeconds (3);
		// Here the camera Animator is played without being enabled or rebound. Because this wave
		// disables it at the end, waves 8 and 9 turn it back on first.
		camera_tremble.GetComponent<Animator> ().Play ("CameraTremble_Long");
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			avalanche.Play ();
		}
		// After 25 s of shaking, an explosion appears 3 left of hote_1, and the two counted
		// presents appear at -5.7 and -1 on x and +1 on y from it.
		yield return new WaitForSeconds (25);
		Instantiate (explose, new Vector2 (hote_1.transform.position.x - 3f, hote_1.transform.position.y), transform.rotation);
		Instantiate (present, new Vector2 (hote_1.transform.position.x - 5.7f, hote_1.transform.position.y + 1f), transform.rotation);
		Instantiate (present, new Vector2 (hote_1.transform.position.x - 1f, hote_1.transform.position.y + 1f), transform.rotation);
		hote_1.SetActive (false);
		// Disabling the Animator stops the shake; avalanche.Stop is called whether or not the
		// sound was started.
		camera_tremble.GetComponent<Animator> ().enabled = false;
		avalanche.Stop ();
	}

	IEnumerator Vague_6()
	{
		print ("Lancement de la vague : 6");
		// Four presents in two pairs 2.5 s apart; each pair is split by 0.3 s and angled -15/+15.
		countPresent = 4;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_1");
		yield return new WaitForSeconds (1.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z - 15));

		yield return new WaitForSeconds (0.3f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 15));

		yield return new WaitForSeconds (2.5f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z - 15));

		yield return new WaitForSeconds (0.3f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x - 1.1f, ennemi_1.transform.position.y - 2.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 15));
	}

	IEnumerator Vague_7()
	{
		print ("Lancement de la vague : 7");
		countPresent = 2;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_7");
		yield return new WaitForSeconds (2f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		// On Path_7, presents appear 1 right and 3.6 above the enemy, with z offsets of 195 and
		// 165, that is 180 ± 15.
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x + 1f, ennemi_1.transform.position.y + 3.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 195));

		yield return new WaitForSeconds (0.7f);
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Rebind ();
		ennemi_1.transform.GetChild ( 0).GetComponent<Animator> ().Play ("Drop");
		Instantiate (present, new Vector2 (ennemi_1.transform.position.x + 1f, ennemi_1.transform.position.y + 3.6f), Quaternion.Euler (ennemi_1.transform.rotation.x, ennemi_1.transform.rotation.y, ennemi_1.transform.rotation.z + 165));
	}

	IEnumerator Vague_8()
	{
		print ("Lancement de la vague : 8");
		// This single present comes from hote_2, not from ennemi_1, whose Animator is only reset.
		countPresent = 1;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		hote_2.GetComponent<Animator> ().Play ("Avalanche_Cadeau_2");
		// Enabled and rebound because wave 5 left this Animator disabled; Rebind restarts the
		// shake from its first frame.
		camera_tremble.GetComponent<Animator> ().enabled = true;
		camera_tremble.GetComponent<Animator> ().Rebind ();
		camera_tremble.GetComponent<Animator> ().Play ("CameraTremble_Long");
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			avalanche.Play ();
		}
		yield return new WaitForSeconds (22);
		// After 22 s, the explosion is placed 0.3 left of hote_2 and the present at hote_2's own
		// position.
		Instantiate (explose, new Vector2 (hote_2.transform.position.x - 0.3f, hote_2.transform.position.y), transform.rotation);

		Instantiate (present, new Vector2 (hote_2.transform.position.x, hote_2.transform.position.y), transform.rotation);
		hote_2.SetActive (false);
		camera_tremble.GetComponent<Animator> ().enabled = false;
		avalanche.Stop ();
	}

	IEnumerator Vague_9()
	{
		print ("Lancement de la vague : 9");
		countPresent = 1;
		ennemi_1.GetComponent<Animator> ().Rebind ();
		yield return new WaitForSeconds (3);
		ennemi_1.GetComponent<Animator> ().Play ("Path_8");
		yield return new WaitForSeconds (1.5f);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			enerve.Play ();
		}
		yield return new WaitForSeconds (1.5f);
		hote_3.GetComponent<Animator> ().Play ("Avalanche_Cadeau_3");
		// The light effect is visible only while hote_3's avalanche runs and is hidden again 38 s
		// later.
		light_effect.SetActive (true);
		camera_tremble.GetComponent<Animator> ().enabled = true;
		camera_tremble.GetComponent<Animator> ().Rebind ();
		camera_tremble.GetComponent<Animator> ().Play ("CameraTremble_Long");
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			avalanche.Play ();
		}
		yield return new WaitForSeconds (38);
		// Unlike waves 5 and 8, the explosion and the present appear at this object's own
		// position, not at the host's.
		Instantiate (explose, new Vector2 (transform.position.x, transform.position.y), transform.rotation);

		Instantiate (present, new Vector2 (transform.position.x, transform.position.y), transform.rotation);
		hote_3.SetActive (false);
		light_effect.SetActive (false);
		camera_tremble.GetComponent<Animator> ().enabled = false;
		avalanche.Stop ();
	}

	/// <summary>
	/// Wave 10 never sets countPresent; instead it ends the level once ennemi_2 is gone.
	/// </summary>
	IEnumerator Vague_10()
	{
		yield return new WaitForSeconds (3);
		ennemi_2.GetComponent<Animator> ().Play ("Path_10");
		yield return new WaitForSeconds (0.5f);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			panique.Play ();
		}
		// Polling moves to a separate coroutine, and this one ends here.
		StartCoroutine (Ennemi_Death_Clock ());
	}

	/// <summary>
	/// Checks every 2 s whether ennemi_2 still exists. Each check that finds it alive starts a
	/// fresh copy of this coroutine instead of looping. The first check that finds it gone stops
	/// the panic sound and, 2 s later, calls Plane.StartEndLevel.
	/// </summary>
	IEnumerator Ennemi_Death_Clock()
	{
		yield return new WaitForSeconds (2);
		// A destroyed Unity object tests as false, as does an unassigned field, so the else branch
		// runs once ennemi_2 has been destroyed.
		if (ennemi_2) {
			StartCoroutine (Ennemi_Death_Clock ());
		} else {
			panique.Stop ();
			yield return new WaitForSeconds (2);
			Plane.StartEndLevel();
		}
	}
}
