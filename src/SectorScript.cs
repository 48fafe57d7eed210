/*
 * Handles each sector when it is enabled: it saves itself as the current sector unless its name
 * contains "Battle". After short delays it updates labels, music and the set of active sectors,
 * then moves the active pet to the sector's start point. A sector whose name contains "Market"
 * also restores 1000 HP per second. Quitting, or calling checkNoFight outside a battle, resets the
 * saved sector to index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SectorScript : MonoBehaviour {

	[HideInInspector]
	public int sectorId;
	public string sectorName, worldName;
	public Text sectorNameTx, worldNameTx;
	public GameObject posInicialSector;
	public AudioClip musicSector;

	public GameObject mapSection, audioObject;


	private void OnEnable() {
		
		
		// startEnable runs at 1.3 s and the pet transfer at 1.5 s, so labels and other sectors are
		// handled before the pet moves.
		Invoke("startEnable", 1.3f);

		if (!gameObject.name.Contains("Battle"))
		{
			PlayerPrefs.SetInt("sectorSaved", sectorId);
		}

		Invoke("transferPetToSector", 1.5f);
		StartCoroutine(regenCentralMarket());
	}

	IEnumerator regenCentralMarket()
	{
		yield return new WaitForSeconds(2f);
		while (true)
		{
			// The loop runs for every sector while it is enabled, but only a "Market" sector
			// heals; disabling the sector stops the coroutine.
			yield return new WaitForSeconds(1f);
			if (gameObject.name.Contains("Market"))
			{
				PlayerStats.script.vidaAtual += 1000;
			}
		}
	}
	public void transferPetToSector()
	{
		if (MainPetControler.script.petAtivo != null)
		{
			if (!gameObject.name.Contains("Battle"))
			{
				MainPetControler.script.petAtivo.transform.position = posInicialSector.transform.position;
				Debug.Log("Transfer pet to sector");
			}
		}
	}

	public void startEnable()
	{
		updateWorld();
		MainMusic.script.somAmbiente = musicSector;
		// Ambient music is set unconditionally here, after updateWorld's chanceMusic has set it
		// only outside battle.
		MainMusic.script.TerminaBattle();
	}
	private void OnApplicationQuit() 
	{
		PlayerPrefs.SetInt("sectorSaved", 1);
	}
	public void checkNoFight()
	{
		if (!MainPetControler.script.petAtivo.GetComponent<BattleScript>().iniciouBatalha)
		{
			Debug.Log("check no fight");
			PlayerPrefs.SetInt("sectorSaved", 1);
			// Child index 1 is the fallback sector, the same value stored on quit.
			MainPetControler.script.petAtivo.transform.position = SectorManager.script.paiSectors.transform.GetChild(1).GetComponent<SectorScript>().posInicialSector.transform.position;
		}
	}
	public void updateWorld()
	{
		deactivateOtherSectors();

		if (!gameObject.name.Contains("Battle"))
		{
			sectorNameTx.text = sectorName;
			worldNameTx.text = worldName;
		}
		chanceMusic();
	}

	public void deactivateOtherSectors()
	{
		// Entering the battle sector leaves the other sectors active, so the one it was entered
		// from stays loaded. Any other sector deactivates every sibling but itself.
		if (sectorId == SectorManager.script.battleSector.GetComponent<SectorScript>().sectorId)
		{
			return;
		}
		foreach (Transform child in SectorManager.script.paiSectors.transform)
		{
			if (child.GetComponent<SectorScript>().sectorId != sectorId)
			{
				child.gameObject.SetActive(false);
			}
		}
	}
	public void updateSectorName()
	{
		sectorNameTx.text = sectorName;
		worldNameTx.text = worldName;
		chanceMusic();
	}

	
	public void chanceMusic()
	{
		if (!MainPetControler.script.petAtivo.GetComponent<BattleScript>().iniciouBatalha)
		{
			MainMusic.script.somAmbiente = musicSector;
		}
	}
}
