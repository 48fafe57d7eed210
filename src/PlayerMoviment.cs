/*
 * Moves the player toward a clicked point by interpolating over a fixed time, after a linecast on
 * the "block" layer rules out paths that cross a blockingPath collider. It flips the sprite to
 * face the direction of travel and runs the walk animation and sound only during the move. On
 * enable it makes the main camera follow this object, and it can also snap the player onto battle
 * lane positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMoviment : MonoBehaviour {

	public Vector3 dir;
	public float velocidade;
	public bool podeAndar;
	public GameObject spriteObject;
	public Sprite spriteIdle;

	public float distanciaPercorrida;
	public float StartTime;
	public float fracDistancia;
	public float Distancia;
	public Vector3 posInicial,posFinal;

	public Transform playerTransform;
	public GameObject moveSoundFx;

	public RaycastHit2D hit;
	void Start () {
		podeAndar = true;
		spriteIdle = spriteObject.GetComponent<SpriteRenderer>().sprite;
	}

	// Update is called once per frame
	void Update () {
	}
	private void OnEnable() {
		Camera.main.GetComponent<CameraMoviment>().seguindo = gameObject;
	}
	public void OnTriggerStay2D(Collider2D col)
	{
		if (col.gameObject.tag == "blockingPath")
		{
		}
	}
	public void moveTo(Vector3 posicaoClicada)
	{
		// Only colliders on the "block" layer are tested, along the straight x/y segment to the
		// click. A hit tagged blockingPath shows the can't-move message and cancels the move even
		// when podeAndar is true.
		hit = Physics2D.Linecast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y),
									 new Vector2(posicaoClicada.x, posicaoClicada.y), 1<<LayerMask.NameToLayer("block"));
		if (hit.collider != null)
		{
			if (hit.collider.gameObject.tag == "blockingPath")
			{
				GetComponent<PlayerStats>().showCantMoveTo();
				return;
			}
		}

		if (!podeAndar)
		{
			return;
		}
		// Stops any move already running, so a new click takes over from wherever the player is
		// now; the new coroutine reads its start position fresh.
		StopAllCoroutines();
		spriteObject.GetComponent<SpriteAnimScript>().enabled = false;
		spriteObject.GetComponent<SpriteRenderer>().sprite = spriteIdle;
		// The direction passed is target minus current position; for example, current x 5 and
		// click x 2 give dir.x -3, a leftward move.
		calculaFaceDir((playerTransform.position - posicaoClicada) * -1);
		StartCoroutine(StartMoveTo(playerTransform, posicaoClicada,.7f));

	}

	public void moveToMidLane()
	{
		// Teleports directly, skipping the linecast and podeAndar checks.
		gameObject.transform.position = MainPetControler.script.posBattleMid.transform.position;
	}
	public void moveToBotLane()
	{
		gameObject.transform.position = MainPetControler.script.possBattleBot.transform.position;
	}

	IEnumerator StartMoveTo(Transform objectToMove, Vector3 targetPosition, float timeToTake) {
    moveSoundFx.SetActive(true);
    float t = 0f;
    spriteObject.GetComponent<SpriteAnimScript>().enabled = true;
    var originalPosition = objectToMove.position;
    while (t < 1f) {
        // The duration is fixed rather than the speed: each frame adds deltaTime/0.7, so any
        // distance takes about 0.7 s, roughly 42 frames at 60 fps. Lerp clamps t at 1, so the last
        // frame lands exactly on the target.
        t += Time.deltaTime/timeToTake;
        objectToMove.position = Vector3.Lerp(originalPosition, targetPosition, t);
        yield return null;
    }
	spriteObject.GetComponent<SpriteAnimScript>().enabled = false;
	spriteObject.GetComponent<SpriteRenderer>().sprite = spriteIdle;
    moveSoundFx.SetActive(false);
}

	public void calculaFaceDir(Vector3 dir)
	{
		// A leftward move leaves scale.x positive and a rightward move leaves it negative,
		// flipping only when the sign is wrong; a dir.x of 0 changes nothing. The rebuilt scale
		// always has z set to 0.
		if (dir.x < 0)
		{
			if (spriteObject.transform.localScale.x < 0)
			{
				spriteObject.transform.localScale = new Vector3(spriteObject.transform.localScale.x * -1, spriteObject.transform.localScale.y, 0f);
			}
		}
		else if (dir.x > 0)
		{
			if (spriteObject.transform.localScale.x > 0)
			{
				spriteObject.transform.localScale = new Vector3(spriteObject.transform.localScale.x * -1, spriteObject.transform.localScale.y, 0f);
			}
		}
	}
	

}
