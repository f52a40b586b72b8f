/*
 * Drives a present target that falls 0.65 units per second. Any bullet tag removes one life, so
 * from 100 it breaks on the 101st hit, spawning an explosion and a present. Breaking or reaching
 * the Finish trigger lowers countPresent on the Spawner's Gestion_Noel and calls its NextWave,
 * then deactivates the object.
 */
using UnityEngine;



public class Present_Mobs : MonoBehaviour
{
    public GameObject explose;
    public GameObject presents;
    bool dead;
    int life = 100;
    private GameObject spawner;
    // Start is called before the first frame update
    void Start()
    {
        // The spawner is looked up by name once, and GameObject.Find returns null if no object
        // named Spawner is active.
        spawner = GameObject.Find("Spawner");
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector2.down * Time.deltaTime * 0.65f);

    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Bullets") || other.gameObject.tag.Equals("Bullets_Normal") || other.gameObject.tag.Equals("Bullets_Big") || other.gameObject.tag.Equals("Bullets_Giants"))
        {
            GetComponent<Animator>().Rebind();
            GetComponent<Animator>().Play("Present_Damage");

            life -= 1;


            if (life < 0)
            {
                Instantiate(explose, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);
                Instantiate(presents, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);
                Plane.ScreenEffect.Rebind();
                Plane.ScreenEffect.Play("ScreenEffect_Kill");
                // dead keeps the count from dropping twice if more triggers reach the object
                // before it is deactivated.
                if (!dead)
                {
                    spawner.GetComponent<Gestion_Noel>().countPresent -= 1;
                    spawner.GetComponent<Gestion_Noel>().NextWave();
                    Debug.Log("-1 cadeau");
                }
                dead = true;
                this.gameObject.SetActive(false);

            }

        }
        if (other.gameObject.tag.Equals("Finish"))
        {
            if (!dead)
            {
                spawner.GetComponent<Gestion_Noel>().countPresent -= 1;
                spawner.GetComponent<Gestion_Noel>().NextWave();
                Debug.Log("-1 cadeau");
            }
            dead = true;
            this.gameObject.SetActive(false);
        }

    }
}
