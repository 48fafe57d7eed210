/*
 * Fades a UI Image's alpha down to zero, or with fadeIn up to its original alpha, after waiting
 * delayInicial. It steps by rate every 0.01 seconds and can destroy the object at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeOutCanvasImage : MonoBehaviour
{
	[HideInInspector]
	public Image render;
	public float delayInicial;
	public float rate;
	public bool fadeIn;
	public bool resetInEnable;
	private Color corInicial;
	public bool destroiNoFinal;

	void Awake()
	{
		render = gameObject.GetComponent<Image> ();
		// The colour captured here is what resetInEnable restores and what fadeIn aims for, so
		// runtime changes made before Awake count as the original.
		corInicial = render.color;
	}
	// Use this for initialization
	void OnEnable()
	{
		if (resetInEnable) 
		{
			render.color = corInicial;
		}
		if (fadeIn) 
		{
			StartCoroutine ("fadeInF");
			// The coroutine yields on its delay right away, so this zero alpha is already in place
			// before the first step.
			render.color = new Color (render.color.r, render.color.g, render.color.b, 0);
		} 
		else 
		{
			StartCoroutine ("fadeOut");
		}


	}
	
	IEnumerator fadeOut()
	{
		yield return new WaitForSeconds (delayInicial);
		// rate must be positive or this loop never ends. The last step can overshoot: with rate
		// 0.1, an alpha of 0.05 ends at -0.05, which still exits the loop.
		while (render.color.a > 0) 
		{
			render.color = new Color (render.color.r, render.color.g, render.color.b, render.color.a - rate);
			yield return new WaitForSeconds (0.01f);
		}
		if (destroiNoFinal)
			Destroy (gameObject);
	}
	IEnumerator fadeInF()
	{
		yield return new WaitForSeconds (delayInicial);
		while (render.color.a < corInicial.a) 
		{
			render.color = new Color (render.color.r, render.color.g, render.color.b, render.color.a + rate);
			yield return new WaitForSeconds (0.01f);
		}
		if (destroiNoFinal)
			Destroy (gameObject);
	}
}
