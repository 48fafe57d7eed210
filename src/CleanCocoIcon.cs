/*
 * While enabled, spawns an active detector clone every 0.25 s. It is placed at the world point
 * under this object's position, and that position is read as screen coordinates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CleanCocoIcon : MonoBehaviour {
    public GameObject detector;
	// Use this for initialization
	void OnEnable () {
        StartCoroutine("init");
	}

    private IEnumerator init()
    {
        while (true)
        {
            GameObject clone = Instantiate(detector, Camera.main.ScreenToWorldPoint(gameObject.transform.position), Quaternion.identity);
            clone.SetActive(true);
            yield return new WaitForSeconds(0.25f);
        }
    }
}
