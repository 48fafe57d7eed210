/*
 * Removes its object tempo seconds after each enable, either by deactivating it or by destroying
 * it. resetTime restarts that countdown from zero.
 */
using System.Collections;
using UnityEngine;

public class DestroiComTempo : MonoBehaviour 
{
	public bool desativa;
	public float tempo;

	// Use this for initialization
	void OnEnable () 
	{
		StartCoroutine ("destroi");
	}
	IEnumerator destroi()
	{
		yield return new WaitForSeconds(tempo);

		if (desativa)
			gameObject.SetActive (false);
		else
			Destroy (gameObject);
	}

	public void resetTime()
	{
		StopAllCoroutines ();
		StartCoroutine ("destroi");
	}
}
