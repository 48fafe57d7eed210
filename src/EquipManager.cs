/*
 * Refreshes the equipment canvas by switching it off and on; the static reference is assigned only
 * in Start.
 */
using UnityEngine;

public class EquipManager : MonoBehaviour {

	public static EquipManager script;

	public GameObject canvasEquip;

	void Start()
	{
		script = this;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	public void atualizaEquips()
	{
		canvasEquip.SetActive (false);
		canvasEquip.SetActive (true);
	}
}
