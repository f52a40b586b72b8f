/*
 * Moves a player bullet upward at Speed units per second. It is destroyed above y 9 or when it
 * touches an object tagged Mobs or Boss. With the ParticleEffet setting at 0, its child particle
 * systems stop emitting.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    public int Speed = 19;


    // Start is called before the first frame update
    void Start()
    {
        EnabledDisabledParticles();
    }
    void EnabledDisabledParticles()
    {
        int ChildAmount = transform.childCount;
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
        if (this.transform.position.y > 9)
        {
            // Destroy takes effect at the end of the frame, so the Translate below still runs this
            // frame.
            Destroy(this.gameObject);
        }
        this.transform.Translate(Vector2.up * Time.deltaTime * Speed);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Mobs" || other.gameObject.tag == "Boss")
        {
            Destroy(this.gameObject);
        }
    }


}
