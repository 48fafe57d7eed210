/*
 * Forwards a press on this UI element to BattleChipManager's stopAim.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StopAim : MonoBehaviour, IPointerDownHandler
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
	
	public void OnPointerDown (PointerEventData data)
	{
        BattleChipManager.script.stopAim();
	}
	
	
}
