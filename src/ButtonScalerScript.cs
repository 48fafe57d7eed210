/*
 * Enlarges a UI element while it is pressed and restores it on release, playing the shared button
 * sound on press unless muteSound is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScalerScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	private Vector3 scalaAnterior;
	public bool muteSound;

	void Awake()
	{
		scalaAnterior = gameObject.transform.localScale;
	}
    public void OnPointerDown(PointerEventData data)

    {
		if(!muteSound)
			MainPetControler.script.buttonPressedSound.GetComponent<AudioSource>().Play();
		
		// Scales x and y by 1.3 from the size stored in Awake, so repeated presses never compound.
		gameObject.transform.localScale = new Vector3(scalaAnterior.x*1.3f,scalaAnterior.y*1.3f,scalaAnterior.z);
    }
	public void OnPointerUp(PointerEventData data)
	{
		gameObject.transform.localScale = scalaAnterior;
	}
}
