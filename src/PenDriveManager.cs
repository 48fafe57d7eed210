/*
 * Holds the slot objects, and deselectSlot calls deselectSlot on each slot's PenDriveSlot
 * component, so every entry in slots needs that component.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;


public class PenDriveManager : MonoBehaviour {

    public GameObject[] slots;
    public static PenDriveManager script;
	/// <summary>
	/// The static instance is assigned in Start, so it is not yet set while other objects run
	/// Awake.
	/// </summary>
	void Start () {
        script = this;
	}
    public void deselectSlot()
    {
        foreach (GameObject obj in slots)
        {
            obj.GetComponent<PenDriveSlot>().deselectSlot();
        }
    }
}
