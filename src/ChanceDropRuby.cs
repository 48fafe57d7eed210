using UnityEngine;

public class ChanceDropRuby : MonoBehaviour {

	// Use this for initialization
	void OnEnable () 
	{
		// The result is 1 to 100, so the ruby survives only on 1 to 5, a 5% chance.
		int chance = Random.Range (0,100)+1;
		if (chance > 5) {
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
