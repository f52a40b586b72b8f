/*
 * Unlocks and shows a story report on the results screen, chosen by the text of the LevelName
 * label. Every frame, Update matches that text against a fixed list. On a match it shows the
 * notification and saves the NotifReport and numbered Report flags. On the first frame it also
 * narrows AllReports from the container to the child named after the report. BtnReport and
 * BtnReportClose then animate that child.
 */
using UnityEngine;
using UnityEngine.UI;

public class Report_EndLevel : MonoBehaviour
{
    public GameObject NotifReport;
    public GameObject AllReports;

    public Text ReportName;
    public Text LevelName;

    public Transform PositionSpawnReport;

    public int TimerReport = 1;

    // Use this for initialization
    private void Start()
    {
        // The notification is hidden by default and only reappears when Update finds a level that
        // has a report.
        NotifReport.SetActive(false);
    }

    private void Update()
    {
        // Level_1_1 unlocks Report 2. These checks repeat every frame and write the same values
        // again. A level missing from the list leaves the notification hidden and ReportName at
        // its existing text.
        if (LevelName.text.Equals("Level_1_1"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 2";
            PlayerPrefs.SetInt("Report2", 1);
        }

        if (LevelName.text.Equals("Level_1_2"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 3";
            PlayerPrefs.SetInt("Report3", 1);
        }

        if (LevelName.text.Equals("Level_1_8"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 4";
            PlayerPrefs.SetInt("Report4", 1);
        }

        if (LevelName.text.Equals("Level_1_15"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 5";
            PlayerPrefs.SetInt("Report5", 1);
        }

        if (LevelName.text.Equals("Boss_1"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 6";
            PlayerPrefs.SetInt("Report6", 1);
        }

        if (LevelName.text.Equals("Level_2_1"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 7";
            PlayerPrefs.SetInt("Report7", 1);
        }

        if (LevelName.text.Equals("Level_2_8"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 8";
            PlayerPrefs.SetInt("Report8", 1);
        }

        if (LevelName.text.Equals("Level_2_15"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 9";
            PlayerPrefs.SetInt("Report9", 1);
        }

        if (LevelName.text.Equals("Boss_2"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 10";
            PlayerPrefs.SetInt("Report10", 1);
        }

        if (LevelName.text.Equals("Level_3_9"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 11";
            PlayerPrefs.SetInt("Report11", 1);
        }

        if (LevelName.text.Equals("Boss_3"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 12";
            PlayerPrefs.SetInt("Report12", 1);
        }

        if (LevelName.text.Equals("Level_4_9"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 13";
            PlayerPrefs.SetInt("Report13", 1);
        }

        if (LevelName.text.Equals("Boss_4"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 14";
            PlayerPrefs.SetInt("Report14", 1);
        }

        if (LevelName.text.Equals("Level_5_1"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 15";
            PlayerPrefs.SetInt("Report15", 1);
        }

        if (LevelName.text.Equals("Level_5_8"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 16";
            PlayerPrefs.SetInt("Report16", 1);
        }

        if (LevelName.text.Equals("Level_5_15"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 17";
            PlayerPrefs.SetInt("Report17", 1);
        }

        if (LevelName.text.Equals("Boss_5"))
        {
            NotifReport.SetActive(true);
            PlayerPrefs.SetInt("NotifReport", 1);
            ReportName.text = "Report 18";
            PlayerPrefs.SetInt("Report18", 1);
        }

        // This runs once because TimerReport is then cleared. The checks above run first in the
        // same frame, so the lookup uses the name just set, for example "Report 6" after Boss_1. A
        // child with exactly that name must exist, and afterwards AllReports refers to the child,
        // not the container.
        if (TimerReport == 1)
        {
            AllReports = AllReports.transform.Find(ReportName.text).gameObject;
            TimerReport = 0;
        }
    }

    public void BtnReport()
    {
        // Rebind resets the animator so Report_Text plays from its first frame on every press,
        // after the report moves to the spawn point's x and y.
        AllReports.GetComponent<Animator>().Rebind();
        AllReports.transform.position = new Vector2(PositionSpawnReport.position.x, PositionSpawnReport.position.y);
        AllReports.GetComponent<Animator>().Play("Report_Text");
    }

    public void BtnReportClose()
    {
        // Plays the reverse animation on the same report child that BtnReport opened.
        AllReports.GetComponent<Animator>().Play("Report_Text_R");
    }
}
