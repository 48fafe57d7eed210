/*
 * Shows the potion count stored in PlayerPrefs and spends potions. After every use the count is
 * capped by alchemy level, and a warning appears if the cap cuts it down.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotionManager : MonoBehaviour {

	public Text quantidade;
	public static PotionManager script;
	public GameObject textWarning;

	// Use this for initialization
	void Start () {
		script = this;
		quantidade.text = "x" + PlayerPrefs.GetInt("potion").ToString();
	}

	public void atualiza() {
		// The cap is alquimiaLevel*2+1. At level 2 the cap is 5, so 7 stored potions drop to 5 and
		// the warning shows for 4 seconds.
		if (PlayerPrefs.GetInt("potion") > (PlayerPrefs.GetInt("alquimiaLevel") * 2) + 1) {
			PlayerPrefs.SetInt("potion", (PlayerPrefs.GetInt("alquimiaLevel") * 2) + 1);
			textWarning.SetActive(true);
			Invoke("desligaWarning", 4);
		}
		quantidade.text = "x" + PlayerPrefs.GetInt("potion").ToString();
	}

	public void usaPotion() {
		// With no potions left, nothing happens.
		if (PlayerPrefs.GetInt("potion") > 0) {
			PlayerPrefs.SetInt("potion", PlayerPrefs.GetInt("potion") - 1);
			PlayerStats.script.usaPotion();
			PedraFilosofal.script.ativaPedra();
            atualiza();
		}
	}
    
	public void desligaWarning() {
		textWarning.SetActive(false);
	}
}
