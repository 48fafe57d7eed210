/*
 * Picks, saves and ends one timed mission at a time, chosen from the children of missionsPai, each
 * of which carries a MissionScript. Its state lives in PlayerPrefs: playingMission marks a running
 * mission, missionAtualIndex holds its child index, startDayMission holds the start day from
 * TimeControler, and missionGoal holds the count still needed. Other objects reach this instance
 * through the static script field. They report progress with addMissionPart, which forwards to the
 * current child's MissionScript.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
public class MissionControler : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last MissionControler to wake is the one other objects reach.
    /// </summary>
    public static MissionControler script;
    public GameObject missionsPai;
    int missionIndexAtual;
    public GameObject missionIcon;

    void Awake () {
        script = this;
	}

    void OnEnable()
    {
        // This runs once, guarded by the missionUpdate1 flag, which the first load sets. Any
        // mission that was running before the flag existed gets cancelled.
        if (PlayerPrefs.GetInt("playingMission") == 1 && PlayerPrefs.GetInt("missionUpdate1") == 0)
        {
            PlayerPrefs.SetInt("playingMission", 0);
            missionIcon.SetActive(false);
        }
        PlayerPrefs.SetInt("missionUpdate1", 1);
        // Restores the saved index so that openMission and addMissionPart address the same child
        // that createMission chose before the reload.
        if (PlayerPrefs.GetInt("playingMission") == 1)
        {
            missionIndexAtual = PlayerPrefs.GetInt("missionAtualIndex");
            missionIcon.SetActive(true);
        }

    }

	void Update () {
	
	}

    public void createMission()
    {
        // Clears the failure and claim state left on every mission panel by an earlier round, so
        // only the new mission's own OnEnable decides what its panel shows.
        foreach (Transform child in missionsPai.transform)
        {
            child.gameObject.GetComponent<MissionScript>().missionFailedButton.SetActive(false);
            child.gameObject.GetComponent<MissionScript>().completeButton.SetActive(false);
            child.gameObject.GetComponent<MissionScript>().missionFailed = false;
        }
        // The integer overload of Random.Range excludes its upper bound, so with 5 children the
        // index runs from 0 to 4.
        int randomIndex = Random.Range(0, missionsPai.transform.childCount);
        missionIndexAtual = randomIndex;
        PlayerPrefs.SetInt("missionAtualIndex", randomIndex);
        missionIcon.SetActive(true);
        PlayerPrefs.SetInt("startDayMission", TimeControler.script.diaAtual);
        PlayerPrefs.SetInt("playingMission", 1);
        // missionGoal counts down with each matching event, while missionInitialGoal keeps the
        // starting quantidade; both begin equal.
        PlayerPrefs.SetInt("missionGoal", missionsPai.transform.GetChild(missionIndexAtual).gameObject.GetComponent<MissionScript>().quantidade);
        PlayerPrefs.SetInt("missionInitialGoal", missionsPai.transform.GetChild(missionIndexAtual).gameObject.GetComponent<MissionScript>().quantidade);
    }

    public void openMission()
    {
        if (PlayerPrefs.GetInt("playingMission") == 1)
        {
            // This only activates the panel; the panel's OnEnable then recomputes the days left
            // and the progress.
            missionsPai.transform.GetChild(missionIndexAtual).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Only the running flag and the icon are cleared; the stored goal and index stay as they are
    /// until createMission overwrites them.
    /// </summary>
    public void endMission()
    {
        missionIcon.SetActive(false);
        PlayerPrefs.SetInt("playingMission", 0);
    }

    public void addMissionPart(MissionType tipo)
    {
        missionsPai.transform.GetChild(missionIndexAtual).gameObject.GetComponent<MissionScript>().addMissionPart(tipo);
    }
}
