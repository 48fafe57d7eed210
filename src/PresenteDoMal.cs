/*
 * Component with an empty OnDisable and no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PresenteDoMal : MonoBehaviour {

	
	void OnDisable () {
	}
}
