/*
 * Turns UI button presses and releases into UnityEvents that other scripts subscribe to through
 * the static instance, so they never need the buttons themselves. Each public method fires exactly
 * its matching event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonsManager : MonoBehaviour {
	public static ButtonsManager script;

	public UnityEvent botaoDireitoClicado = new UnityEvent();
	public UnityEvent botaoPara = new UnityEvent();
	public UnityEvent botaoEsquerdaClidado = new UnityEvent();
	public UnityEvent botaoPuloClicado = new UnityEvent();
	public UnityEvent botaoSlashClicado = new UnityEvent();
	public UnityEvent botaoFireLanceClicado = new UnityEvent();
	public UnityEvent botaoFireLanceSoltado = new UnityEvent();
	public UnityEvent botaoAtiraFlechaClicado = new UnityEvent();
	public UnityEvent botaoAtiraFlechaSoltado = new UnityEvent();
    // Use this for initialization

	void Awake () {
		// Set in Awake with no duplicate check, so if several instances exist, the last one to
		// wake owns the static reference.
		script = this;
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void apertaBotaoDireito()
	{
		botaoDireitoClicado.Invoke();
	}
	/// <summary>
	/// A single stop event serves both movement directions, so listeners cannot tell whether the
	/// left or the right button was released.
	/// </summary>
	public void botaoMovimentoSoltado()
	{
		botaoPara.Invoke();
	}
	public void apertaBotaoEsquerdo()
	{
		botaoEsquerdaClidado.Invoke();
	}
	public void apertaBotaoPulo()
	{
		botaoPuloClicado.Invoke();
	}
	public void apertaBotaoSlash()
	{		
		botaoSlashClicado.Invoke();
	}
	public void apertaBotaoFireLance()
	{
		botaoFireLanceClicado.Invoke();
	}
	public void soltaBotaoFireLance()
	{
		botaoFireLanceSoltado.Invoke();
	}
	public void apertaBotaoAtiraFlecha()
	{
		botaoAtiraFlechaClicado.Invoke();
	}
	public void soltaBotaoAtiraFlecha()
	{
		botaoAtiraFlechaSoltado.Invoke();
	}
}
