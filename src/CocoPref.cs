/*
 * Cleaned once by a collider tagged "cleanBroom". limpa swaps the sprites, adds 20 to the "chips"
 * pref, shows the gain and destroys the object after 0.8 s. limpou stops further OnTriggerStay2D
 * calls in that window from paying again, and OnEnable resets it.
 */
using UnityEngine;

public class CocoPref : MonoBehaviour {
    public GameObject cocoParado, cocoLimpando;
    public bool limpou;
	// Use this for initialization
	void Start () {
		
	}
    private void OnEnable()
    {
        limpou = false;
    }

    public void limpa()
    {
        limpou = true;
        cocoParado.SetActive(false);
        cocoLimpando.SetActive(true);
        PlayerPrefs.SetInt("chips", PlayerPrefs.GetInt("chips") + 20);
        MainPetControler.script.createChipGainedLabel(20);
        Invoke("destroi", 0.8f);
    }
    public void destroi()
    {
        Destroy(gameObject);
    }

    public void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "cleanBroom")
        {
            if (!limpou)
            {
                limpa();
                Debug.Log("ativou");
            }
        }
    }
}
