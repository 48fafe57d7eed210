/*
 * While pressed, moves a drag icon under the pointer; on release after an actual drag, spawns
 * pinicoPref at the matching world point. When enabled, it also adds a copy of the main
 * controller's auto-pilot button to its parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PinicoButtonDrag : MonoBehaviour, IPointerDownHandler,IDragHandler,IPointerUpHandler {

	GameObject clone;
	public GameObject pinicoDragIcon, pinicoPref;
	bool fezDrag;

	// Use this for initialization
	void Start () {
		fezDrag = false;
	}
	private void OnEnable() {
		

		// A parent with three or fewer children gets one clone at sibling index 2. After that the
		// count is four or more, so later enables add no further copies.
		if (gameObject.transform.parent.transform.childCount <= 3)
		{
			GameObject clone = Instantiate(MainPetControler.script.autoPilotButton, gameObject.transform.parent.transform);
		clone.transform.SetSiblingIndex(2);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	 public void OnPointerDown (PointerEventData data)
	{
	    pinicoDragIcon.transform.position = new Vector3(data.position.x, data.position.y,0f);
		pinicoDragIcon.SetActive(true);
	}
 
	public void OnDrag (PointerEventData data)
	{
		fezDrag = true;
	    pinicoDragIcon.transform.position = new Vector3(data.position.x, data.position.y,0f);
	}
 
	public void OnPointerUp (PointerEventData data)
	{
		// fezDrag is set only in OnDrag, so a tap without movement just hides the icon and spawns
		// nothing.
		if (fezDrag)
		{
			clone = Instantiate(pinicoPref.gameObject, Camera.main.ScreenToWorldPoint(data.position), Quaternion.identity);
			// z is pinned to -180 after the screen-to-world conversion, as in the other spawners.
			clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y,-180f);
			clone.SetActive(true);
		clone = null;
		fezDrag = false;

		}
		pinicoDragIcon.SetActive(false);

	}
}
