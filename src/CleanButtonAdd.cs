/*
 * Adds one cleanButton copy to the "Panel" child at start, scales it to 0.26 and moves it to
 * sibling index 2, which makes it the panel's third child.
 */
using UnityEngine;

public class CleanButtonAdd : MonoBehaviour {
    public GameObject cleanButton;
	// Use this for initialization
	void Start () {
        GameObject parentBox = transform.Find("Panel").gameObject;
        Instantiate(cleanButton, parentBox.transform);
        // Instantiate with a parent appends the copy as the last child, so the last child is the
        // new button.
        var lastChild = parentBox.transform.GetChild(parentBox.transform.childCount - 1);
        lastChild.gameObject.transform.localScale = new Vector3(0.26f, 0.26f, 0.26f);
        lastChild.gameObject.transform.SetSiblingIndex(2);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
