/*
 * On enable, shows the required wisdom and locks the button with an overlay while the saved
 * wisdomPoints are below it; for example, 9 against 10 locks it. The check is not repeated until
 * the next enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButton : MonoBehaviour {

	public int wisdomNecessaria;

	public GameObject skillDesativada;
	public Text wisdomTx;
	public Button botao;
	// Use this for initialization

	private void OnEnable() {
		wisdomTx.text = "Wis " + wisdomNecessaria;
		if (PlayerPrefs.GetInt("wisdomPoints") < wisdomNecessaria)
		{
			skillDesativada.SetActive(true);
			botao.enabled = false;
		}
		else{
			skillDesativada.SetActive(false);
			botao.enabled = true;
		}
	}
	
	public void useSkill()
	{

	}
}
