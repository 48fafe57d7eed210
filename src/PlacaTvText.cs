using UnityEngine;
using UnityEngine.UI;

public class PlacaTvText : MonoBehaviour {

	public GameObject button;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shows the button when the player enters the trigger, but not while the active pet is in a
	/// battle.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player" && !MainPetControler.script.petAtivo.GetComponent<BattleScript>().iniciouBatalha)
		{
			button.SetActive(true);
		}
	}
}
