using UnityEngine;

/// <summary>
/// Rotates by direcao*velocidade every frame, so the speed depends on frame rate.
/// </summary>
public class RotationScript : MonoBehaviour {

	public Vector3 direcao;
	public float velocidade;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(direcao * velocidade);
	}
}
