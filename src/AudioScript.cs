using UnityEngine;
using System.Collections;

/// <summary>
/// Scales an AudioSource by the saved volume and re-reads it every second.
/// </summary>
public class AudioScript : MonoBehaviour {

    public AudioScript()
    {

    }
	void OnEnable () {
        // The first scaling is replaced within one frame by volumeCheck, which sets the volume
        // directly without the original multiplier.
        gameObject.GetComponent<AudioSource>().volume = gameObject.GetComponent<AudioSource>().volume * PlayerPrefs.GetFloat("volume");
        StartCoroutine(volumeCheck());

	
	}
	
	void Awake () {
			
	
	}
    
    /// <summary>
    /// Polls once per second, so settings changes are heard with up to 1 s delay; stops when
    /// disabled.
    /// </summary>
    IEnumerator volumeCheck()
    {
        while(true)
        {
            gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
            yield return new WaitForSeconds(1);
        }
    }
}
