using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnergyShield : MonoBehaviour 
{
	public GameObject sprite;
	public static EnergyShield script;

	void Awake()
	{
		script = this;
	}

	public void chamaEscudo()
	{
		Debug.Log ("chamou Escudo");
		// Restarting by name keeps a second shield from being ended by the first one's timer.
		StopCoroutine ("ativaEscudo");
		StartCoroutine ("ativaEscudo");

	}
	IEnumerator ativaEscudo()
	{
		// Lasts 5 s per shield level; at level 0 the wait is zero and the shield drops on the next
		// frame.
		float tempo = PlayerPrefs.GetInt ("energyShieldLevel") * 5f;

		sprite.SetActive (true);
		PlayerStats.script.invencivel = true;
		yield return new WaitForSeconds (tempo);
		sprite.SetActive (false);
		PlayerStats.script.invencivel = false;
	}

}
