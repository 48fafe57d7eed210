/*
 * Offers one meat prize per game day. The panel shows either the claim view or the come-tomorrow
 * view. It picks one by comparing the stored lastMeatPrize day with TimeControler's current day,
 * on enable and again on each day change.
 */
using UnityEngine;
using System.Collections;

public class TanemonGift : MonoBehaviour 
{	
    public GameObject tanemonGetPrize,tanemonTomorrow;

    public int quantidadeRecebida;
        
    public static TanemonGift script;
	// Use this for initialization
	void Awake () 
    {
        script = this;   
        // Hooks tanemonUpdate to TimeControler.OnDayChanged after a 2-second wait.
        StartCoroutine(subScrubeEvents());
             	
	}

    void Start ()
    {

    }
    	
    IEnumerator subScrubeEvents()
    {
        yield return new WaitForSeconds(2);
        TimeControler.script.OnDayChanged += tanemonUpdate;    
    }

    void OnEnable () 
    {
        // An unset key reads 0, which no day from 1 up equals, so a first visit offers the prize.
        if(PlayerPrefs.GetInt("lastMeatPrize") != TimeControler.script.diaAtual)
        {
            tanemonGetPrize.gameObject.SetActive(true);
            tanemonTomorrow.gameObject.SetActive(false);
        }else
        {
            tanemonGetPrize.gameObject.SetActive(false);
            tanemonTomorrow.gameObject.SetActive(true);   
        }   
    }
	
	void Update () 
    {
	
	}

    public void getMeatPrize()
    {
        if(PlayerPrefs.GetInt("lastMeatPrize") != TimeControler.script.diaAtual)
        {
            PlayerPrefs.SetInt("meat",PlayerPrefs.GetInt("meat") + quantidadeRecebida);
            MainPetControler.script.callGetItemAnimation(State.meat, quantidadeRecebida);
            // Storing today's day blocks a second claim until diaAtual changes. Only the claim
            // view is hidden here; the tomorrow view appears on the next enable or day change.
            PlayerPrefs.SetInt("lastMeatPrize",TimeControler.script.diaAtual);
            tanemonGetPrize.SetActive(false);
        }
    }

    public void tanemonUpdate()
    {
        if(PlayerPrefs.GetInt("lastMeatPrize") != TimeControler.script.diaAtual)
        {
            tanemonGetPrize.gameObject.SetActive(true);
            tanemonTomorrow.gameObject.SetActive(false);
        }else
        {
            tanemonGetPrize.gameObject.SetActive(false);
            tanemonTomorrow.gameObject.SetActive(true);   
        }      
    }
}
