using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs the battle card HUD: the charge bar, dealing three cards, aiming and blocking. Other
/// scripts reach it through the static script field.
/// </summary>
public class BattleChipManager : MonoBehaviour {
	public GameObject[] chips; //chips
	public GameObject[] chipsFree; //chips
	public static BattleChipManager script; //reference to this script
	//timer for Battle Chips
	public float chargeBarRate; //velocidade que a barra carrega
	public Slider timerBar; //barra que marca o tempo do battle Chip
	public GameObject parentChips; //refrerece ao game object que reune todas as cartas
	public GameObject parentChargeBar;
	public GameObject slot1; //Objeto que marca a posição 1 dos chips
	public GameObject slot2; //Objeto que marca a posição 2 dos chips
	public GameObject slot3; //Objeto que marca a posição 3 dos chips
	private GameObject loadedChip1; //carta na posição 1
	private GameObject loadedChip2; //carta na posição 2
	private GameObject loadedChip3; //carta na posição 3
	public GameObject blockIcon; //icone para bloquear que aparece no canto quando está bloqueando.
	public GameObject loadingAnimPref; //Animação de loading para holo pc
	public GameObject battleHud;
	public Camera battleCamera;
	[HideInInspector]
	public GameObject usedChip; //carta usada
	public GameObject buffs;
	//Battle HUD
	[HideInInspector]
	public GameObject alvoAtual; //alvo que será atacado

	public Text hpAliadoTxt; //texto para mostrar vida do aliado;
	public Text hpEnemyTxt;//texto para mostrar vida do inimigo;

	public GameObject aimPointer; //Game Object que marca pra onde vai a mira
	public Vector3 shootDirection; //direção ao que se mira;
	public GameObject stopAimButton; //para o tempo de touchpad, para tirar a mão.
	public Slider hpBarAliado;
	public Slider hpBarEnemy;

	public GameObject aliadoIconTipo;
	public GameObject enemyIconTipo;

	public bool chipsLoaded; //chips já carregaram :)
	private Camera mainCam;//camera pricipal do jogo

	public Text damageDisplay;
	public Text defenseDisplay;
	public Text criticalDisplay;

	void Awake(){
		script = this;
	} // sets the script to the class
	// Use this for initialization
	void Start () {
		script = this;
		parentChips.SetActive (false);
		parentChargeBar.SetActive (false);
		buffs.SetActive (false);
	}

	public Vector3 getShotDirection(){
		// The aim target is the second child of the pointer's first child, so that hierarchy order
		// must be kept.
		return this.aimPointer.transform.GetChild (0).transform.GetChild (1).transform.position;
	}

	public void updateBattleDisplay(){
		// Crit chance is luck points capped at 50%, plus 30 in luck mode; e.g. 40 luck shows 40%,
		// or 70% in luck mode.
		if (PlayerPrefs.GetInt ("luckPoints") < 50) {
			criticalDisplay.text = "Critical Chance: " + PlayerPrefs.GetInt ("luckPoints").ToString () + "%";
			if (PlayerPrefs.GetString ("battleMode") == "luck") {
				criticalDisplay.text = "Critical Chance: " + ( PlayerPrefs.GetInt ("luckPoints") + 30).ToString () + "%";
			}
		} else {
			criticalDisplay.text = "Critical Chance: 50%";
			if (PlayerPrefs.GetString ("battleMode") == "luck" ) {
				criticalDisplay.text = "Critical Chance: 80%";
			}
		}
		// This total is shown as damage: stage base + (level - 1) + stored and
		// pet power, +20 with the crest and amor over 999, then scaled by mode. E.g. champion
		// level 11, power 4: 10 + 10 + 4 = 24, shown as 36 in power mode.
		int dano = 0;
		defenseDisplay.text = "";
		switch (MainPetControler.script.petAtivo.GetComponent<PlayerStats>().stageAtual) {
		case stages.rookie:
			dano += 5;
			break;
		case stages.champion:
			dano += 10;
			break;
		case stages.ultimate:
			dano += 25 ;
			break;
		case stages.mega:
			dano += 50;
			break;
		}
		dano += MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().level -1;
		dano += PlayerPrefs.GetInt ("power") + MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().power;
		if (PlayerPrefs.GetInt ("amorCrest") > 0) {
			if (MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().amor > 999) {
				dano += 20;
			}
		}
		if (PlayerPrefs.GetString ("battleMode") == "defense") {
			dano = Mathf.RoundToInt(dano * 0.7f);
		}
		if (PlayerPrefs.GetString ("battleMode") == "power") {
			dano = Mathf.RoundToInt(dano * 1.5f);
		}
		if (PlayerPrefs.GetString ("battleMode") == "heal") {
			dano = Mathf.RoundToInt(dano * 0.5f);
		}
		damageDisplay.text = "Damage: " + dano.ToString();
	}

	public void startBattleChips(){
		timerBar.value = 0;
		// Started by name so it can be stopped by name; desligaBattleChips stops it with all
		// others.
		StartCoroutine ("timer");
		hpBarAliado.maxValue = MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().vidaMax;
		hpBarAliado.value = MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().vidaAtual;
		alvoAtual = MainPetControler.script.petAtivo.GetComponent<BattleScript> ().alvoAtual.gameObject;
		script.blockIcon.SetActive(false);
		// The main camera is cached before being disabled, because Camera.main cannot find it once
		// inactive and desligaBattleChips needs it back.
		mainCam = Camera.main;
		mainCam.gameObject.SetActive (false);
		battleCamera.gameObject.SetActive (true);
		script.aimPointer.GetComponent<Animator> ().speed = 1f;
	}
	public void desligaBattleChips(){
		
		StopAllCoroutines ();
		// returnAim is stopped with the rest, so the button it would have shown again is shown here.
		stopAimButton.SetActive (true);
		parentChips.SetActive (false);
		parentChargeBar.SetActive (false);
		buffs.SetActive (false);
		battleHud.SetActive (false);
		MainPetControler.script.petAtivo.GetComponent<BattleScript>().returnPositions();
		MainMusic.script.TerminaBattle ();
		mainCam.gameObject.SetActive (true);
		battleCamera.gameObject.SetActive (false);
		parentChips.SetActive (false);
	}

	public void stopAim(){
		// Freezing the animator speed stops the sweeping pointer; the button is hidden for 5
		// seconds, then aiming resumes.
		script.aimPointer.GetComponent<Animator> ().speed = 0f;
		stopAimButton.SetActive (false);
		StartCoroutine (returnAim ());
	}

	IEnumerator returnAim(){
		yield return new WaitForSeconds (5f);
		stopAimButton.SetActive (true);
		script.aimPointer.GetComponent<Animator> ().speed = 1f;
	}

	IEnumerator timer(){
		parentChargeBar.SetActive (true);
		buffs.SetActive (true);
		while (true) {
			// Fills every 0.1 s by chargeBarRate; cards deal once the value reaches 500.
			// chipsLoaded prevents dealing again until a used card resets it.
			timerBar.value += chargeBarRate;
			yield return new WaitForSeconds(0.1f);
			if (timerBar.value >=500 && chipsLoaded == false) {
				chipsLoaded = true;
				loadChips();
				// Extra pause so the 1.2 s dealing delay finishes before the loop continues.
				yield return new WaitForSeconds(1.5f);
			}
		}
	}

	public void chipChoosenAnimation(){
		slot1.SetActive (false);
		slot2.SetActive (false);
		slot3.SetActive (false);
		// The used card's parent holds the "trig" animation; the whole card panel is hidden 1 s
		// later.
		usedChip.transform.parent.gameObject.SetActive (true);
		usedChip.transform.parent.gameObject.GetComponent<Animator> ().SetTrigger ("trig");
		Invoke ("desligaChipAnim", 1f);
	}

	public void desligaChipAnim(){
		parentChips.SetActive (false);
	}

	public void loadChips(){
		StartCoroutine (loadChipsRoutine ());
	}
	
	IEnumerator loadChipsRoutine(){
		yield return new WaitForSeconds (1.2f);
		// Previous cards are destroyed before new ones are dealt.
		if (loadedChip1 != null) {
			Destroy(loadedChip1);
		}
		if (loadedChip2 != null) {
			Destroy(loadedChip2);
		}
		if (loadedChip3 != null) {
			Destroy(loadedChip3);
		}
		slot1.SetActive (true);
		slot2.SetActive (true);
		slot3.SetActive (true);
		// Slot 1 always comes from the free pool, so at least one card never needs resources;
		// slots 2 and 3 draw from the costed pool and may repeat.
		GameObject clone = Instantiate (chipsFree [UnityEngine.Random.Range (0, chipsFree.Length)], slot1.gameObject.transform);
		clone.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
		clone.transform.localScale = new Vector3 (1, 1, 1);
		clone.SetActive (true);
		loadedChip1 = clone.gameObject;

		clone = Instantiate (chips [UnityEngine.Random.Range (0, chips.Length)], slot2.gameObject.transform);
		clone.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
		clone.transform.localScale = new Vector3 (1, 1, 1);
		clone.SetActive (true);
		loadedChip2 = clone.gameObject;

		clone = Instantiate (chips [UnityEngine.Random.Range (0, chips.Length)], slot3.gameObject.transform);
		clone.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
		clone.transform.localScale = new Vector3 (1, 1, 1);
		clone.SetActive (true);
		loadedChip3 = clone.gameObject;
		slot1.SetActive (true);
		slot2.SetActive (true);
		slot3.SetActive (true);
		Vector3 startPos = parentChips.transform.position;
		// Cards slide up from 500 units below their resting place over 0.3 s.
		iTween.MoveFrom (parentChips.gameObject, new Vector3 (startPos.x, startPos.y - 500, startPos.z), 0.3f);
		parentChips.SetActive (true);
	}

	public void desligaBlockChip(){
		// Restarting the coroutine makes a new block chip reset the 20 s timer instead of running
		// two timers.
		StopCoroutine ("desligaBlock");
		StartCoroutine ("desligaBlock");
	}

	IEnumerator desligaBlock(){
		script.blockIcon.SetActive (true);
		yield return new WaitForSeconds (20f);
		script.blockIcon.SetActive (false);
		MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().blocking = false;
	}
}
