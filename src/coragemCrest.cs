/*
 * 0.3 seconds after each enable, turns the crest image white if its PlayerPrefs key nomeCrest
 * holds 1. Otherwise its colour is left as it was set.
 */
using UnityEngine;
using UnityEngine.UI;

public class coragemCrest : MonoBehaviour 
{
    public string nomeCrest;
	// Use this for initialization
	void OnEnable () 
    {
        Invoke("ativaCrest",0.3f);
	}
	
    


    public void ativaCrest()
    {
         if(PlayerPrefs.GetInt(nomeCrest) == 1)
        {
            gameObject.GetComponent<Image>().color = Color.white;   
        }   
    }
    
}
