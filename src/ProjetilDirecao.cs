/*
 * Moves its object by velocidade times direcao every physics step by setting the transform
 * directly. Awake adds a Rigidbody2D with gravity switched off.
 */
using UnityEngine;

public class ProjetilDirecao : MonoBehaviour {

	public float velocidade;
	public Vector3 direcao;

	private Rigidbody2D body;

	public GameObject alvo1;

	void Awake () {
		body = gameObject.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
	}

	void OnEnable () {
		if (direcao.x < 0) {
			// Runs on every enable, so enabling the object again while direcao.x is negative flips
			// the x scale once more.
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
			Debug.Log("tiro invertido");
		}
	}

	void FixedUpdate() {
		// Example: velocidade 0.2 with direcao (1,0,0) moves 0.2 units per step, which is 10 units
		// per second at a 0.02 s fixed step.
		gameObject.transform.position = gameObject.transform.position + (velocidade * direcao);
	}

	public void target(GameObject alvo) {

	}
}
