/*
 * Lets the player drag food onto the scene. Pressing shows an icon at the pointer and dragging
 * moves it. Releasing after a drag spends one unit of stock and spawns an active copy of meatPref
 * there. Stock is a PlayerPrefs integer whose key is the name of meatPref's ItemStats.tipoComida.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FeedButtonDrag : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public GameObject meatPref;

    GameObject clone;

    public GameObject dragMeatIcon;
    bool fezDrag;
    public Text quantidadeTx;

    // Start is called before the first frame update
    void Start()
    {
        fezDrag = false;
    }

    void OnEnable()
    {
        quantidadeTx.text = "x" + PlayerPrefs.GetInt(meatPref.GetComponent<ItemStats>().tipoComida.ToString()).ToString();
    }

    public void OnPointerDown(PointerEventData data)
    {
        dragMeatIcon.transform.position = new Vector3(data.position.x, data.position.y, 0);
        dragMeatIcon.SetActive(true);
    }

    public void OnDrag(PointerEventData data)
    {        
        fezDrag = true;  
        dragMeatIcon.transform.position = new Vector3(data.position.x, data.position.y, 0);
    }

    public void OnPointerUp(PointerEventData data)
    {

        int quantidade = PlayerPrefs.GetInt(meatPref.GetComponent<ItemStats>().tipoComida.ToString());
        // A tap with no drag, or a release with zero stock, spends nothing and spawns nothing.
        if (fezDrag == true && quantidade > 0)
        {

            quantidade -= 1;
            PlayerPrefs.SetInt(meatPref.GetComponent<ItemStats>().tipoComida.ToString(), quantidade);
            quantidadeTx.text = "x" + PlayerPrefs.GetInt(meatPref.GetComponent<ItemStats>().tipoComida.ToString()).ToString();

            // The screen point is converted with zero depth, so it lies at the camera's own z. The
            // next line moves the copy to z -180.
            clone = Instantiate(meatPref.gameObject, Camera.main.ScreenToWorldPoint(data.position), Quaternion.identity);
            clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y, -180);
            clone.SetActive(true);
            clone = null;
        }
        // Cleared on every release, so a drag released with no stock does not count for a later tap.
        fezDrag = false;
        dragMeatIcon.SetActive(false);
    }

}
