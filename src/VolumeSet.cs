/*
 * Shows and stores the master volume setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSet : MonoBehaviour 
{
	public Slider slider;
	 	 
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnEnable () 
	{
		if(PlayerPrefs.HasKey("volume"))
		{
			slider.value = PlayerPrefs.GetFloat("volume");
		}
		else
		{
			// On first use, writes 1 so other readers of "volume" find 1 instead of PlayerPrefs'
			// default of 0.
			slider.value = 1;
			PlayerPrefs.SetFloat("volume",1);
		}
	}
	
	public void setVolume ()
	{
		
		PlayerPrefs.SetFloat("volume",slider.value);
        // Sources running AudioScript pick up the new value within a second.
        MainMusic.script.resetMusic();
	}
}
