/*
 * A touch button that aims the auto-pilot teleporter at the active pet, saves the time and warps.
 * It hides itself when enabled unless at least one blueEgg is owned.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AutoPilot : MonoBehaviour , IPointerDownHandler {
	public void OnPointerDown(PointerEventData eventData) {
		// The teleporter's target is set before warpYes is called, so the warp moves the current
		// pet.
		MainPetControler.script.autoPilotTeleporter.GetComponent<Teleporter> ().digimon =MainPetControler.script.petAtivo.gameObject;
		TimeControler.script.saveTime ();
		MainPetControler.script.autoPilotTeleporter.GetComponent<Teleporter> ().warpYes ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
		// A missing key reads as 0, so the button stays hidden until blueEgg has been saved above
		// zero.
		if (PlayerPrefs.GetInt ("blueEgg") <= 0) {
			this.gameObject.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
