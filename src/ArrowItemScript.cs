/*
 * Arrow pickup. On enable it throws its parent's body in a random arc, and when it touches the
 * player it adds its arrows, capped at the maximum, then destroys the parent.
 */
using UnityEngine;

public class ArrowItemScript : MonoBehaviour 
{	
	public int quantidadeFlechas;
	
	
	Rigidbody2D body;
	Vector2 pos;
	bool fixa;
	
	
	void OnEnable()
	{
		body = gameObject.transform.parent.GetComponent<Rigidbody2D>();

		
		// The sideways push falls between -500 and 1000, and the upward push between 700 and 1400.
		body.AddForce(new Vector2(Random.Range(-1f,2f),0)*500);
		body.AddForce(new Vector2(0,1)*(Random.Range(700f,1400f)));
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "player")
		{ 
			// Example: 18 held plus 5 picked up is 23, which passes a max of 20, so the count is
			// set to 20.
			if(ArrowSkill.script.quantidade + quantidadeFlechas >= ArrowSkill.script.quantidadeMax)
			{
				ArrowSkill.script.quantidade = ArrowSkill.script.quantidadeMax;
			}else
			{
				ArrowSkill.script.quantidade +=  quantidadeFlechas;	
			}
			Destroy (gameObject.transform.parent.gameObject);
			
		}
	}

}
