/*
 * Removes the barrier at start once the stored inferno record reaches liberaEmQualRecord.
 */
using UnityEngine;

public class BarreiraInfernoPrize : MonoBehaviour 
{
	public int liberaEmQualRecord;
	
	void Start()
	{
		if(PlayerPrefs.GetInt("infernoRecord") >= liberaEmQualRecord)
		{
			gameObject.SetActive(false);
		}
	}
	
	void Update()
	{
		
	}
}
