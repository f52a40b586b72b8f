using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Control_InfinitRun : MonoBehaviour
{
    public int MeterSecond;
    public Text ShowMeterText;

    // Start is called before the first frame update
    void Start()
    {
        // Distance resets at every run start.
        PlayerPrefs.SetInt("MeterRun", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Paused.PausedGame == 0)
        {
            // Adds 3 per frame, so distance depends on frame rate: 60 fps gives 180 m per second.
            MeterSecond += 3;
            ShowMeterText.text = MeterSecond.ToString() + "m";

            PlayerPrefs.SetInt("MeterRun", MeterSecond);


        }

    }
    public void StopRun()
    {
        Plane.EndInfinitRun();
    }
}
