/*
 * Chooses the label language on start: the Text's authored content is the English version, and the
 * inspector string is used when "idioma" is 1 or more.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaScript : MonoBehaviour
{
    [HideInInspector]
    public string ingles;
    public string portugues;
    [HideInInspector]
    public Text texto;


    void Start()
    {

        texto = gameObject.GetComponent<Text>();
        // Kept before any change so the English text stays available.
        ingles = texto.text;
        if (PlayerPrefs.GetInt("idioma") >= 1)
        {
            texto.text = portugues;
        }
        else
        {
            texto.text = ingles;
        }

    }

    // Update is called once per frame
    void Update()
    {
     

    }
}
