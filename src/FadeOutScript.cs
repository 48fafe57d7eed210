/*
 * Fades a SpriteRenderer's alpha down to 0, or with fadeIn from 0 up to 1, starting after
 * delayInicial and stepping by rate every 0.01 seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeOutScript : MonoBehaviour
{
	[HideInInspector]
	public SpriteRenderer render;
	public float delayInicial;
	public float rate;
	public bool fadeIn;
	public bool resetInEnable;

	void Awake()
	{
		render = gameObject.GetComponent<SpriteRenderer> ();
	}
	// Use this for initialization
	void OnEnable()
	{
		if (fadeIn) 
		{
			StartCoroutine ("fadeInF");
			render.color = new Color (render.color.r, render.color.g, render.color.b, 0f);
		} 
		else 
		{
			StartCoroutine ("fadeOut");
		}

		// A fade-out restarts from 1; a fade-in already starts from 0 above.
		if(resetInEnable && !fadeIn)
			render.color = new Color (render.color.r, render.color.g, render.color.b, 1f);

	}
	
	IEnumerator fadeOut()
	{
		yield return new WaitForSeconds (delayInicial);
		// With rate 0.02, an opaque sprite takes 50 steps. Each wait lasts at least one frame, so
		// at 60 fps the fade takes about 0.8 seconds rather than 0.5.
		while (render.color.a > 0f) 
		{
			render.color = new Color (render.color.r, render.color.g, render.color.b, render.color.a - rate);
			yield return new WaitForSeconds (0.01f);
		}
	}
	IEnumerator fadeInF()
	{
		yield return new WaitForSeconds (delayInicial);
		// The fade-in always ends at 1 whatever the sprite's starting alpha, unlike the Image
		// version, which stops at its stored alpha.
		while (render.color.a < 1f) 
		{
			render.color = new Color (render.color.r, render.color.g, render.color.b, render.color.a + rate);
			yield return new WaitForSeconds (0.01f);
		}
	}
}
