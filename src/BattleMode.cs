/*
 * The battle-mode panel. Each ativa method writes a mode string to the PlayerPrefs key
 * "battleMode", shows the mode's title, calls newOrders on the pet's PlayerStats and shows the
 * mode label for two seconds. Showing the label also refreshes BattleChipManager's damage and
 * critical display, which scales damage for "defense", "power" and "heal" and raises critical
 * chance for "luck". Enabling the panel binds it to the active pet, resets the mode to normal,
 * hides the extra-attack button and starts a loop that shows that button again after a random
 * delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BattleMode : MonoBehaviour {
	public Text battleModeName;//texto para mostrar o nome do modo de batalha atual;
	public GameObject digimon;//referencia ao digimon que está ativo.

	public int extraAttackCharge;
	public GameObject extraAttackButton;
	public Slider chargeSlider;

	public GameObject labelBattleMode;
	/// <summary>
	/// Counts label showings. If power is picked at t=0 and luck at t=1, the first coroutine wakes
	/// at t=2 with vez 1 while labelVez is 2 and leaves the label up, and the second hides it at
	/// t=3.
	/// </summary>
	int labelVez;

	/// <summary>
	/// If both children exist, "BattleMode" wins because it is checked second. If neither exists,
	/// the value set in the Inspector is kept.
	/// </summary>
	void Awake () {
		//battlemode label is specific to each prefab.
		if (this.gameObject.transform.Find ("Image") != null) {
			labelBattleMode = this.gameObject.transform.Find ("Image").gameObject;
		}
		if (this.gameObject.transform.Find ("BattleMode") != null) {
			labelBattleMode = this.gameObject.transform.Find ("BattleMode").gameObject;
		}


	}

	void OnEnable(){
			digimon = MainPetControler.script.petAtivo;
			// ativaNormalMode already starts one label coroutine, and the next line starts a
			// second. Only the later one hides the label, because of the counter.
			ativaNormalMode ();
			StartCoroutine (ativaLabelBattleMode ());
			extraAttackButton.SetActive (false);
			// Nothing in this class changes extraAttackCharge, so the slider shows its set value.
			chargeSlider.value = extraAttackCharge;
			// This loop never ends by itself. It waits 0 to 5 seconds each round and then
			// activates the button, so a hidden button reappears within 5 seconds. Deactivating
			// the GameObject stops it.
			StartCoroutine (sorteiaExtraAttack ());
	}
	IEnumerator ativaLabelBattleMode(){
		 int vez = ++labelVez;
		 labelBattleMode.SetActive (true);
		 BattleChipManager.script.updateBattleDisplay ();
		 yield return new WaitForSeconds (2f);
		// Only the latest choice hides the label, two seconds after it was made.
		if (vez == labelVez) {
			labelBattleMode.SetActive (false);
		}
	}

	public void ativaNormalMode(){
		// The string is saved before newOrders runs, so anything that reads "battleMode" during
		// that call sees the new mode. "normal" and the slayer strings match no scaling branch in
		// updateBattleDisplay, so damage is shown unscaled for them.
		PlayerPrefs.SetString ("battleMode", "normal");
		battleModeName.text = "Normal";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	public void ativaDefenseMode(){
		PlayerPrefs.SetString ("battleMode", "defense");
		battleModeName.text = "Block Attacks!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());

	}
	public void ativaLeafSlayer(){
		PlayerPrefs.SetString ("battleMode", "leafSlayer");
		battleModeName.text = "Nature Destroyer!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	public void ativaMachineSlayer(){
		PlayerPrefs.SetString ("battleMode", "machineSlayer");
		battleModeName.text = "Machine Rust!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	public void ativaDarkSlayer(){
		PlayerPrefs.SetString ("battleMode", "darkSlayer");
		battleModeName.text = "Light of Hope!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	public void ativaAquaticSlayer(){
		PlayerPrefs.SetString ("battleMode", "aquaticSlayer");
		battleModeName.text = "Sea Hunter!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	
	public void ativaDragonSlayer(){
		PlayerPrefs.SetString ("battleMode", "dragonSlayer");
		battleModeName.text = "Dragon Hunter!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	public void ativaFightSlayer(){
		PlayerPrefs.SetString ("battleMode", "fightSlayer");
		battleModeName.text = "Powerfull Punches!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	public void ativaAeroSlayer(){
		PlayerPrefs.SetString ("battleMode", "aeroSlayer");
		battleModeName.text = "Aim for the Sky!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	public void ativaSpeedMode(){
		PlayerPrefs.SetString ("battleMode", "speed");
		battleModeName.text = "Quick Movements!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	
	public void ativaPowerMode(){
		PlayerPrefs.SetString ("battleMode", "power");
		battleModeName.text = "Full Power!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	
	public void ativaLuckMode(){
		PlayerPrefs.SetString ("battleMode", "luck");
		battleModeName.text = "Find Weakspots!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}
	
	public void ativaHealMode(){
		PlayerPrefs.SetString ("battleMode", "heal");
		battleModeName.text = "Heal Yourself!";
		digimon.GetComponent<PlayerStats>().newOrders();
		StartCoroutine (ativaLabelBattleMode ());
	}

	IEnumerator sorteiaExtraAttack(){
		while (true) {
			// For floats, Random.Range can return either end, so the delay can be 0 or the full 5
			// seconds.
			yield return new WaitForSeconds(UnityEngine.Random.Range(0f,5f));
			extraAttackButton.SetActive(true);
			}
	}

	/// <summary>
	/// Fires through the BattleScript on PlayerStats.script's object and adds 5 to DogdeManager's
	/// atualStamina. extraAttackCharge and the slider are left unchanged.
	/// </summary>
	public void InscreaCharge(){
		PlayerStats.script.gameObject.GetComponent<BattleScript>().atira ();
		DogdeManager.script.atualStamina += 5;
	}

	public void attackOrder(){
		// This fires through the pet held by MainPetControler.script.petAtivo, while InscreaCharge
		// goes through PlayerStats.script.
		MainPetControler.script.petAtivo.GetComponent<BattleScript> ().atira ();
	}

}
