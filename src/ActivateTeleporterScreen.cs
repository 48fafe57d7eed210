/*
 * Shows the chip price for activating a teleporter and, if the saved chip total covers it, deducts
 * the price and activates that teleporter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateTeleporterScreen : MonoBehaviour {
	/// <summary>
	/// Hidden from the Inspector, so both this price and teleporter must be set by code before the
	/// screen is enabled, because OnEnable prints the price.
	/// </summary>
	[HideInInspector]
	public int precoActivate;
	public Text precoText;
	[HideInInspector]
	public GameObject teleporter;
	// Use this for initialization
	
	void OnEnable(){
		precoText.text = precoActivate.ToString () + " Chips";
	}
	
	public void activate(){
		// With too few chips nothing happens and no message is shown.
		if (PlayerPrefs.GetInt ("chips") >= precoActivate) {
			int valor = PlayerPrefs.GetInt ("chips");
			valor -= precoActivate;
			PlayerPrefs.SetInt ("chips", valor);
			teleporter.GetComponent<Teleporter> ().activateTeleporter ();
		}
	}
}
