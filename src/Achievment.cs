/*
 * A badge in the achievements list: each time it is enabled it first unlocks itself when its goal
 * is met, then colors its button white if unlocked or black if not. Its goals are a day count, a
 * pet level or 100 kills of one monster kind. The unlock flag is saved in PlayerPrefs under the
 * GameObject's own name, so that name must exactly match one of the strings tested in
 * validadeAchiev. Opening a badge shows its texts and tooltip and closes the badge opened before
 * it, through the shared static activeAchiev.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievment : MonoBehaviour {
	public string nomeAchiev;
	public string howToUnlock;
	public Text nameText;
	public Text howToUnlockText;
	public Button buttonAchiev;
	public GameObject toolTip;
	/// <summary>
	/// Shared by every badge and holds the one opened last. closeAchiev does not clear it, so the
	/// next openAchiev may close a badge that is already closed, which is harmless.
	/// </summary>
	public static GameObject activeAchiev;
	// Use this for initialization
	void Start () {
		UpdateText ();
	}

	void OnEnable() {

		// Validation runs before checkAchiev so that a goal reached since the last visit already
		// shows white on this same enable.
		validadeAchiev ();
		checkAchiev ();
		toolTip.SetActive (false);

	}
	public void UpdateText(){
		nameText.text = nomeAchiev;
		howToUnlockText.text = howToUnlock;
	}

	public void openAchiev(){
		Debug.Log ("opening achiev");
		// Reopening the badge that is already open closes it and then shows it again.
		if (activeAchiev != null) {
			activeAchiev.GetComponent<Achievment> ().closeAchiev ();
			Debug.Log ("activeachived");
		}
		nameText.gameObject.SetActive (true);
		howToUnlockText.gameObject.SetActive (true);

		activeAchiev = this.gameObject;
		toolTip.SetActive (true);
	}
	public void closeAchiev() {
		nameText.gameObject.SetActive (false);
		howToUnlockText.gameObject.SetActive (false);

		toolTip.SetActive (false);
	}

	public void checkAchiev() {
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so a badge never earned shows
		// black.
		if (PlayerPrefs.GetInt (this.gameObject.name) >= 1) {
			buttonAchiev.gameObject.GetComponent<Image> ().color = Color.white;
		} else {
			buttonAchiev.gameObject.GetComponent<Image> ().color = Color.black;
		}
	}

	/// <summary>
	/// This only ever writes 1 and never clears the flag, so a badge stays earned even if the
	/// counter later drops. A name that matches no branch writes nothing. Thresholds are inclusive:
	/// for "50days", diaAtual 49 leaves the flag unset and 50 sets it.
	/// </summary>
	public void validadeAchiev() {
		if (this.gameObject.name == "10days") {
			if (TimeControler.script.diaAtual >= 10) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		} 

		if (this.gameObject.name == "50days") {
			if (TimeControler.script.diaAtual >= 50) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "100days") {
			if (TimeControler.script.diaAtual >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "500days") {
			if (TimeControler.script.diaAtual >= 500) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "level50") {
			if (PlayerStats.script.level >= 50) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "level150") {
			if (PlayerStats.script.level >= 150) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "level300") {
			if (PlayerStats.script.level >= 300) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "aeroKillsAchiev") {
			// Kill counters are read from the keys MonsterStats counts, e.g. badge
			// "florestKillsAchiev" reads "florestKills".
			if (PlayerPrefs.GetInt("aeroKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "dragonKillsAchiev") {
			if (PlayerPrefs.GetInt("dragonKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "aquaticKillsAchiev") {
			if (PlayerPrefs.GetInt("aquaticKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "darkKillsAchiev") {
			if (PlayerPrefs.GetInt("darkKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "florestKillsAchiev") {
			if (PlayerPrefs.GetInt("florestKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "fightKillsAchiev") {
			if (PlayerPrefs.GetInt("fightKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

		if (this.gameObject.name == "machineKillsAchiev") {
			if (PlayerPrefs.GetInt("machineKills") >= 100) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			}
		}

	}
}
