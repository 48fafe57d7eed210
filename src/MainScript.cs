/*
 * Keeps one persistent instance across scene loads. The first instance survives loads and turns on
 * all its children, and any later copy destroys itself. desligaMainScript clears the slot, and
 * desativaUI hides the UI for 30 seconds.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{
    public static MainScript script;
    public GameObject canvasUI;

    private void Awake()
    {
        if (script == null)
        {
            script = this;

            DontDestroyOnLoad(this);

            foreach(Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        else if(script != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
		
	}

    public void desligaMainScript()
    {
        // Clearing the static lets the next scene's MainScript become the instance.
        script = null;
        Destroy(gameObject);
    }
    public void desativaUI()
    {
        canvasUI.SetActive(false);

        Invoke("ativa", 30);
    }

    public void ativa()
    {
        canvasUI.SetActive(true);
    }
}
