using UnityEngine;

/// <summary>
/// Has no behaviour; it only acts as a component on the object.
/// </summary>
public class SleepingAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
