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
        // The depth given is the camera's distance to the world plane, so the effect sits at z 0.
        Instantiate(effect, Camera.main.ScreenToWorldPoint(new Vector3(data.position.x, data.position.y, -Camera.main.transform.position.z)),Quaternion.identity);
        
	}
	
}
