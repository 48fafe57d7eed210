/*
 * On enable, a PlayerPrefs int of 1 or more, keyed by this object's name, turns off the barrier's
 * collider and tints it white. A missing key reads 0, so the barrier stays up.
 */
using UnityEngine;

public class CrestBlocker : MonoBehaviour {
    public crest m_crest;
    public GameObject barrier;
    // Use this for initialization
    void Start () {
		
	}
    public void OnEnable()
    {
        activateCrestBlocker();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void activateCrestBlocker()
    {
        // The key is the GameObject name, so renaming the object changes which pref unlocks it.
        if(PlayerPrefs.GetInt(gameObject.name) >= 1)
        {
            setBarrierOff();
        }
    }
    public void setBarrierOff()
    {
        barrier.GetComponent<BoxCollider2D>().enabled = false;
        barrier.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
