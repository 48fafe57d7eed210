using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectStageManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void entraOptions() {
		MainScript.script.desligaMainScript();
		SceneManager.LoadScene("options");
    }

    /// <summary>
    /// Resets dungeon progress before loading granityCave.
    /// </summary>
    public void entraGranityCave() {
		DungeonManager.script.dungeonsCompletadas = 0;
		DungeonManager.script.dificuldade = 1;
		LoadingScreen.script.loadScene("granityCave");
	}
}
