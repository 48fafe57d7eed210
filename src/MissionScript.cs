/*
 * Drives one mission panel. Each time it is enabled, it reads the running mission's state from
 * PlayerPrefs, shows the rewards, days left and progress, and marks the mission failed once the
 * day limit has passed. completeMission pays out exp to the active pet and adds chips, medals and
 * food to the PlayerPrefs totals, then ends the mission through MissionControler and hides the
 * panel. addMissionPart lowers the stored goal by one when the reported MissionType equals this
 * panel's own type.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
public class MissionScript : MonoBehaviour {

    [Header("cheat")]
    public bool _completeMission;
    //cronometro
    public int daysToComplete;
    int remainingDays;
    public Text daysToCompleteText;
    //premio
    public int premioChips;
    public Text premio1Text;
    public Text itemPremioText;
    public int meatPrize;
    public int chickenPrize;
    public int leafPrize;
    public int mushPrize;
    public int potionPrize;
    //dia de inicio
    public Text startingDayText;
    //exp
    public int exp;
    public Text expText;

    public int medals;
    public Text medalsText;





    //missao
    public MissionType missionType;
    /// <summary>
    /// The number of matching events needed; it is also the slider's maximum and the value
    /// createMission stores as the starting goal.
    /// </summary>
    public int quantidade;
    int missionGoal;
    public GameObject completeButton;

    [HideInInspector]
    public bool missionFailed;
    public GameObject missionFailedButton;

    public Slider progressSlider;

    void OnEnable()
    {

        startingDayText.text = "day " + PlayerPrefs.GetInt("startDayMission").ToString();
        // The stored goal is reloaded every time the panel opens; addMissionPart also counts down
        // from the stored goal.
        missionGoal = PlayerPrefs.GetInt("missionGoal");
        // A goal of zero or below means every required event has been counted, so the claim button
        // is shown.
        if (PlayerPrefs.GetInt("missionGoal") <= 0)
        {
            completeButton.SetActive(true);
        }
        else
        {
            completeButton.SetActive(false);
        }



        // The exp reward grows with the square of the player level: exp 50 at level 3 shows 59
        // EXP. completeMission pays out using the same formula.
        expText.text = (exp + (PlayerStats.script.level * PlayerStats.script.level)).ToString() +" EXP";
        // If several food prizes are above zero, the last one in this order sets the text.
        if (meatPrize > 0)
        {
            itemPremioText.text = meatPrize.ToString();
        }
        if (chickenPrize > 0)
        {
            itemPremioText.text = chickenPrize.ToString();
        }
        if (leafPrize > 0)
        {
            itemPremioText.text = leafPrize.ToString();
        }
        if (mushPrize > 0)
        {
            itemPremioText.text = mushPrize.ToString();
        }

        medalsText.text = medals.ToString();



        remainingDays = daysToComplete;
        // Days elapsed since the start day are taken off the allowance. With daysToComplete 5 and
        // a start on day 2, day 6 gives 1; day 7 gives 0 and the mission fails.
        remainingDays = remainingDays - (TimeControler.script.diaAtual - PlayerPrefs.GetInt("startDayMission"));
        daysToCompleteText.text = remainingDays.ToString();
        if (remainingDays < 1)
        {
            remainingDays = 0;
            daysToCompleteText.text = remainingDays.ToString();
            missionFailed = true;
            // Ending the mission here stops openMission from reopening this panel. The failed
            // button stays visible until createMission hides it again.
            MissionControler.script.endMission();
           
            missionFailedButton.SetActive(true);
           
        }

        //progress bar
        progressSlider.maxValue = quantidade;
        Debug.Log("Update mission");
        // The slider shows how many events are done. With quantidade 10 and 7 still stored as the
        // goal, it sits at 3.
        progressSlider.value = quantidade - PlayerPrefs.GetInt("missionGoal");
        Debug.Log(quantidade + " Initial goal");
        Debug.Log(PlayerPrefs.GetInt("missionGoal") + " atual goal");




        if (_completeMission)
        {
            completeMission();
        }
    }
    void Update () {
	
	}

    public void completeMission()
    {
        // The exp is added to the PlayerStats on the active pet, while the level used in the
        // formula is read from PlayerStats.script.
        MainPetControler.script.petAtivo.GetComponent<PlayerStats>().expToEarn += exp + (PlayerStats.script.level * PlayerStats.script.level);
        MainPetControler.script.petAtivo.GetComponent<PlayerStats>().adicionaExp();
        MainPetControler.script.createExpGainedLabel(exp + (PlayerStats.script.level * PlayerStats.script.level));
        MainPetControler.script.missionComplete.SetActive(true);

        // Each reward is added to the running total stored in PlayerPrefs under its own key.
        PlayerPrefs.SetInt("chips", PlayerPrefs.GetInt("chips") + premioChips);
        MainPetControler.script.createChipGainedLabel(premioChips);

        PlayerPrefs.SetInt("medals", PlayerPrefs.GetInt("medals") + medals);

        if (meatPrize > 0)
        {
            PlayerPrefs.SetInt("meat", PlayerPrefs.GetInt("meat") + meatPrize);
        }
        if (chickenPrize > 0)
        {
            PlayerPrefs.SetInt("chicken", PlayerPrefs.GetInt("chicken") + chickenPrize);
        }
        if (leafPrize > 0)
        {
            PlayerPrefs.SetInt("leaf", PlayerPrefs.GetInt("leaf") + leafPrize);
        }
        if (mushPrize > 0)
        {
            PlayerPrefs.SetInt("mush", PlayerPrefs.GetInt("mush") + mushPrize);
        }


        // The running flag is cleared before the panel deactivates itself.
        MissionControler.script.endMission();
        MainPetControler.script.missionComplete.SetActive(true);
        gameObject.SetActive(false);
    }

    public void addMissionPart(MissionType tipo)
    {
        // The goal is read from storage rather than from the field, so counts made while the panel
        // was closed carry over.
        missionGoal = PlayerPrefs.GetInt("missionGoal");
        // Each branch counts only when the reported type equals this panel's type; any other event
        // leaves the goal unchanged. The goal can drop below zero, and OnEnable still treats that
        // as complete.
        if (tipo == MissionType.eatAny && missionType == MissionType.eatAny)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }
        if (tipo == MissionType.eatMeat && missionType == MissionType.eatMeat)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }
        if (tipo == MissionType.eatChicken && missionType == MissionType.eatChicken)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }
        if (tipo == MissionType.eatLeaf && missionType == MissionType.eatLeaf)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }
        if (tipo == MissionType.eatMush && missionType == MissionType.eatMush)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }

        if (tipo == MissionType.battle && missionType == MissionType.battle)
        {
            missionGoal--;
            PlayerPrefs.SetInt("missionGoal", missionGoal);
        }


    }
}
