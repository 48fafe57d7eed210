/*
 * Fades a sprite out while growing it. Each enable restores the starting alpha and scale captured
 * in Awake, so the object can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SparkFadeOutFX : MonoBehaviour {

	[HideInInspector]
	public SpriteRenderer sprite1;
	public float maxScale, scaleIncreaseRate, scaleIncreaseAmount,alfaReductAmount, alfaReductRate;
	public Vector3 initialScale;
	public float initialAlfa;

	void Awake()
	{
		sprite1 = GetComponent<SpriteRenderer>();
		initialScale = gameObject.transform.localScale;
		initialAlfa = sprite1.color.a;
	}

	private void OnEnable() 
	{
		sprite1.color = new Color(sprite1.color.r,sprite1.color.g,sprite1.color.b,initialAlfa);
		gameObject.transform.localScale = initialScale;
		StartCoroutine(reduzAlfa());
		StartCoroutine(increaseScale());
	}
	
	IEnumerator reduzAlfa()
	{
		// Lowers alpha by alfaReductAmount every alfaReductRate seconds until it reaches 0 or
		// below; for example, from 1 at 0.1 per 0.05 s it takes about 10 steps, or half a second.
		while(sprite1.color.a > 0f)
		{
			sprite1.color = new Color(sprite1.color.r,sprite1.color.g,sprite1.color.b, sprite1.color.a - alfaReductAmount);
			yield return new WaitForSeconds(alfaReductRate);
		}
		


	}

	IEnumerator increaseScale()
	{
		// Only x is checked against maxScale; y grows by the same step, and z is set to 0.
		while(gameObject.transform.localScale.x < maxScale)
		{
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + scaleIncreaseAmount, gameObject.transform.localScale.y + scaleIncreaseAmount, 0f);
			yield return new WaitForSeconds(scaleIncreaseRate);
		}
	}
}
