/*
 * Shows both wing objects at Start if the saved wing flag is 1 or more. ativaWings sets that flag
 * and shows them at once, so later Starts restore them.
 */
using UnityEngine;

public class WingScript : MonoBehaviour {

    public GameObject wing1;
    public GameObject wing2;
    public static WingScript script;
	// Use this for initialization
	void Start () {
        script = this;
        if(PlayerPrefs.GetInt("wing") >= 1)
        {
            wing1.SetActive(true);
            wing2.SetActive(true);
        }
	}

    public void ativaWings()
    {
        PlayerPrefs.SetInt("wing", 1);
        wing1.SetActive(true);
        wing2.SetActive(true);
    }
}
