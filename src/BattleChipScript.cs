/*
 * A battle card. On enable it resets itself and greys out when the saved stock cannot pay its
 * price. useChip pays through retrieve, resets the manager's charge bar so that its timer deals a
 * new hand, applies the effect chosen by tipo and starts the chosen-card animation. Costs are kept
 * in PlayerPrefs, and the bits cost is read from the "chips" key.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleChipScript : MonoBehaviour {
	public tipoBattleChip tipo;
	public int price;
	public custoChip tipoCusto;
	public GameObject cantUseImage;
	public Text custoTx;
	[HideInInspector]
	public bool podeUsar;
	/// <summary>
	/// Keeps a card from being used twice. It is reset only in OnEnable.
	/// </summary>
	public bool used;

	void OnEnable(){
		podeUsar = true;
		used = false;
		if (canUse ()) {
			cantUseImage.SetActive (false);
		} else {
			cantUseImage.SetActive (true);
		}
		custoTx.text = "-" + price.ToString () + "  ";
	}

	public void useChip(){
		// canUse is checked again here because the stock may have changed since the card was
		// enabled.
		if (used == false && canUse() == true) {
			podeUsar = false;
			retrieve();
			used = true;
			// A zero bar with chipsLoaded false lets BattleChipManager's timer loop deal again
			// once the bar climbs back to 500.
			BattleChipManager.script.timerBar.value = 0;
			BattleChipManager.script.chipsLoaded = false;
			// This needs a child named "useButton". Transform.Find returns null otherwise, and
			// reading .gameObject from it would throw.
			this.gameObject.transform.Find("useButton").gameObject.SetActive(false);
			Debug.Log("usou chip");
			// chipChoosenAnimation reads this to play the animation on the card's parent.
			BattleChipManager.script.usedChip = this.gameObject;

			if (tipo == tipoBattleChip.extraAttack) {
				MainPetControler.script.petAtivo.GetComponent<BattleScript>().callExtraAttack();
			}
			if (tipo == tipoBattleChip.powerChip) {
				MainPetControler.script.petAtivo.GetComponent<BattleScript>().powerBonus += 5;
			}
			if (tipo == tipoBattleChip.speedChip) {
				PlayerStats.script.speedBonus += 10;
			}
			if (tipo == tipoBattleChip.levelChip) {
				PlayerStats.script.levelUp();
			}
			if (tipo == tipoBattleChip.aimChip) {
				MainPetControler.script.petAtivo.GetComponent<BattleScript>().luckBonus += 20;
			}
			if (tipo == tipoBattleChip.cureChip) {
				// Heals a fifth of max HP by integer division, so vidaMax 103 gives +20. A sad
				// active pet gets 50 more.
				PlayerStats.script.vidaAtual += PlayerStats.script.vidaMax/5;
				if (MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().moodAtual == moods.sad) {
					MainPetControler.script.petAtivo.GetComponent<PlayerStats> ().vidaAtual += 50;
				}
				MainPetControler.script.healPref.SetActive(true);
			}
			if (tipo == tipoBattleChip.blockChip) {
				MainPetControler.script.petAtivo.GetComponent<PlayerStats>().blocking = true;
				// This restarts the manager's 20-second block timer, which hides the icon and
				// clears blocking when it ends.
				BattleChipManager.script.desligaBlockChip();
			}
			BattleChipManager.script.chipChoosenAnimation();
		}
	}

	/// <summary>
	/// The price is subtracted without a stock check, so callers must pass canUse first, as useChip
	/// does. Free cards match no branch and cost nothing, but the display is still refreshed.
	/// </summary>
	public void retrieve() {
		if (tipoCusto == custoChip.meat) {
			PlayerPrefs.SetInt("meat", PlayerPrefs.GetInt("meat") - price);
		}
		if (tipoCusto == custoChip.chicken) {
			PlayerPrefs.SetInt("chicken", PlayerPrefs.GetInt("chicken") - price);
		}
		if (tipoCusto == custoChip.leaf) {
			PlayerPrefs.SetInt("leaf", PlayerPrefs.GetInt("leaf") - price);
		}
		if (tipoCusto == custoChip.mush) {
			PlayerPrefs.SetInt("mush", PlayerPrefs.GetInt("mush") - price);
		}
		if (tipoCusto == custoChip.bits) {
			PlayerPrefs.SetInt("chips", PlayerPrefs.GetInt("chips") - price);
		}
		if (tipoCusto == custoChip.medals) {
			PlayerPrefs.SetInt("medals", PlayerPrefs.GetInt("medals") - price);
		}
		// BattleItemDisplay.script is assigned in that class's Start, so a display must exist and
		// have started first.
		BattleItemDisplay.script.updateDisplay();
	}

	/// <summary>
	/// Inclusive check: meat price 3 with 3 meat saved returns true. A free card always returns
	/// true, and any cost type not listed returns false.
	/// </summary>
	public bool canUse() {
		if (tipoCusto == custoChip.meat && PlayerPrefs.GetInt("meat") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.chicken && PlayerPrefs.GetInt("chicken") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.leaf && PlayerPrefs.GetInt("leaf") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.mush && PlayerPrefs.GetInt("mush") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.bits && PlayerPrefs.GetInt("chips") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.medals && PlayerPrefs.GetInt("medals") >= price) {
			return true;
		}
		if (tipoCusto == custoChip.free ) {
			return true;
		}
		return false;
	}
}
