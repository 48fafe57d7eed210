/*
 * A healing station. A collider tagged "player" entering shows the heal button and the gold
 * display; heal spends preco gold, sets health to maximum, saves stats and shows a copy of the
 * effect. podeComprar blocks further purchases until desligaEfeito runs, which is three seconds
 * later, through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortaHeal : MonoBehaviour {

	public GameObject buttonHeal;
	public GameObject healImage;
	public GameObject efeitoHeal;
	public Text quantidadeTx;
	public int preco;

	public bool podeComprar;

	void Start () {
		podeComprar = true;
		efeitoHeal.SetActive(false);
		quantidadeTx.text = "x" + preco.ToString();
		// desligaEfeito also sets podeComprar to true.
		desligaEfeito();
		desativaBotao();
	}
	
	void Update () {
		
	}

	public void heal() {
		if (GoldDisplayManager.script.quantidadeAtual >= preco && podeComprar) {
			podeComprar = false;
			// A copy is shown at the template's anchored position under the same parent, while the
			// template itself stays hidden.
			GameObject clone = Instantiate(efeitoHeal);
			clone.transform.SetParent(efeitoHeal.transform.parent.transform);
			clone.GetComponent<RectTransform>().anchoredPosition = efeitoHeal.GetComponent<RectTransform>().anchoredPosition;
			clone.SetActive(true);
			GoldDisplayManager.script.adicionaGold(-preco);
			PlayerStats.script.vidaAtual = PlayerStats.script.vidaMax;
            // Invoke finds the method by its name string, so renaming desligaEfeito would stop the
            // purchase lock from clearing.
            Invoke("desligaEfeito", 3);
			PlayerStats.script.saveStats();
		}
	}

	public void desligaEfeito() {
		podeComprar = true;
		efeitoHeal.SetActive(false);
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "player") {
			GoldDisplayManager.script.mostraDisplay();
			ativaBotao();
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.tag == "player") {
			desativaBotao();
		}
	}

	public void ativaBotao() {
		buttonHeal.SetActive(true);
		healImage.SetActive(true);
	}

	public void desativaBotao() {
		buttonHeal.SetActive(false);
		healImage.SetActive(false);
	}
}
