using UnityEngine;

public class Spikes : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs every physics step while overlapping, so damage of 20 repeats for as long as the player
    /// stays on the spikes.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "player")
        {
            col.gameObject.GetComponent<PlayerStats>().tomouDano(20);
        }
    }
}
