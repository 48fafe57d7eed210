using UnityEngine;

public class CreateAutoPilotButton : MonoBehaviour {
    public GameObject buttonHolder;
	// Use this for initialization
	void Start () {
		
	}

    private void OnEnable()
    {

    }

    // Update is called once per frame
    void Update () {
		
	}
}
