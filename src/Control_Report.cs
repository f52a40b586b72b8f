/*
 * Shows one report object for each of the eighteen slots whose saved ReportN flag equals 1 and
 * hides the rest. Start first forces Report1's flag on, then deactivates every slot, then
 * reactivates those flagged. The visible set therefore depends only on saved preferences, not on
 * how the objects were left in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Report : MonoBehaviour
{
    /// <summary>
    /// Each field must be assigned in the inspector; an unassigned one makes Start throw on its
    /// SetActive call.
    /// </summary>
    public GameObject    Report1, Report2, Report3, Report4, Report5 ,
   Report6, Report7, Report8, Report9, Report10,
   Report11, Report12, Report13, Report14, Report15,
   Report16, Report17, Report18;

    
    void Start(){
        // Written before the checks below, so the first report is visible even on a fresh save.
        PlayerPrefs.SetInt("Report1",1); //--- Rapport un toujours disponible
        Report1.SetActive(false);
        Report2.SetActive(false);
        Report3.SetActive(false);
        Report4.SetActive(false);
        Report5.SetActive(false);
        Report6.SetActive(false);
        Report7.SetActive(false);
        Report8.SetActive(false);
        Report9.SetActive(false);
        Report10.SetActive(false);
        Report11.SetActive(false);
        Report12.SetActive(false);
        Report13.SetActive(false);
        Report14.SetActive(false);
        Report15.SetActive(false);
        Report16.SetActive(false);
        Report17.SetActive(false);
        Report18.SetActive(false);

        //---- Show ALLLLLL REPORT
        if(PlayerPrefs.GetInt("Report1") == 1 ){    Report1.SetActive(true);    }
        // A missing key reads as 0, so reports never unlocked stay hidden; any value other than 1
        // counts as locked.
        if(PlayerPrefs.GetInt("Report2") == 1 ){    Report2.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report3") == 1 ){    Report3.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report4") == 1 ){    Report4.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report5") == 1 ){    Report5.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report6") == 1 ){    Report6.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report7") == 1 ){    Report7.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report8") == 1 ){    Report8.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report9") == 1 ){    Report9.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report10") == 1 ){    Report10.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report11") == 1 ){    Report11.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report12") == 1 ){    Report12.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report13") == 1 ){    Report13.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report14") == 1 ){    Report14.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report15") == 1 ){    Report15.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report16") == 1 ){    Report16.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report17") == 1 ){    Report17.SetActive(true);    }
        if(PlayerPrefs.GetInt("Report18") == 1 ){    Report18.SetActive(true);    }
    }
}
