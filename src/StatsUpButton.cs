/*
 * Shows the button only while the saved skillPoints are above 0, checking every physics step; it
 * also reads the chosen "slot" on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsUpButton : MonoBehaviour {


	public GameObject button;
	public int slot;
	private void OnEnable() {
		slot = PlayerPrefs.GetInt("slot");
	}
	void FixedUpdate () {
		if (PlayerPrefs.GetInt("skillPoints" ) <= 0)
		{
			button.SetActive(false);
		}
		else{
			button.SetActive(true);
		}
	}
}
