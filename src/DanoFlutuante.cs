/*
 * Holds a source object, accumulated damage and a body; scala only waits 0.1 seconds and the other
 * methods have empty bodies.
 */
using UnityEngine;
using System.Collections;

public class DanoFlutuante : MonoBehaviour 
{
	public GameObject objetoFonte;
	public int danoAcumulado;
	[HideInInspector]
	public Rigidbody2D body;

	void Awake()
	{
	}
	void OnEnable()
	{
	}
	IEnumerator scala()
	{
		yield return new WaitForSeconds (0.1f);
	}
	public void chamaScala()
	{
	}
}
