/*
 * Keeps z equal to y, so an object's depth follows its height on screen; y 3 gives z 3. It sets
 * this in Start and again in any physics step where the two differ.
 */
using UnityEngine;

public class SpritePositionZ : MonoBehaviour {

	void Start () 
	{
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.y);
	}
	
	void FixedUpdate () 
	{
		if (gameObject.transform.position.y != gameObject.transform.position.z)
		{
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.y);
		}
	}
}
