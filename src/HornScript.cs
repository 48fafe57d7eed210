/*
 * Shows the three horn objects when the "horn" item is owned, both on start from PlayerPrefs and
 * when ativa is called on pickup, which also stores ownership.
 */
using UnityEngine;

public class HornScript : MonoBehaviour
{

    public GameObject horn1;
    public GameObject horn2;
    public GameObject horn3;

    public static HornScript script;
    // Use this for initialization
    void Start()
    {
        script = this;

        // This restores the horns in later sessions or scenes once the flag is saved.
        if (PlayerPrefs.GetInt("horn") >= 1)
        {
            horn1.SetActive(true);
            horn2.SetActive(true);
            horn3.SetActive(true);
        }


    }


    public void ativa()
    {

        PlayerPrefs.SetInt("horn", 1);
        horn1.SetActive(true);
        horn2.SetActive(true);
        horn3.SetActive(true);

        Debug.Log("dsd");
    }

}
