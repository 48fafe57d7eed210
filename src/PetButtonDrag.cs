/*
 * Moves a drag icon under the pointer while this button is pressed and hides it on release,
 * without spawning anything. Screen-space pointer positions go straight into the icon's transform
 * position with z set to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PetButtonDrag : MonoBehaviour, IPointerDownHandler,IDragHandler,IPointerUpHandler {

	GameObject clone;
	public GameObject pinicoDragIcon;
	bool fezDrag;

	// Use this for initialization
	void Start () {
		fezDrag = false;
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
	    pinicoDragIcon.transform.position = new Vector3(data.position.x, data.position.y,0f);
	}
 
	public void OnPointerUp (PointerEventData data)
	{
		pinicoDragIcon.SetActive(false);

	}
}
