/*
 * Runs one enemy's health, death and dying animation. Bullet triggers lower Life by an amount set
 * by the bullet tag. The first time Life reaches zero or below, the enemy hides its fire siblings,
 * adds score and kill count, may drop a component, and starts the PlaySound coroutine. Update's
 * shrinking follows that coroutine through the falls flag. The visuals live on the Content object,
 * which is what gets destroyed at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mobs : MonoBehaviour
{
    public GameObject Content;
    public GameObject Explosion;
    public GameObject InstanceExplosion;
    public GameObject ExplosionDead;
    public GameObject InstanceExplosionDead;
    public GameObject Component;
    public GameObject audioMobs;
    public Animator Damage;
    public int Life;
    public int DropComponentChance;
    public int Drop;
    /// <summary>
    /// dead makes the death rewards run only once, and it makes later hits skip the damage block.
    /// </summary>
    bool dead;
    bool falls;

    public AudioSource explose;



    // Start is called before the first frame update
    void Start()
    {
        // The sound plays from a new child object with its own AudioSource, created here so that
        // explose exists before any hit arrives.
        audioMobs = new GameObject();
        audioMobs.transform.parent = transform;
        audioMobs.gameObject.AddComponent(typeof(AudioSource));
        explose = audioMobs.gameObject.GetComponent(typeof(AudioSource)) as AudioSource;

        explose.clip = Resources.Load("Musics And Sounds/Sounds/Little_Explode_1") as AudioClip;

        // Random.Range with ints excludes the upper bound, so this draws 1 to 99. With
        // DropComponentChance 30, draws 1 to 29 mark the drop, which is 29 chances in 99.
        int ComponentRandom = Random.Range(1, 100);

        if (ComponentRandom < DropComponentChance)
        {
            Drop = 1;
        }

    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag.Equals("Bullets") || other.gameObject.tag.Equals("Bullets_Normal") || other.gameObject.tag.Equals("Bullets_Big") || other.gameObject.tag.Equals("Bullets_Giants"))
        {
            if (!dead)
            {
                Damage.Rebind();
                Damage.Play("Damage");

                // Damage per tag is Bullets 1, Normal 5, Big 10 and Giants 15, so a Life of 20
                // falls to 0 after two Big hits.
                if (other.gameObject.tag.Equals("Bullets"))
                {
                    Life -= 1;
                }
                if (other.gameObject.tag.Equals("Bullets_Normal"))
                {
                    Life -= 5;
                }
                if (other.gameObject.tag.Equals("Bullets_Big"))
                {
                    Life -= 10;
                }
                if (other.gameObject.tag.Equals("Bullets_Giants"))
                {
                    Life -= 15;
                }


            }

            if (Life <= 0)
            {

                if (!dead)
                {
                    EnableFire();
                    Plane.Score += 100;

                    if (Drop == 1)
                    {
                        // Atan2(0, 0) is 0, so the component spawns with no rotation.
                        float angle = Mathf.Atan2(0, 0) * Mathf.Rad2Deg;
                        Instantiate(Component, new Vector2(this.transform.position.x, this.transform.position.y), Quaternion.AngleAxis(angle, Vector3.forward));

                    }
                    Plane.ScreenEffect.Rebind();
                    Plane.ScreenEffect.Play("ScreenEffect_Kill");
                    Spawner_Mobs.countMobs += 1;
                    StartCoroutine(PlaySound());
                    dead = true;
                }
                Explosion = Instantiate(InstanceExplosion, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);
                ExplosionDead = Instantiate(InstanceExplosionDead, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);





            }


        }
    }
    IEnumerator PlaySound()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            explose.volume = 0.4f;
        }
        else
        {
            explose.volume = 0.0f;
        }
        explose.pitch = Random.Range(0.8f, 1.1f);

        explose.Play();
        yield return new WaitForSeconds(0.2f);
        falls = true;

        // After 0.2 s the collider is turned off, so bullets no longer trigger this enemy, and it
        // is drawn behind other sprites.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().sortingOrder = -2;


        // A second explosion follows 0.6 s later, faded, at unit scale and drawn under the sprite
        // layer. Content is removed 0.5 s after that, 1.3 s after death.
        yield return new WaitForSeconds(0.6f);

        Content.GetComponent<Animator>().enabled = false;
        Explosion = Instantiate(InstanceExplosion, new Vector2(this.transform.position.x, this.transform.position.y), transform.rotation);
        Explosion.transform.localScale = new Vector3(1, 1, 1);
        Explosion.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.7f);
        Explosion.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.1f);
        Explosion.GetComponent<SpriteRenderer>().sortingOrder = -1;
        Explosion.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 0;


        yield return new WaitForSeconds(0.5f);
        Destroy(Content);




    }
    private void Update()
    {
        if (falls)
        {

            // Shrinks Content by 0.05 per frame until its x scale is at most 0.9, so the shrink
            // speed depends on frame rate.
            Content.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            if (Content.transform.localScale.x <= 0.9f)
            {
                falls = false;
            }
        }
    }




    /// <summary>
    /// Needs a parent. Deactivates every sibling under it except the first child, so a parent with
    /// one child leaves nothing to do.
    /// </summary>
    public void EnableFire()
    {
        int FireCount = transform.parent.childCount;
        if (FireCount != 0)
        {
            for (int v = 1; v < FireCount; v++)
            {
                transform.parent.GetChild(v).gameObject.SetActive(false);
            }

        }
    }
}
