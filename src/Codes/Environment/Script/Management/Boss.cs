/*
 * Tracks a boss's life, lowers it according to the tag of each bullet that enters its trigger, and
 * at zero adds score, spawns effects and an optional drop, then destroys its content object. Start
 * records the starting life and rolls the drop. Update publishes the remaining life as a fraction
 * in a static field, which Boss1_Chapter1 and Boss2_Chapter2 read to scale their health bars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss : MonoBehaviour
{
    public GameObject Content;
    public GameObject Explosion;
    public GameObject InstanceExplosion;
    public GameObject ExplosionDead;
    public GameObject InstanceExplosionDead;
    public GameObject Component;
    public Animator Damage;

    public int Life;
    /// <summary>
    /// This field is static, so every Boss instance writes it each frame and readers see whichever
    /// instance updated last.
    /// </summary>
    public static float LifeBossConvert;
    public static int LifeBossGUI;
    public int BlockLifeBoss;

    public int DropComponentChance;
    public int Drop;
    bool dead;

    void Start()
    {
        BlockLifeBoss = Life;
        // The integer Random.Range excludes its upper bound, so this rolls 1 to 99. With a
        // DropComponentChance of 30, the drop happens on 29 of 99 rolls.
        int Drop_Component = Random.Range(1, 100);
        if (Drop_Component < DropComponentChance)
        {
            Drop = 1;
        }
    }

    private void Update()
    {
        // This is remaining life as a fraction of starting life. With 200 at start and 50 left,
        // (0.5 × 50) / 100 = 0.25.
        LifeBossConvert = ((100f / BlockLifeBoss) * Life) / 100f;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Bullets")
        {
            Damage.Rebind();
            Damage.Play("Damage");
            Life--;
        }

        if (other.gameObject.tag == "Bullets_Normal")
        {
            Damage.Rebind();
            Damage.Play("Damage");
            Life -= 5;
        }

        if (other.gameObject.tag == "Bullets_Big")
        {
            Damage.Rebind();
            Damage.Play("Damage");
            Life -= 10;
        }

        if (other.gameObject.tag == "Bullets_Giants")
        {
            Damage.Rebind();
            Damage.Play("Damage");
            Life -= 15;
        }

        if (other.gameObject.tag == "Bullets" || other.gameObject.tag == "Bullets_Normal" || other.gameObject.tag == "Bullets_Big" || other.gameObject.tag == "Bullets_Giants")
        {
            if (Life <= 0)
            {
                // The dead flag limits score, effects and drop to a single time if more bullets
                // trigger before Destroy takes effect at the end of the frame.
                if (!dead)
                {
                    Debug.Log("Mort");
                    Plane.Score += 100;
                    float angle_1 = Mathf.Atan2(0, 0) * Mathf.Rad2Deg;
                    if (Drop == 1)
                    {
                        Instantiate(Component, new Vector2(transform.position.x, transform.position.y), Quaternion.AngleAxis(angle_1, Vector3.forward));
                    }

                    Explosion = Instantiate(InstanceExplosion, new Vector2(transform.position.x, transform.position.y), transform.rotation);
                    ExplosionDead = Instantiate(InstanceExplosionDead, new Vector2(transform.position.x, transform.position.y), transform.rotation);

                    Plane.ScreenEffect.Rebind();
                    Plane.ScreenEffect.Play("ScreenEffect_Kill");

                    //Unlock skin red
                    if (SceneManager.GetActiveScene().name.Equals("Boss_1"))
                    {
                        // Boss1_Chapter1 clears this flag 16 seconds after its Start, so the skin
                        // is saved only for a kill within that time.
                        if (Boss1_Chapter1.unlockSkinFire == true)
                        {
                            PlayerPrefs.SetInt("SkinRed", 1);
                        }                           
                    }                    

                }

                dead = true;

                Destroy(Content.gameObject);
            }
        }
    }
}
