/*
 * Makes the camera trail a target on x and y with SmoothDamp while keeping its own z. It also
 * offers a short random shake that only runs while the active pet's battle has started.
 */
using System.Collections;
using UnityEngine;

public class CameraMoviment : MonoBehaviour 
{
	public Vector3 offset;
	public float smoothX;
	public float smoothY;
	private Vector2 velocity;
	public GameObject seguindo;
	public static CameraMoviment script;
	public int shakeRate = 0;

	// Use this for initialization
	void Start () {
		if (seguindo != null)
			offset = transform.position - seguindo.transform.position;
		
		script = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (seguindo != null) 
		{
			float posX = Mathf.SmoothDamp (transform.position.x, seguindo.transform.position.x, ref velocity.x, smoothX);
			float posY = Mathf.SmoothDamp (transform.position.y, seguindo.transform.position.y, ref velocity.y, smoothY);

			transform.position = new Vector3 (posX, posY, transform.position.z);
		}
	}

	public void ScreenShake()
	{
		if (!MainPetControler.script.petAtivo.GetComponent<BattleScript> ().iniciouBatalha)
			return;

		// Stopping first lets a new hit restart the shake at ten steps instead of running two
		// shakes on top of each other.
		StopAllCoroutines();
		shakeRate = 10;
		StartCoroutine("shake");
	}

	IEnumerator shake()
	{
		while(shakeRate >0)
		{
			// Each step nudges x and y by up to 0.1 either way. Update's SmoothDamp keeps pulling
			// the camera back toward the target.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x+Random.Range(-0.1f,0.1f),gameObject.transform.position.y+Random.Range(-0.1f,0.1f),gameObject.transform.position.z);
			yield return new WaitForSeconds (0.01f);
			shakeRate--;
		}
	}
}
