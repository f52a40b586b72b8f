/*
 * Drives an enemy projectile that falls 3 units per second. It removes itself once it leaves the
 * box from -7 to 7 on x and -15 to 15 on y. On touching an object tagged Player or Protecc it
 * spawns a small explosion and destroys itself.
 */
using UnityEngine;

public class FireMobs : MonoBehaviour
{
    public GameObject InstanceLittleExplosion;
    // Start is called before the first frame update
    void Start()
    {
        EnabledDisabledParticles();
    }
    void EnabledDisabledParticles()
    {
        int ChildAmount = transform.childCount;
        // A stored ParticleEffet of 0 turns off emission on every child that has a ParticleSystem.
        // GetInt also returns 0 for an unset key.
        if (transform.childCount != 0 && PlayerPrefs.GetInt("ParticleEffet") == 0)
        {
            for (int i = 0; i < ChildAmount; i++)
            {
                if (gameObject.transform.GetChild(i).GetComponent<ParticleSystem>())
                {
                    ParticleSystem particleSystem = gameObject.transform.GetChild(i).GetComponent<ParticleSystem>();
                    var EmissorModele = particleSystem.emission;
                    EmissorModele.enabled = false;
                }
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.y < -15 || this.transform.position.y > 15 || this.transform.position.x < -7 || this.transform.position.x > 7)
        {
            Destroy(this.gameObject);
        }

        this.transform.Translate(Vector2.down * Time.deltaTime * 3);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player") || other.gameObject.tag.Equals("Protecc"))
        {
            Instantiate(InstanceLittleExplosion, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);
            Destroy(this.gameObject);
        }

    }



}
