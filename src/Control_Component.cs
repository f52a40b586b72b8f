/*
 * Moves a collectible component. It drifts down at 1 unit per second until the player touches it.
 * Then it moves each second by twice (-2.74, 4.73), toward the upper left, and is destroyed above
 * y 15. Each pickup adds one to the stored Current_Component and updates the on-screen counter. In
 * the Run scene the component removes itself at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control_Component : MonoBehaviour
{
    public int Grab;
    public Animator GrabeEffect;
    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name.Equals("Run"))
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.y > 15)
        {
            Destroy(this.gameObject);
        }
        if (Grab == 0)
        {
            this.transform.Translate(Vector2.down * Time.deltaTime * 1f);

        }
        else
        {
            Vector2 Target = new Vector2(-2.74f, 4.73f);

            this.transform.Translate(Target * Time.deltaTime * 2f);

        }

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            PlayerPrefs.SetInt("Current_Component", PlayerPrefs.GetInt("Current_Component") + 1);
            Grab = 1;
            GrabeEffect.Play("Component_Effect_Grabe");
            Plane.CurrentComponent.text = PlayerPrefs.GetInt("Current_Component").ToString();
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                this.GetComponent<AudioSource>().Play();

            }
        }
    }
}
