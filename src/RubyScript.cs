/*
 * Ruby pickup whose parent holds the Rigidbody2D and AudioSource. On each enable it throws the
 * parent with a random force, and when touched by a collider tagged "player" it adds
 * quantidadeRuby, plays the sound and deactivates the parent.
 */
using UnityEngine;

public class RubyScript : MonoBehaviour {

	private Rigidbody2D body;
	public int quantidadeRuby;
	private Vector2 pos;

	private bool fixa;

	void OnEnable () {
		body = gameObject.transform.parent.GetComponent<Rigidbody2D>();
		// The sideways force ranges from -500 to 1000, so throws go right more often. The upward
		// force is a separate random 700 to 1400.
		body.AddForce(new Vector2(Random.Range(-1.0f, 2.0f), 0) * 500);
		body.AddForce(new Vector2(0, 1) * Random.Range(700f, 1400f));
	}
	
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "player") {
			RubyDisplayManager.script.adicionaRuby(quantidadeRuby);
			SoundEffectsManager.script.criaSomPersistente(gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);
			gameObject.transform.parent.gameObject.SetActive(false);
			
		}
	}
}
