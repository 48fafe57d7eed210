/*
 * In Awake, numbers each child of paiSectors by its order. In Start, activates the child whose
 * index is stored under "sectorSaved" and shows the sector name panel. It also saves the current
 * sector's id, passes warp requests to the active teleporter and toggles the name panel.
 */
using UnityEngine;

public class SectorManager : MonoBehaviour {

	public GameObject paiSectors;
	public static SectorManager script;
	public GameObject sectorAtual;
	public GameObject nameSectorCanvas;
	bool hideFlag;

	public GameObject canvasButtonAcessWarp;
	public GameObject teleporterOn;
	public SectorScript battleSector;
	void Awake () 
	{
		script = this;
		int i = 0;
		foreach (Transform child in paiSectors.transform)
		{
			child.GetComponent<SectorScript>().sectorId = i;
			i++;
		}
	}
	private void Start() 
	{
		loadSector();
		nameSectorCanvas.gameObject.SetActive(true);
	}

	public void openWarpDecideScreen()
	{
		teleporterOn.GetComponent<Teleporter>().abreWarpDecideScreen();
	}

	public void saveSector()
	{
		PlayerPrefs.SetInt("sectorSaved", sectorAtual.GetComponent<SectorScript>().sectorId);
	}
		
	public void loadSector()
	{
		Debug.Log("Ligando sector numero: " + PlayerPrefs.GetInt("sectorSaved").ToString());
		// A missing key reads as 0, so a first run opens the first child; a stored index past the
		// last child makes GetChild throw.
		sectorAtual = paiSectors.transform.GetChild(PlayerPrefs.GetInt("sectorSaved")).gameObject;
		sectorAtual.gameObject.SetActive(true);
		Debug.Log("ativou sector " + sectorAtual.gameObject.name);
	}
	public void hideSector()
	{
		
		// hideFlag starts false, so the first call hides the panel and the next call shows it
		// again.
		if (hideFlag)
		{
			nameSectorCanvas.SetActive(true);
			hideFlag = false;
		}
		else{
			nameSectorCanvas.SetActive(false);
			hideFlag = true;
		}
	}
}
