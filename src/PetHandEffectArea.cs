/*
 * After a two-second delay, spawns a felicidadePref copy at this object's spot every half second,
 * up to 500 copies per enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetHandEffectArea : MonoBehaviour {

	public GameObject felicidadePref;
	GameObject clone;
	int quantidade;

	private void OnEnable() {
		// The count resets on every enable. Deactivating the object stops the coroutine, so
		// re-enabling starts a fresh run of 500.
		quantidade = 500;
		StartCoroutine("criaFelicidades");
	}

	void Update () 
	{
	}
	
	IEnumerator criaFelicidades()
	{
		yield return new WaitForSeconds(2f);
		while (quantidade > 0)
		{
			// This object's position is read as screen coordinates and converted to world space.
			clone = Instantiate(felicidadePref.gameObject, Camera.main.ScreenToWorldPoint(gameObject.transform.position), Quaternion.identity);
			clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y,-180f);
			clone.SetActive(true);
			quantidade--;
			yield return new WaitForSeconds(.5f);
		}
	}
}
