/*
 * Warp choice screen. The pet cannot walk while it is open, and confirming starts the warp on the
 * teleporter that opened it and hides the sector map images.
 */
using UnityEngine;

public class WarpDecideScreen : MonoBehaviour 
{
	[HideInInspector]
	public GameObject teleporter;

	public GameObject imageSectorsParent;
	
	void OnEnable()
	{
		MainPetControler.script.petAtivo.GetComponent<PlayerMoviment>().podeAndar = false;
	}
	
	void OnDisable()
	{
		MainPetControler.script.petAtivo.GetComponent<PlayerMoviment>().podeAndar = true;
	}
	
	void Update () 
	{
	
	}
	
	public void entraSector()
	{
		// teleporter is set by Teleporter.abreWarpDecideScreen; if it is missing, nothing happens.
		if(teleporter == null)
		{
			return;
		}
		
				
		teleporter.GetComponent<Teleporter>().warpYes();
		foreach(Transform child in imageSectorsParent.transform)
		{
			child.gameObject.SetActive(false);	
		}
	}
	
	public void clearMap()
	{
		foreach(Transform child in imageSectorsParent.transform)
		{
			child.gameObject.SetActive(false);	
		}
	}
}
