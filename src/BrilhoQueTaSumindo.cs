/*
 * Makes a sprite fully opaque on enable, waits 20 seconds, then blinks it between 0.3 and full
 * alpha every 0.1 seconds until it is disabled.
 */
using UnityEngine;
using System.Collections;

public class BrilhoQueTaSumindo : MonoBehaviour 
{
	public float tempoPraDestruir;
	[HideInInspector]
	public SpriteRenderer sprite;
	
	void Awake()
	{
		sprite = gameObject.transform.GetComponent<SpriteRenderer>();
	}
	
	void OnEnable()
	{		
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
        StartCoroutine("comecaContar");		
		
	}
	
    void OnDisable()
    {
        // Stops both the wait and the blinking, so each re-enable restarts the 20-second count.
        StopAllCoroutines();
    }
	
	IEnumerator brilha ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
            sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,0.3f);   
			yield return new WaitForSeconds(0.1f);
            sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,1);   
		}		
	}
	
	IEnumerator comecaContar()
	{
		yield return new WaitForSeconds(20);
	    StartCoroutine("brilha");
	}
}
