/*
 * On enable, a "savedGame" value of 1 enables the Button and shows the level-reset warning. Any
 * other value, including a missing key, disables it and shows the selection prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseEggsFirst : MonoBehaviour {
    public Text label;
    // Use this for initialization
    void OnEnable () {
        if (PlayerPrefs.GetInt("savedGame") == 1)
        {
            GetComponent<Button>().enabled = true;
            label.text = "Warning! Your pet will return to level 1";
        }else
        {
            GetComponent<Button>().enabled = false;
            label.text = "Select your pet to play:";
        }
	}

    // Update is called once per frame
    void Update()
    {

    }
}
