/*
 * A warp point between sectors. Entering its trigger outside battle draws the player to it and
 * shows the warp button, which opens either the warp screen or, if the teleporter is not yet
 * activated, the activation screen. Activation is stored in PlayerPrefs under a key built from the
 * source and target sector names. Warping saves the target sector, moves the player there and
 * hides the current sector.
 */
using UnityEngine;
using System.Collections;

public class Teleporter : MonoBehaviour 
{
	[HideInInspector]
	public string teleporterName;
		
	public GameObject warpDecideScreen, activateDecideScreen, sectorToTeleport;
	
	[HideInInspector]
	public GameObject digimon;
	
	public GameObject teleporterGlobe;
	public GameObject mapImage;
	
	public int priceToActivate;
	public bool activated;
	
	
	public bool unlockWithLastEgg;
    // Use this for initialization
	void Awake () 
	{
		if(transform.parent.GetComponent<SectorScript>())
		{		
			// The key joins the parent sector's name with the target object's name. Without a
			// parent SectorScript this block is skipped, and activated keeps its Inspector value.
			teleporterName = transform.parent.GetComponent<SectorScript>().sectorName + sectorToTeleport.gameObject.name;
			
			if(PlayerPrefs.GetInt("teleporter" + teleporterName) == 1)
			{
				teleporterGlobe.SetActive(true);
				activated = true;
			}else
			{
				activated = false;
			}
			
			
		}
	}
	
	
	
	void Start () 
	{
		// Only teleporters flagged unlockWithLastEgg depend on the greenEgg count; all others keep
		// their state.
		if(unlockWithLastEgg)
		{
			if(PlayerPrefs.GetInt("greenEgg") >= 1)
			{
				this.gameObject.SetActive(true);
			}else
			{
				this.gameObject.SetActive(false);
			}
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// Ignored while the active pet is in battle. This is the only place digimon is set, so
		// warpRoutine relies on the player having entered here.
		if(col.gameObject.tag == "Player" && !MainPetControler.script.petAtivo.GetComponent<BattleScript>().iniciouBatalha)
		{
			col.gameObject.GetComponent<PlayerMoviment>().moveTo(gameObject.transform.position);
			digimon = col.gameObject;
			
			SectorManager.script.canvasButtonAcessWarp.SetActive(true);
			SectorManager.script.teleporterOn = this.gameObject;
			
		}
	}
	
		
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Leaving hides the button but does not clear teleporterOn.
			SectorManager.script.canvasButtonAcessWarp.SetActive(false);
		}
	}
	
	public void abreWarpDecideScreen()
	{
		if(activated)
		{
			warpDecideScreen.GetComponent<WarpDecideScreen>().teleporter = gameObject;
			warpDecideScreen.SetActive(true);
		}else
		{
			activateDecideScreen.GetComponent<ActivateTeleporterScreen>().teleporter = gameObject;
			activateDecideScreen.GetComponent<ActivateTeleporterScreen>().precoActivate = priceToActivate; 
			activateDecideScreen.SetActive(true);
		}
		
		if(mapImage != null)
		{
			mapImage.SetActive(true);
		}
		
		
	}
	
	
	public void warpYes()
	{
		StartCoroutine(warpRoutine());
			
	}
	IEnumerator warpRoutine()
	{
		// Saves the target sector id, then gives the loading screen 0.8 seconds before anything
		// moves.
		PlayerPrefs.SetInt("sectorSaved",sectorToTeleport.GetComponent<SectorScript>().sectorId);
		
		LoadingScreenAnim.script.openLoading();
		yield return new WaitForSeconds(0.8f);
		
		// Walking stays off until canWalk runs two seconds later.
		MainPetControler.script.petAtivo.GetComponent<PlayerMoviment>().podeAndar = false;
		digimon.transform.position = sectorToTeleport.GetComponent<SectorScript>().posInicialSector.transform.position;
		sectorToTeleport.SetActive(true);
		MainPetControler.script.teleportSound.SetActive(true);
				
		// Hides the sector that contains this teleporter, after the target sector has been shown.
		gameObject.transform.parent.gameObject.SetActive(false);
		
		SectorManager.script.sectorAtual = sectorToTeleport;
		SectorManager.script.sectorAtual.GetComponent<SectorScript>().chanceMusic();
		SectorManager.script.saveSector();
		// A warp into sector id 1 also reloads the "world" scene.
		if(sectorToTeleport.GetComponent<SectorScript>().sectorId == 1)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("world");
		}
		Invoke("canWalk",2f);
	}
	
	public void activateTeleporter()
	{
		// This stored flag lets Awake restore the globe and the activated state on later loads.
		PlayerPrefs.SetInt("teleporter" + teleporterName, 1);
		
		teleporterGlobe.SetActive(true);
		activated = true;
		activateDecideScreen.SetActive(false);
		
		MainPetControler.script.teleporterActivated.SetActive(true);
		// Brings the warp button back 4.5 seconds later.
		Invoke("openButtonAccess",4.5f);
		
	}
	public void canWalk()
	{
		MainPetControler.script.petAtivo.GetComponent<PlayerMoviment>().podeAndar = true;
		
	}
	
	public void openButtonAccess()
	{
		SectorManager.script.canvasButtonAcessWarp.SetActive(true);
		
	}
}
