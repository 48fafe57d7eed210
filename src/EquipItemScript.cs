/*
 * Shows an item's crafting cost against four materials stored in PlayerPrefs and builds the item
 * when all of them are covered. Each enable refreshes the owned look and the have/need labels.
 * tentaConstruir checks every material first, then deducts all four, marks the item as owned under
 * nomeItemString, saves stats, and asks EquipManager to re-enable the equipment canvas so the
 * panels refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipItemScript : MonoBehaviour {


	//o nome que esse item tem no playerPrefs
	public string nomeItemString;
	//se ele ta equipado ou nao
	public bool equipado;
	//o botao que constroi esse item
	public GameObject buildButton;
	//os custos desse item
	public int requesitoAlmaCristalizada;
	public int requesitoCarnePodre;
	public int requesitoVenenoBrilhante;
	public int requesitoSalivaAcida;
	public Text textoCristal;
	public Text textoCarne;
	public Text textoVeneno;
	public Text textoAcido;

	public GameObject iconPai;
	public GameObject checkIcon;

	void OnEnable()
	{
		// Any stored value of 1 or more counts as owned. A key that was never set reads as 0, so
		// new items start locked.
		if(PlayerPrefs.GetInt (nomeItemString) >= 1)
		{
			equipado = true;
			foreach(Transform child in iconPai.transform)
			{
				child.gameObject.GetComponent<Image> ().color = Color.white;
			}
			buildButton.SetActive (false);
			checkIcon.SetActive (true);

		}

		// Each label reads owned/required; for example, 3/5 in red when the player holds 3 of a
		// material whose requirement is 5.
		textoCristal.text = PlayerPrefs.GetInt("almaCristalizada").ToString() + "/" + requesitoAlmaCristalizada;
		if(PlayerPrefs.GetInt("almaCristalizada") >= requesitoAlmaCristalizada)
			textoCristal.color = Color.green;
		else
			textoCristal.color = Color.red;

		textoCarne.text = PlayerPrefs.GetInt("carnePodre").ToString() + "/" + requesitoCarnePodre;
		if(PlayerPrefs.GetInt("carnePodre") >= requesitoCarnePodre)
			textoCarne.color = Color.green;
		else
			textoCarne.color = Color.red;

		textoVeneno.text = PlayerPrefs.GetInt("venenoBrilhante").ToString() + "/" + requesitoVenenoBrilhante;
		if(PlayerPrefs.GetInt("venenoBrilhante") >= requesitoVenenoBrilhante)
			textoVeneno.color = Color.green;
		else
			textoVeneno.color = Color.red;
		
		textoAcido.text = PlayerPrefs.GetInt("salivaAcida").ToString() + "/" + requesitoSalivaAcida;
		if(PlayerPrefs.GetInt("salivaAcida") >= requesitoSalivaAcida)
			textoAcido.color = Color.green;
		else
			textoAcido.color = Color.red;

	}
	public void tentaConstruir()
	{
		// The checks stop at the first material that falls short and change nothing, so a failed
		// attempt never spends part of the cost.
		if (PlayerPrefs.GetInt ("almaCristalizada") < requesitoAlmaCristalizada) {
			Debug.Log ("alma cristalizada insuficiente");
			return;
		}
		if (PlayerPrefs.GetInt ("carnePodre") < requesitoCarnePodre) {
			Debug.Log ("carne podre insuficiente");
			return;
		}
		if (PlayerPrefs.GetInt ("venenoBrilhante") < requesitoVenenoBrilhante) {
			Debug.Log ("veneno brilhante insuficiente");
			return;
		}
		if (PlayerPrefs.GetInt ("salivaAcida") < requesitoSalivaAcida) {
			Debug.Log ("saliva acida insuficiente");
			return;
		}
		SoundEffectsManager.script.criaSomPersistente (GetComponent<AudioSource>(), 3f);

		// Deduction runs only after all four checks have passed, so no count can drop below zero
		// here.
		PlayerPrefs.SetInt ("almaCristalizada", (PlayerPrefs.GetInt ("almaCristalizada") - requesitoAlmaCristalizada));
		PlayerPrefs.SetInt ("carnePodre", (PlayerPrefs.GetInt ("carnePodre") - requesitoCarnePodre));
		PlayerPrefs.SetInt ("venenoBrilhante", (PlayerPrefs.GetInt ("venenoBrilhante") - requesitoVenenoBrilhante));
		PlayerPrefs.SetInt ("salivaAcida", (PlayerPrefs.GetInt ("salivaAcida") - requesitoSalivaAcida));

		PlayerPrefs.SetInt (nomeItemString, 1);
		buildButton.SetActive (false);
		checkIcon.SetActive (true);
		foreach(Transform child in iconPai.transform)
		{
			child.gameObject.GetComponent<Image> ().color = Color.white;
		}
		PlayerStats.script.saveStats ();

		Debug.Log ("desbloqueou item");
		// Turning the canvas off and on reruns OnEnable on the active panels beneath it, so other
		// items show the counts left after this purchase.
		EquipManager.script.atualizaEquips ();

	}
}
