/*
 * Moves the blizzard down and left at 7 units per second and puts it back at (15.4, 14.3) once its
 * y drops below -5.
 */
using UnityEngine;

public class Control_Background_Level2 : MonoBehaviour
{
    public GameObject Blizzard;
    // Update is called once per frame
    void Update()
    {
        Blizzard.transform.Translate((Vector2.down + Vector2.left) * Time.deltaTime * 7);

        if (Blizzard.transform.position.y < -5)
        {
            Blizzard.transform.position = new Vector2(15.4f, 14.3f);
        }
    }
}
