using UnityEngine;

public class ExpCristal : MonoBehaviour 
{
	//definir como ouro ou expêriencia, colocar aqui o valor de quanto ele adiciona
	public int quantidadeExp;
	private Rigidbody2D body;
	private Vector2 pos;
	private bool fixa;

	/// <summary>
	/// Uses the same throw as the gold pickup and also needs a parent holding a Rigidbody2D.
	/// </summary>
	void OnEnable()
	{
		body = gameObject.transform.parent.GetComponent<Rigidbody2D> ();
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
			//adiciona exp no script do player
			int exp = quantidadeExp + Random.Range (-1, 2);
			PlayerStats.script.expAtual += exp;
			SoundEffectsManager.script.criaSomPersistente (gameObject.transform.parent.gameObject.GetComponent<AudioSource>(), 1f);

			PointsManagerPool.script.criaPontuacao (StageManager.script.player,exp, true);
			gameObject.transform.parent.gameObject.SetActive (false);
		}
	}

}
