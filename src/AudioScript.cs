using UnityEngine;
using System.Collections;

/// <summary>
/// Scales an AudioSource by the saved volume and re-reads it every second.
/// </summary>
public class AudioScript : MonoBehaviour {

    float volumeBase;

	void OnEnable () {
        // The source's own volume, kept in Awake, is scaled here and by volumeCheck.
        gameObject.GetComponent<AudioSource>().volume = volumeBase * PlayerPrefs.GetFloat("volume");
        StartCoroutine(volumeCheck());

	
	}
	
	void Awake () {
		volumeBase = gameObject.GetComponent<AudioSource>().volume;
	
	}
    
    /// <summary>
    /// Polls once per second, so settings changes are heard with up to 1 s delay; stops when
    /// disabled.
    /// </summary>
    IEnumerator volumeCheck()
    {
        while(true)
        {
            gameObject.GetComponent<AudioSource>().volume = volumeBase * PlayerPrefs.GetFloat("volume");
            yield return new WaitForSeconds(1);
        }
    }
}
