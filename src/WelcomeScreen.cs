/*
 * After delay seconds, shows the welcome panel once. The stored "welcomeScreen" key keeps it
 * hidden on every later start.
 */
using UnityEngine;
using System.Collections;

public class WelcomeScreen : MonoBehaviour 
{
    public GameObject parent;
    public float delay;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(call());
	
	}
	
	
	IEnumerator call() 
	{
        yield return new WaitForSeconds(delay);
		if(!PlayerPrefs.HasKey("welcomeScreen"))
		{
			parent.SetActive(true);
			PlayerPrefs.SetInt("welcomeScreen",1);
		}
        
	}
}
