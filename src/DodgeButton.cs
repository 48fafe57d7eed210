using UnityEngine;
using UnityEngine.EventSystems;
public class DodgeButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {


    /// <summary>
    /// The dodge lasts only while the button is held and is cancelled on release. No shots fire
    /// during a dodge.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        DogdeManager.script.dodge();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        DogdeManager.script.cancelDodge();
    }


    // Use this for initialization
    void Start () {
		
    }

    // Update is called once per frame
    void Update()
    {

    }


}
