/*
 * Ruby counter display backed by the PlayerPrefs key "ruby". ligaDisplay shows the canvas for 15
 * seconds, and mostraDisplay and adicionaRuby restart it by its name string. adiciona animates the
 * on-screen number, then saves stats and calls mostraDisplay, whose atualiza sets the text back to
 * the stored total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RubyDisplayManager : MonoBehaviour {

	public GameObject canvas;
	public static RubyDisplayManager script;
	public Text rubyTx;
	public int quantidadeAtual;

	void Awake () {
		script = this;
		canvas.SetActive(false);
	}

	void Start () {
		atualiza();
	}

	
	/// <summary>
	/// Restarts the 15-second display timer. The new total is stored first, so atualiza, which runs
	/// right after the count-up starts, reloads it from PlayerPrefs.
	/// </summary>
	public void adicionaRuby(int quantidade) {
		PlayerPrefs.SetInt("ruby", PlayerPrefs.GetInt("ruby") + quantidade);
		// StopCoroutine by string stops only coroutines that were started by the same string, so
		// ligaDisplay must keep being started by name.
		StopCoroutine("ligaDisplay");
		StartCoroutine("ligaDisplay");
		StartCoroutine("adiciona", quantidade);
		atualiza();
	}

	IEnumerator adiciona(int quantidade) {
		rubyTx.text = quantidadeAtual.ToString();
		// A positive amount counts up one ruby every 0.1 seconds; for example, 3 takes three steps
		// over 0.3 seconds.
		if (quantidade > 0) {
			while (quantidade > 0) {
				quantidadeAtual++;
				rubyTx.text = quantidadeAtual.ToString();
				yield return new WaitForSeconds(0.1f);
				quantidade--;
			}
		}
		// A negative amount is subtracted in a single step instead.
		if (quantidade < 0) {
			quantidadeAtual -= quantidade * -1;
			rubyTx.text = quantidadeAtual.ToString();
			yield return new WaitForSeconds(0.1f);
			quantidade = 0;
		}
		PlayerStats.script.saveStats();
		rubyTx.text = quantidadeAtual.ToString();
		mostraDisplay ();
		yield return new WaitForSeconds(3.0f);
	}

	IEnumerator ligaDisplay() {
		canvas.SetActive(true);
		atualiza();
		yield return new WaitForSeconds(15);
		canvas.SetActive(false);
	}

	public void mostraDisplay() {
		StopCoroutine("ligaDisplay");
		StartCoroutine("ligaDisplay");
		atualiza();
	}

	public void atualiza() {
		quantidadeAtual = PlayerPrefs.GetInt("ruby");
		rubyTx.text = quantidadeAtual.ToString();
	}
}
