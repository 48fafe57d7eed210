/*
 * A stage door whose parent object's name is both the scene it loads and its PlayerPrefs unlock
 * key. A collider tagged "player" entering the trigger shows the stage image and the gold display,
 * and leaving hides the image. unlockStage spends quantidadeGold once the optional required door
 * is unlocked. entraStage resets the dungeon counters and the current inferno record before
 * loading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PortaEntraMundo : MonoBehaviour {

	public GameObject buttonUnlock;
	public GameObject buttonEnter;
	public GameObject imagemFase;
	public GameObject portaRequerimento;
	public int quantidadeGold;

	// Use this for initialization
	void Start () {
		desativaPorta();
		// Runs at every Start, so the granityCave key is always 1 and that stage is always
		// unlocked.
		PlayerPrefs.SetInt("granityCave", 1);
		// GetInt returns 0 for a missing key, so a stage never unlocked keeps its buy button.
		if (PlayerPrefs.GetInt(gameObject.transform.parent.name) >= 1) {
			buttonUnlock.SetActive(false);
		} else {
			buttonUnlock.transform.GetChild(1).GetComponent<Text>().text = "x " + quantidadeGold.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "player") {
			ativaPorta();
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.tag == "player") {
			desativaPorta();
		}
	}

	public void ativaPorta() {
		imagemFase.gameObject.SetActive(true);
		GoldDisplayManager.script.mostraDisplay();
	}

	public void desativaPorta() {
		imagemFase.gameObject.SetActive(false);
	}

	public void unlockStage() {
		// With a required door, its own object name is the key checked; without one, the gold
		// check alone decides. Only the second branch plays the level-up sound. Too little gold
		// changes nothing.
		if (portaRequerimento != null && PlayerPrefs.GetInt(portaRequerimento.transform.name) >= 1 && PlayerPrefs.GetInt("gold") >= quantidadeGold) {
			GoldDisplayManager.script.adicionaGold(-quantidadeGold);
			PlayerPrefs.SetInt(gameObject.transform.parent.name, 1);
			buttonUnlock.SetActive(false);
		} else if (portaRequerimento == null && PlayerPrefs.GetInt("gold") >= quantidadeGold) {
			GoldDisplayManager.script.adicionaGold(-quantidadeGold);
			PlayerPrefs.SetInt(gameObject.transform.parent.name, 1);
			SoundEffectsManager.script.playLevelUpSound();
			buttonUnlock.SetActive(false);
		}
	}

	public void entraStage() {
		DungeonManager.script.dungeonsCompletadas = 0;
		DungeonManager.script.dificuldade = 1;
		PlayerPrefs.SetInt("infernoRecordAtual", 0);
		EnergyShield.script.chamaEscudo();
		LoadingScreen.script.loadScene(gameObject.transform.parent.name);
	}
}
