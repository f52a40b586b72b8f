/*
 * Picks the sprites and tints of the paired background objects and the cloud objects from the
 * level name saved in PlayerPrefs under "Level_Name". Start looks up the six scene objects by
 * name, hides the blizzard, then calls SelectBackgrounds. SelectBackgrounds runs a series of
 * independent if-blocks. Chapter levels are matched by a name prefix and split at level number 8,
 * while boss, run and special levels are matched by exact name. A name that matches no block
 * leaves the scene as it was authored.
 */
using UnityEngine;

public class Backgrounds_Levels : MonoBehaviour
{
    /// <summary>
    /// The two background objects are always given the same sprite and colour, and every block that
    /// touches one of them writes both, so edits must keep them in step.
    /// </summary>
    public GameObject background_1;
    public GameObject background_2;
    /// <summary>
    /// The two cloud objects only ever get colour changes here, never a new sprite.
    /// </summary>
    public GameObject clouds_1;
    public GameObject clouds_2;
    /// <summary>
    /// Deactivated as a whole by the chapter-2 early levels, Boss_2, Run_2, the chapter-3 early
    /// levels and "Nebuleuse"; nothing in this class reactivates it.
    /// </summary>
    public GameObject clouds;

    /// <summary>
    /// Found under the name "Blizzards". It stays inactive unless a block in SelectBackgrounds
    /// turns it on.
    /// </summary>
    public GameObject blizzard;

    void Start()
    {
        // Each Find call overwrites any Inspector value. GameObject.Find only returns active
        // objects, so each of these must be active in the scene when Start runs. If one is
        // missing, its field is null and the first use of it below throws a
        // NullReferenceException.
        background_1 = GameObject.Find("Background_1");
        background_2 = GameObject.Find("Background_2");
        clouds_1 = GameObject.Find("Clouds_1");
        clouds_2 = GameObject.Find("Clouds_2");
        clouds = GameObject.Find("Clouds");
        blizzard = GameObject.Find("Blizzards");
        // The blizzard has to be found while it is active, so it is switched off only after the
        // lookup. Blocks that use it switch it back on.
        blizzard.SetActive(false);

        // Must come after the lookups, because every block reads the fields set above.
        SelectBackgrounds();
    }

    /// <summary>
    /// The tests are separate ifs, not else-ifs, so a later matching block overwrites colours set
    /// by an earlier one. The method never reactivates the cloud group and never hides the
    /// blizzard, so calling it again keeps those changes from an earlier call.
    /// </summary>
    public void SelectBackgrounds()
    {
        // Chapter tests use Contains, while boss, run and special levels use Equals and need the
        // exact stored name.
        string level_name = PlayerPrefs.GetString("Level_Name");

        //CHAPTER 1
        if (level_name.Contains("Level_1"))
        {
            // Chapter 1 sets the sprite once for all of its levels, before the number test picks
            // the tint.
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");

            // Substring(8) takes what follows the eight-character prefix "Level_1_", so
            // "Level_1_12" gives "12". Levels 1 to 8 get the first look and 9 upward get the
            // second. int.Parse throws if that remainder is not a whole number, and every chapter
            // repeats this test.
            if (int.Parse(PlayerPrefs.GetString("Level_Name").Substring(8)) <= 8)
            {
                // Early chapter-1 levels only retint the backgrounds and leave the cloud colours
                // as the scene has them.
                background_1.GetComponent<SpriteRenderer>().color = new Color32(227, 128, 155, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(227, 128, 155, 255);
            }
            else
            {
                // Later chapter-1 levels darken the backgrounds and recolour the clouds. Boss_1
                // and Run_1 reuse exactly these values.
                background_1.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
            }

            // Must stay after the number test. "Level_1_1" first gets the levels-1-to-8 tint, then
            // this block resets both backgrounds to white. Because SpriteRenderer multiplies the
            // sprite by its colour, white shows the sprite untinted.
            if (PlayerPrefs.GetString("Level_Name").Equals("Level_1_1"))
            {
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
        }

        //CHAPTER 2
        if (level_name.Contains("Level_2"))
        {
            // In chapter 2 the number test also chooses the sprite, unlike chapter 1, where the
            // sprite is set before the test.
            if (int.Parse(PlayerPrefs.GetString("Level_Name").Substring(8)) <= 8)
            {
                // Levels 1 to 8 swap the cloud group for the blizzard; Boss_2 and Run_2 make the
                // same pair of changes. The two cloud objects are not recoloured on this path.
                clouds.SetActive(false);
                blizzard.SetActive(true);
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
            }
            else
            {
                // Later chapter-2 levels keep the early-level tint but change the sprite and leave
                // the clouds visible.
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
                // An alpha of 100 out of 255 makes the clouds partly see-through. Both chapter-4
                // looks, Boss_4 and Run_4 also use alpha 100.
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
            }
        }

        //CHAPTER 3
        if (level_name.Contains("Level_3"))
        {
            if (int.Parse(PlayerPrefs.GetString("Level_Name").Substring(8)) <= 8)
            {
                // Levels 1 to 8 hide the cloud group but do not turn on the blizzard.
                clouds.SetActive(false);
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Desert");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Desert");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
            else
            {
                // Sets the clouds to opaque white, which removes any tint the scene gave them.
                // Boss_3 and Run_3 repeat this look.
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
        }

        //CHAPTER 4
        if (level_name.Contains("Level_4"))
        {
            // Both halves of chapter 4 recolour the clouds, with the same alpha of 100 but
            // different tints.
            if (int.Parse(PlayerPrefs.GetString("Level_Name").Substring(8)) <= 8)
            {
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(219, 104, 0, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(219, 104, 0, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(223, 169, 87, 100);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(223, 169, 87, 100);
            }
            else
            {
                // Boss_4 and Run_4 copy this later-level look.
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
            }
        }

        //CHAPTER 5
        if (level_name.Contains("Level_5"))
        {
            // Chapter 5 uses the same sprite for both halves; only the background and cloud tints
            // tell levels 1 to 8 apart from later ones.
            if (int.Parse(PlayerPrefs.GetString("Level_Name").Substring(8)) <= 8)
            {
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 173, 232, 255);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 173, 232, 255);
            }
            else
            {
                // Boss_5 and Run_5 reuse these red tints.
                background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
                background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
                background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
                background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
                clouds_1.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
                clouds_2.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
            }
        }

        //BOSS
        if (level_name.Equals("Boss_1"))
        {
            // Each boss level copies one chapter look. Boss_1, Boss_3, Boss_4 and Boss_5 take the
            // later-level look of their chapter, and Boss_2 takes the levels-1-to-8 look of
            // chapter 2.
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
        }

        // Matches the chapter-2 early-level block, including hiding the clouds and showing the
        // blizzard.
        if (level_name.Equals("Boss_2"))
        {
            clouds.SetActive(false);
            blizzard.SetActive(true);
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
        }

        if (level_name.Equals("Boss_3"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }

        if (level_name.Equals("Boss_4"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
        }

        if (level_name.Equals("Boss_5"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
        }

        //RUN
        if (level_name.Equals("Run_1"))
        {
            // Run levels repeat the boss blocks value for value. Changing one chapter's look
            // therefore means editing three places: the chapter block, its boss block and its run
            // block.
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(120, 57, 82, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(136, 153, 153, 255);
        }

        // Same as Boss_2: the clouds are hidden and the blizzard is shown.
        if (level_name.Equals("Run_2"))
        {
            clouds.SetActive(false);
            blizzard.SetActive(true);
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Lvl_1");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(154, 238, 255, 255);
        }

        if (level_name.Equals("Run_3"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Plage");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }

        if (level_name.Equals("Run_4"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Grotte_Lac");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
        }

        if (level_name.Equals("Run_5"))
        {
            background_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
            background_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Background/Background_Chap5");
            background_1.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
            background_2.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 255);
            clouds_1.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
            clouds_2.GetComponent<SpriteRenderer>().color = new Color32(251, 46, 46, 255);
        }

        //OTHER
        if (level_name.Equals("Noel"))
        {
            // Only shows the blizzard; sprites, colours and clouds keep their scene values.
            blizzard.SetActive(true);
        }

        if (level_name.Equals("Nebuleuse"))
        {
            // Only hides the cloud group; everything else keeps its scene values.
            clouds.SetActive(false);
        }
    }
}
