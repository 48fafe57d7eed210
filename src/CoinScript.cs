using UnityEngine;

public class CoinScript : MonoBehaviour 
{
	//definir como ouro ou expêriencia, colocar aqui o valor de quanto ele adiciona
	public int quantidadeGold;
	private Rigidbody2D body;
	private Vector2 pos;
	private bool fixa;

	/// <summary>
	/// Needs a parent holding a Rigidbody2D and throws the pickup up with a random sideways push
	/// when it appears.
	/// </summary>
	void OnEnable()
	{
		body = gameObject.transform.parent.GetComponent<Rigidbody2D> ();
		// The int and float overload here gives a float from -1 to 2, so the push leans to the
		// right.
		body.AddForce (new Vector2 (Random.Range (-1, 2f), 0) * 500);
		body.AddForce(new Vector2 (0, 1) * Random.Range(700f,1400f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "player")
		{
			//adiciona gold
			GoldDisplayManager.script.adicionaGold(quantidadeGold);
			SoundEffectsManager.script.criaSomPersistente (gameObject.transform.parent.GetComponent<AudioSource> (), 0.5f);
			// Deactivates the parent rather than destroying it, so the pickup can be pooled and
			// enabled again.
			gameObject.transform.parent.gameObject.SetActive (false);
		}
	}

}
