/*
 * Spawns copies of a prefab at this object's position and detaches them. The template is marked to
 * deactivate on timeout, while each copy is switched to be destroyed.
 */
using UnityEngine;

public class EffectSkillPref : MonoBehaviour 
{
	public GameObject pref;
	private GameObject clone;
	// Use this for initialization
	void Start () 
	{
		pref.GetComponent<DestroiComTempo> ().desativa = true;
	}
	
	
	public void criaEffect(GameObject pos)
	{
		clone = Instantiate(pref.gameObject, gameObject.transform);

		// Unparenting keeps the world position, so the effect stays where it spawned even if this
		// object moves.
		clone.transform.SetParent (null);
		clone.SetActive (true);
		if(clone.GetComponent<DestroiComTempo>())
			clone.GetComponent<DestroiComTempo>().desativa = false;
	}
}
