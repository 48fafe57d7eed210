using UnityEngine;

/// <summary>
/// Trail renderers have no sorting fields in the inspector, so they are set from these values at
/// start.
/// </summary>
public class TrailRendererOptions : MonoBehaviour {

    public int sortOrder;
    public string sortLayer;
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<TrailRenderer>().sortingLayerName = sortLayer;
        gameObject.GetComponent<TrailRenderer>().sortingOrder = sortOrder;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
