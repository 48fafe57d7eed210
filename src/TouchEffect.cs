using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// Spawns the effect prefab at the touch point in world space.
/// </summary>
public class TouchEffect : MonoBehaviour, IPointerDownHandler
{
	public GameObject effect;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
		
	public void OnPointerDown (PointerEventData data)
	{
        // ScreenToWorldPoint keeps the camera's z, so the effect sits at the camera's depth.
        GameObject destroyObj = (GameObject)Instantiate(effect, Camera.main.ScreenToWorldPoint(data.position),Quaternion.identity);
        
	}
	
}
