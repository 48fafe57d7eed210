/*
 * Shows how much of each battle resource the player has saved in PlayerPrefs. It refreshes on
 * enable and whenever BattleChipScript.retrieve calls it through the static script.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleItemDisplay : MonoBehaviour {
	public Text meatTx;public Text chickenTx;public Text leafTx; public Text mushTx; public Text bitsTx; public Text medalsTx;
	public static BattleItemDisplay script ;
	// Use this for initialization
	void Start () {
		// This is set only in Start, so retrieve cannot reach this display until it has started.
		script = this;
	}
	
	void OnEnable(){
		updateDisplay ();
	}
	public void updateDisplay(){
		meatTx.text = PlayerPrefs.GetInt ("meat").ToString ();
		chickenTx.text = PlayerPrefs.GetInt ("chicken").ToString ();
		leafTx.text = PlayerPrefs.GetInt ("leaf").ToString ();
		mushTx.text = PlayerPrefs.GetInt ("mush").ToString ();
		bitsTx.text = PlayerPrefs.GetInt ("chips").ToString ();
		// Medals are shown against a fixed cap of 50, which is not enforced here.
		medalsTx.text = PlayerPrefs.GetInt ("medals").ToString () + "/50";

	}
}
