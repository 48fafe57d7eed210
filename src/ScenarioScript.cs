/*
 * Per-scenario door control. Five seconds after Start, one of three doors is activated. The static
 * portasAtivadas array is shared by every instance, so scenarios built together each pick a
 * different door type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenarioScript : MonoBehaviour {	// script com informacoes a respeito de UM cenario

	public GameObject doors;
	public static bool[] portasAtivadas = new bool[3];

	// Use this for initialization
	void Awake () {
		// Every instance's Awake clears the shared array, so the claims start fresh from the last
		// Awake onward.
		portasAtivadas[0] = false;
		portasAtivadas[1] = false;
		portasAtivadas[2] = false;
	}
	

	void Start () {
		doors.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		doors.gameObject.transform.GetChild(1).gameObject.SetActive(false);
		doors.gameObject.transform.GetChild(2).gameObject.SetActive(false);
		Invoke("ativaPorta", 5.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ativaPorta() {
		// After 4 or more completed dungeons only door 0 opens, and no type is marked in the
		// shared array.
		if (DungeonManager.script.dungeonsCompletadas >= 4) {
			doors.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		} else {
			int tipoDungeon = Random.Range(0, 3);
			// Retries until it draws a type still unclaimed, so this relies on at most three
			// instances claiming types after a reset.
			while (portasAtivadas[tipoDungeon]){
				tipoDungeon = Random.Range(0, 3);
			}
			portasAtivadas[tipoDungeon] = true;
			doors.gameObject.transform.GetChild(tipoDungeon).gameObject.SetActive(true);
		}
	}
}
