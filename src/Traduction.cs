/*
 * Fills UI Text components with strings looked up in the language saved in PlayerPrefs. Start
 * creates one LangSelector and then calls ChangerLangue, which sets that selector's language and
 * walks every Text field and array slot declared at the bottom of the class. Each assigned one
 * gets the resource stored under a fixed key. The fields are wired in the Inspector, and
 * unassigned single fields are skipped by null checks, so a copy placed in a scene fills only the
 * labels wired up there. All lookups go through the single langSelector instance, which every call
 * reuses.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the Text references, grouped by the scene comments, that ChangerLangue relabels; the only
/// thing it changes on them is their text.
/// </summary>
public class Traduction : MonoBehaviour
{
    /// <summary>
    /// Created in Start rather than where it is declared, and ChangerLangue uses it without a null
    /// check, so ChangerLangue must not run on this object before its Start has run.
    /// </summary>
    private LangSelector langSelector;

	// Start is called before the first frame update
	void Start()
    {
		// This has to come before the ChangerLangue call below, whose first line reads
		// langSelector.
		langSelector = new LangSelector();
		// Runs the relabel once as soon as the object starts, so every assigned label shows a
		// localized string from then on.
		ChangerLangue("english");
    }

    /// <summary>
    /// Sets the language, then writes langSelector.GetStringResource(key) into each assigned Text,
    /// with the key usually equal to the field name: Txt_Paused, for example, gets "Txt_Paused".
    /// Array slots share one key, so every Btn_Back slot gets "Btn_Back". The three Christmas slots
    /// reuse "Txt_CompenentGained", and Txt_LockLevelObject slots get per-level keys. It can be
    /// called again at any time after Start, and each call overwrites every label it reaches.
    /// </summary>
    public void ChangerLangue(string langue)
    {
        // The two calls run in this order on every call, english first and then the value saved
        // under the "Language" key. The lookups below use whatever language state LangSelector
        // holds after the second one.
        langSelector.SetLanguage("english");
        // The saved choice is read fresh on each call, so storing a new "Language" value and
        // calling this method again relabels everything in that language.
        langSelector.SetLanguage(PlayerPrefs.GetString("Language"));

        //Main Scene
        if(Btn_Play != null)
        {
            // Every block below follows this pattern: skip when the reference is empty, otherwise
            // replace the whole text with the looked-up resource. Anything already in the Text,
            // including text typed in the Inspector, is lost.
            Btn_Play.text = langSelector.GetStringResource("Btn_Play");
        }

        if (Btn_Report != null)
        {
            Btn_Report.text = langSelector.GetStringResource("Btn_Report");
        }

        if (Btn_Garage != null)
        {
            Btn_Garage.text = langSelector.GetStringResource("Btn_Garage");
        }

        //Map Select
        if (Btn_Back[0] != null)
        {
            // The array itself is indexed without a check, so Btn_Back must hold at least 11
            // slots, indices 0 to 10. A single slot may be left empty and is then skipped, and any
            // slot past index 10 keeps its own text.
            Btn_Back[0].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[1] != null)
        {
            Btn_Back[1].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[2] != null)
        {
            Btn_Back[2].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[3] != null)
        {
            Btn_Back[3].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[4] != null)
        {
            Btn_Back[4].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[5] != null)
        {
            Btn_Back[5].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[6] != null)
        {
            Btn_Back[6].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[7] != null)
        {
            Btn_Back[7].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[8] != null)
        {
            Btn_Back[8].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[9] != null)
        {
            Btn_Back[9].text = langSelector.GetStringResource("Btn_Back");
        }

        if (Btn_Back[10] != null)
        {
            Btn_Back[10].text = langSelector.GetStringResource("Btn_Back");
        }


        //EndLevelManager
        if (Btn_Menu != null)
        {
            Btn_Menu.text = langSelector.GetStringResource("Btn_Menu");
        }

        if(Btn_Next != null)
        {
            Btn_Next.text = langSelector.GetStringResource("Btn_Next");
        }

        if (Btn_Replay != null)
        {
            Btn_Replay.text = langSelector.GetStringResource("Btn_Replay");
        }

        // Btn_InfinitRun needs at least 5 slots, indices 0 to 4, and all of them get the same
        // "Btn_InfinitRun" string.
        if (Btn_InfinitRun[0] != null)
        {
            Btn_InfinitRun[0].text = langSelector.GetStringResource("Btn_InfinitRun");
        }

        if (Btn_InfinitRun[1] != null)
        {
            Btn_InfinitRun[1].text = langSelector.GetStringResource("Btn_InfinitRun");
        }

        if (Btn_InfinitRun[2] != null)
        {
            Btn_InfinitRun[2].text = langSelector.GetStringResource("Btn_InfinitRun");
        }

        if (Btn_InfinitRun[3] != null)
        {
            Btn_InfinitRun[3].text = langSelector.GetStringResource("Btn_InfinitRun");
        }

        if (Btn_InfinitRun[4] != null)
        {
            Btn_InfinitRun[4].text = langSelector.GetStringResource("Btn_InfinitRun");
        }

        //Garage
        if (Btn_Craft[0] != null)
        {
            // Btn_Craft needs at least 2 slots, and both get "Btn_Craft".
            Btn_Craft[0].text = langSelector.GetStringResource("Btn_Craft");
        }

        if (Btn_Craft[1] != null)
        {
            Btn_Craft[1].text = langSelector.GetStringResource("Btn_Craft");
        }

        if (Btn_Gear != null)
        {
            Btn_Gear.text = langSelector.GetStringResource("Btn_Gear");
        }

        if (Btn_Buy != null)
        {
            Btn_Buy.text = langSelector.GetStringResource("Btn_Buy");
        }



        //Option
        if (Txt_SelectLanguage != null)
        {
            // The options labels are looked up like the rest, so they switch language on the same
            // call that reads the new saved choice.
            Txt_SelectLanguage.text = langSelector.GetStringResource("Txt_SelectLanguage");
        }

        if(Txt_Options != null)
        {
            Txt_Options.text = langSelector.GetStringResource("Txt_Options");
        }

        //Core Scene
        if(Txt_Paused != null)
        {
            Txt_Paused.text = langSelector.GetStringResource("Txt_Paused");
        }

        if(Txt_Sensibility != null)
        {
            Txt_Sensibility.text = langSelector.GetStringResource("Txt_Sensibility");
        }

        if(Txt_Vibrate != null)
        {
            Txt_Vibrate.text = langSelector.GetStringResource("Txt_Vibrate");
        }

        //MapSelect
        if(Txt_SelectChapter != null)
        {
            Txt_SelectChapter.text = langSelector.GetStringResource("Txt_SelectChapter");
        }

        if (Txt_Chapter1 != null)
        {
            Txt_Chapter1.text = langSelector.GetStringResource("Txt_Chapter1");
        }

        if (Txt_Chapter2 != null)
        {
            Txt_Chapter2.text = langSelector.GetStringResource("Txt_Chapter2");
        }

        if (Txt_Chapter3 != null)
        {
            Txt_Chapter3.text = langSelector.GetStringResource("Txt_Chapter3");
        }

        if (Txt_Chapter4 != null)
        {
            Txt_Chapter4.text = langSelector.GetStringResource("Txt_Chapter4");
        }

        if (Txt_Chapter5 != null)
        {
            Txt_Chapter5.text = langSelector.GetStringResource("Txt_Chapter5");
        }

        if (Txt_FinishChapter1 != null)
        {
            Txt_FinishChapter1.text = langSelector.GetStringResource("Txt_FinishChapter1");
        }

        if (Txt_FinishChapter2 != null)
        {
            Txt_FinishChapter2.text = langSelector.GetStringResource("Txt_FinishChapter2");
        }

        if (Txt_FinishChapter3 != null)
        {
            Txt_FinishChapter3.text = langSelector.GetStringResource("Txt_FinishChapter3");
        }

        if (Txt_FinishChapter4 != null)
        {
            Txt_FinishChapter4.text = langSelector.GetStringResource("Txt_FinishChapter4");
        }

        if (Txt_FinishChapter5 != null)
        {
            Txt_FinishChapter5.text = langSelector.GetStringResource("Txt_FinishChapter5");
        }

        if (Txt_LockLevelObject[0] != null)
        {
            // Txt_LockLevelObject needs at least 15 slots, and the keys are not one per slot.
            // Slots 2 and 3 both get "Txt_LockAct1Level16", slots 4 and 5 get
            // "Txt_LockAct2Level10", slots 6 and 7 get "Txt_LockAct2Level16", and slots 10 and 11
            // get "Txt_LockAct3Level16". The order of objects in the Inspector array therefore
            // decides which lock message each one shows.
            Txt_LockLevelObject[0].text = langSelector.GetStringResource("Txt_LockAct1Level2");
        }

        if (Txt_LockLevelObject[1] != null)
        {
            Txt_LockLevelObject[1].text = langSelector.GetStringResource("Txt_LockAct1Level10");
        }

        if (Txt_LockLevelObject[2] != null)
        {
            Txt_LockLevelObject[2].text = langSelector.GetStringResource("Txt_LockAct1Level16");
        }

        if (Txt_LockLevelObject[3] != null)
        {
            Txt_LockLevelObject[3].text = langSelector.GetStringResource("Txt_LockAct1Level16");
        }

        if (Txt_LockLevelObject[4] != null)
        {
            Txt_LockLevelObject[4].text = langSelector.GetStringResource("Txt_LockAct2Level10");
        }

        if (Txt_LockLevelObject[5] != null)
        {
            Txt_LockLevelObject[5].text = langSelector.GetStringResource("Txt_LockAct2Level10");
        }

        if (Txt_LockLevelObject[6] != null)
        {
            Txt_LockLevelObject[6].text = langSelector.GetStringResource("Txt_LockAct2Level16");
        }

        if (Txt_LockLevelObject[7] != null)
        {
            Txt_LockLevelObject[7].text = langSelector.GetStringResource("Txt_LockAct2Level16");
        }

        if (Txt_LockLevelObject[8] != null)
        {
            Txt_LockLevelObject[8].text = langSelector.GetStringResource("Txt_LockAct3Level5");
        }

        if (Txt_LockLevelObject[9] != null)
        {
            Txt_LockLevelObject[9].text = langSelector.GetStringResource("Txt_LockAct3Level10");
        }

        if (Txt_LockLevelObject[10] != null)
        {
            Txt_LockLevelObject[10].text = langSelector.GetStringResource("Txt_LockAct3Level16");
        }

        if (Txt_LockLevelObject[11] != null)
        {
            Txt_LockLevelObject[11].text = langSelector.GetStringResource("Txt_LockAct3Level16");
        }

        if (Txt_LockLevelObject[12] != null)
        {
            Txt_LockLevelObject[12].text = langSelector.GetStringResource("Txt_LockAct4Level5");
        }

        if (Txt_LockLevelObject[13] != null)
        {
            Txt_LockLevelObject[13].text = langSelector.GetStringResource("Txt_LockAct4Level10");
        }

        if (Txt_LockLevelObject[14] != null)
        {
            // Slot 14 is the last one written, so any later slots keep their existing text.
            Txt_LockLevelObject[14].text = langSelector.GetStringResource("Txt_LockAct5Level10");
        }



        //GarageScene
        
        if(Txt_Sure != null)
        {
            // The garage labels have keys equal to their field names.
            Txt_Sure.text = langSelector.GetStringResource("Txt_Sure");
        }

        if(Txt_Price != null)
        {
            Txt_Price.text = langSelector.GetStringResource("Txt_Price");
        }

        if(Txt_YouAre != null)
        {
            Txt_YouAre.text = langSelector.GetStringResource("Txt_YouAre");
        }

        if (Txt_SelectYourItem != null)
        {
            Txt_SelectYourItem.text = langSelector.GetStringResource("Txt_SelectYourItem");
        }



        //Report Scene

        if (Txt_Report1 != null)
        {
            // The eighteen report texts each have their own key, Txt_Report1 through Txt_Report18,
            // numbered the same as the field.
            Txt_Report1.text = langSelector.GetStringResource("Txt_Report1");
        }

        if (Txt_Report2 != null)
        {
            Txt_Report2.text = langSelector.GetStringResource("Txt_Report2");
        }

        if (Txt_Report3 != null)
        {
            Txt_Report3.text = langSelector.GetStringResource("Txt_Report3");
        }

        if (Txt_Report4 != null)
        {
            Txt_Report4.text = langSelector.GetStringResource("Txt_Report4");
        }

        if (Txt_Report5 != null)
        {
            Txt_Report5.text = langSelector.GetStringResource("Txt_Report5");
        }

        if (Txt_Report6 != null)
        {
            Txt_Report6.text = langSelector.GetStringResource("Txt_Report6");
        }

        if (Txt_Report7 != null)
        {
            Txt_Report7.text = langSelector.GetStringResource("Txt_Report7");
        }

        if (Txt_Report8 != null)
        {
            Txt_Report8.text = langSelector.GetStringResource("Txt_Report8");
        }

        if (Txt_Report9 != null)
        {
            Txt_Report9.text = langSelector.GetStringResource("Txt_Report9");
        }

        if (Txt_Report10 != null)
        {
            Txt_Report10.text = langSelector.GetStringResource("Txt_Report10");
        }

        if (Txt_Report11 != null)
        {
            Txt_Report11.text = langSelector.GetStringResource("Txt_Report11");
        }

        if (Txt_Report12 != null)
        {
            Txt_Report12.text = langSelector.GetStringResource("Txt_Report12");
        }

        if (Txt_Report13 != null)
        {
            Txt_Report13.text = langSelector.GetStringResource("Txt_Report13");
        }

        if (Txt_Report14 != null)
        {
            Txt_Report14.text = langSelector.GetStringResource("Txt_Report14");
        }

        if (Txt_Report15 != null)
        {
            Txt_Report15.text = langSelector.GetStringResource("Txt_Report15");
        }

        if (Txt_Report16 != null)
        {
            Txt_Report16.text = langSelector.GetStringResource("Txt_Report16");
        }

        if (Txt_Report17 != null)
        {
            Txt_Report17.text = langSelector.GetStringResource("Txt_Report17");
        }

        if (Txt_Report18 != null)
        {
            Txt_Report18.text = langSelector.GetStringResource("Txt_Report18");
        }

        //First Message Report
        if (Txt_FirstMessage != null)
        {
            Txt_FirstMessage.text = langSelector.GetStringResource("Txt_FirstMessage");
        }



        //EndLevelManager
        if (Txt_Score != null)
        {
            // The label is replaced as a whole, so a score that other code wrote into Txt_Score is
            // overwritten by each call. Values meant to show in these end-of-level labels need to
            // be written after relabeling, or kept in a separate Text.
            Txt_Score.text = langSelector.GetStringResource("Txt_Score");
        }

        if (Txt_CompenentGained != null)
        {
            Txt_CompenentGained.text = langSelector.GetStringResource("Txt_CompenentGained");
        }

        if (Txt_HealtBonus != null)
        {
            Txt_HealtBonus.text = langSelector.GetStringResource("Txt_HealtBonus");
        }

        if (Txt_TotalCompenent != null)
        {
            Txt_TotalCompenent.text = langSelector.GetStringResource("Txt_TotalCompenent");
        }

        if (Txt_ReportUnlock != null)
        {
            Txt_ReportUnlock.text = langSelector.GetStringResource("Txt_ReportUnlock");
        }



        //EndLevelManager - ChristmasEvent
        if(Txt_TitleChristmasEvent != null)
        {
            Txt_TitleChristmasEvent.text = langSelector.GetStringResource("Txt_TitleChristmasEvent");
        }

        if (Txt_PresentGained != null)
        {
            Txt_PresentGained.text = langSelector.GetStringResource("Txt_PresentGained");
        }

        if (Txt_SkinChrismaxUnlock != null)
        {
            Txt_SkinChrismaxUnlock.text = langSelector.GetStringResource("Txt_SkinChrismaxUnlock");
        }

        if (Txt_CompenentGainedChrismas != null)
        {
            // The null test covers only the array. When it is assigned, slots 0, 1 and 2 are
            // written directly, so the array must then have at least 3 entries, none of them
            // empty. All three get the same string as Txt_CompenentGained above.
            Txt_CompenentGainedChrismas[0].text = langSelector.GetStringResource("Txt_CompenentGained");
        }

        if (Txt_CompenentGainedChrismas != null)
        {
            Txt_CompenentGainedChrismas[1].text = langSelector.GetStringResource("Txt_CompenentGained");
        }

        if (Txt_CompenentGainedChrismas != null)
        {
            Txt_CompenentGainedChrismas[2].text = langSelector.GetStringResource("Txt_CompenentGained");
        }

        // As with the score, any distance figure placed into Txt_Meter or Txt_BestMeter before
        // this call is replaced by the looked-up string.
        if (Txt_Meter != null)
        {
            Txt_Meter.text = langSelector.GetStringResource("Txt_Meter");
        }

        if (Txt_BestMeter != null)
        {
            Txt_BestMeter.text = langSelector.GetStringResource("Txt_BestMeter");
        }
    }

    //Main Scene
    public Text Btn_Play;
    /// <summary>
    /// Public so that the Inspector can fill them; a single field left empty is just passed over by
    /// ChangerLangue.
    /// </summary>
    public Text Btn_Report;
    public Text Btn_Garage;

    //Map Select
    public Text[] Btn_Back;

    //EndLevelManager
    public Text Btn_Menu;
    public Text Btn_Next;
    public Text Btn_Replay;

    /// <summary>
    /// Arrays are indexed by fixed position in ChangerLangue, so their Inspector length must reach
    /// the highest index used: 5 here, 11 for Btn_Back and 2 for Btn_Craft.
    /// </summary>
    public Text[] Btn_InfinitRun;

    //Garage
    public Text[] Btn_Craft;
    public Text Btn_Gear;
    public Text Btn_Buy;

    //Option
    public Text Txt_SelectLanguage;
    public Text Txt_Options;

    //Core Scene
    public Text Txt_Paused;
    public Text Txt_Sensibility;
    public Text Txt_Vibrate;

    //MapSelect
    public Text Txt_SelectChapter;

    /// <summary>
    /// The chapter titles and the FinishChapter texts pair with keys of the same name and number,
    /// for example Txt_Chapter3 with "Txt_Chapter3".
    /// </summary>
    public Text Txt_Chapter1;
    public Text Txt_Chapter2;
    public Text Txt_Chapter3;
    public Text Txt_Chapter4;
    public Text Txt_Chapter5;

    public Text Txt_FinishChapter1;
    public Text Txt_FinishChapter2;
    public Text Txt_FinishChapter3;
    public Text Txt_FinishChapter4;
    public Text Txt_FinishChapter5;

    /// <summary>
    /// Needs at least 15 entries. Entry i gets the lock message that ChangerLangue fixes for index
    /// i, not one chosen from the object itself.
    /// </summary>
    public Text[] Txt_LockLevelObject;

    //GarageScene
    
    public Text Txt_Sure;

    public Text Txt_Price;

    public Text Txt_YouAre;

    public Text Txt_SelectYourItem;



    //Report Scene

    public Text Txt_Report1;
    public Text Txt_Report2;
    public Text Txt_Report3;
    public Text Txt_Report4;
    public Text Txt_Report5;
    public Text Txt_Report6;
    public Text Txt_Report7;
    public Text Txt_Report8;
    public Text Txt_Report9;
    public Text Txt_Report10;
    public Text Txt_Report11;
    public Text Txt_Report12;
    public Text Txt_Report13;
    public Text Txt_Report14;
    public Text Txt_Report15;
    public Text Txt_Report16;
    public Text Txt_Report17;
    public Text Txt_Report18;

    //First Message Report
    public Text Txt_FirstMessage;



    //EndLevelManager

    public Text Txt_Score;

    public Text Txt_CompenentGained;

    public Text Txt_HealtBonus;

    public Text Txt_TotalCompenent;

    public Text Txt_ReportUnlock;



    //EndLevelManager - ChristmasEvent
    public Text Txt_TitleChristmasEvent;

    public Text Txt_PresentGained;

    public Text Txt_SkinChrismaxUnlock;

    /// <summary>
    /// When assigned, it needs at least 3 entries, none empty, because ChangerLangue writes slots 0
    /// to 2 after checking only the array.
    /// </summary>
    public Text[] Txt_CompenentGainedChrismas;

    public Text Txt_Meter;

    public Text Txt_BestMeter;
}
