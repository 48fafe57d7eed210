using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the quantity label for a gained-item popup.
/// </summary>
public class itemGainedLabel : MonoBehaviour 
{
	public Text quantidade;
		
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
