/*
 * Shows the saved pet's name, level, stats, HP and experience from PlayerPrefs in a slot panel,
 * refreshing each time the panel is enabled. It also highlights the slot when selected and stores
 * its number as the chosen slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class PenDriveSlot : MonoBehaviour {

	public GameObject selectFundo, optionsSelect;
	public int slotNum;
	public Text nomeDigimonTx, levelDigimonTx, powerTx, defTx, speTx, wisTx, lucTx, hpAtualMaxTx, expAtualMaxTx;
	public Slider hpSlider, expSlider;
	public Image digimonSprite;

	// Use this for initialization
	void OnEnable () {
		// slotNum is the value set on this slot, and the refresh runs on every enable, so values
		// changed elsewhere show up when the panel reopens.
		updateStats(slotNum);
	}


	public void updateStats(int slotNum)
	{
		// PlayerPrefs returns 0 for missing keys, so an unsaved pet shows "Level 0" and stats of
		// 0.
		nomeDigimonTx.text = PlayerPrefs.GetString("nomePet");
		levelDigimonTx.text = "Level " + PlayerPrefs.GetInt("level").ToString();
		powerTx.text = "pow " + PlayerPrefs.GetInt("powerPoints").ToString();
		defTx.text = "def " + PlayerPrefs.GetInt("defensePoints").ToString();
		speTx.text = "spe " + PlayerPrefs.GetInt("speedPoints").ToString();
		wisTx.text = "wis " + PlayerPrefs.GetInt("wisdomPoints").ToString();
		lucTx.text = "luc " + PlayerPrefs.GetInt("luckPoints").ToString();

		// Max HP is derived from defense as the pet's is, 100 + (def - 1) * 25, so def 1 gives 100
		// and def 5 gives 200; the slider max below must use the same formula.
		hpAtualMaxTx.text = PlayerPrefs.GetInt("vidaAtual").ToString() + "/" + (100 + (PlayerPrefs.GetInt("defensePoints") - 1) * 25).ToString();
		expAtualMaxTx.text = PlayerPrefs.GetInt("expAtual").ToString() + "/" + PlayerPrefs.GetInt("expMax").ToString();

		hpSlider.maxValue = 1f * (100 + (PlayerPrefs.GetInt("defensePoints") - 1) * 25);
		hpSlider.value = 1f * PlayerPrefs.GetInt("vidaAtual");
		// The experience bar maps expAtual onto 0..expMax; for example, 30 of 120 fills a quarter
		// of it.
		expSlider.maxValue = 1f * PlayerPrefs.GetInt("expMax");
		expSlider.value= 1f * PlayerPrefs.GetInt("expAtual");
	}


	public void selectSlot () {
		// The manager call runs first. Turning this slot's highlight and options on afterwards
		// keeps them on even if the manager's deselectSlot also reaches this slot.
		PenDriveManager.script.deselectSlot();
		selectFundo.SetActive(true);
		optionsSelect.SetActive(true);
	}
	public void deselectSlot()
	{
		selectFundo.SetActive(false);
		optionsSelect.SetActive(false);
	}


	public void saveSlot()
	{
		// Stores this slot's number under "slot", which StatsUpButton reads back when it is
		// enabled.
		PlayerPrefs.SetInt("slot", this.slotNum);
	}


	public void deletePet()
	{	
	}
	}
