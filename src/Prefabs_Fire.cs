using UnityEngine;

/// <summary>
/// Spawns a bullet every FireRate frames while the game is not paused.
/// </summary>
public class Prefabs_Fire : MonoBehaviour
{
    public GameObject BulletPrefabs;
    public int FireRate;
    public int TimerFireRate;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Paused.PausedGame == 0)
        {
            TimerFireRate++;

            // The counter is incremented before the check, so a FireRate of 0 or less never fires.
            if (TimerFireRate == FireRate)
            {
                Instantiate(BulletPrefabs, new Vector2(transform.position.x, transform.position.y + 0.3f), transform.rotation);
                TimerFireRate = 0;
            }
        }
    }
}
