/*
 * Runs the in-game clock. A coroutine adds one degree every 0.7 seconds and turns a clock hand.
 * After 360 degrees, mudaDia starts a new day: it notifies subscribers, restores health, cuts
 * hunger, may create a mission and plays a day-change animation. Each tick also picks night or day
 * and starts a fade of the night overlay, while the hour and day persist through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TimeControler : MonoBehaviour 
{			
	public float horaAtual;
	public int diaAtual;
	public Text diaAtualText;
	public GameObject ponteiro;
	public static TimeControler script;

	RectTransform rectPonteiro;
	public horaDoDia periodo;
	bool hideTimeFlag;
	
	Camera mainCam;
	public NightEffectScript nightTimeScript;
	
    /// <summary>
    /// Raised in mudaDia after clearItemTime; TanemonGift subscribes to it.
    /// </summary>
    public System.Action OnDayChanged;
    public System.Action clearItemTime;

	

    public GameObject CanvasSleepAnimation;
    public Text sleepAnimDayText,eventoDiaText;
        
	void Awake ()
	{
		script = this;
        // Stored hours outside 0 to 360 are reset to 0.
        if(PlayerPrefs.GetFloat("horaAtual") < 0 || PlayerPrefs.GetFloat("horaAtual") > 360)
        {
            PlayerPrefs.SetFloat("horaAtual", 0);
        }		
		rectPonteiro = ponteiro.GetComponent<RectTransform>();
		
	}


    void Start()
    {
		horaAtual = PlayerPrefs.GetFloat("horaAtual");
		// A new game starts on day 1, as a new life does after morreu.
		diaAtual = PlayerPrefs.GetInt("diaAtual", 1);		
		// The hand first shows the hour from the "horaAtual" key. The clock then continues from
		// "horaAtualSaved" when that key exists, otherwise from 0.
		rectPonteiro.rotation = Quaternion.Euler (new Vector3 (0f, 180f, horaAtual));	
		diaAtualText.text = "day " + diaAtual.ToString();
		StartCoroutine (contaTempo());
		mainCam = Camera.main;
		
		horaAtual = 0;
		if(PlayerPrefs.HasKey("horaAtualSaved"))
		{
			horaAtual = PlayerPrefs.GetFloat("horaAtualSaved");
		}
		// Starts a fade to daylight whatever the hour; if it is night, the first tick starts a
		// fade back.
		amanhece();
	
    }

	IEnumerator contaTempo ()
	{
		while (true) 
		{
			// One degree per 0.7 seconds, so a full day of 360 degrees takes 252 seconds.
			yield return new WaitForSeconds (0.7f);
						
			horaAtual += 1;
			rectPonteiro.rotation = Quaternion.Euler (new Vector3 (0f, 180f, horaAtual));

			if(horaAtual >= 360)
			{					
				mudaDia ();
			}else
			{
				// Nothing is saved on the tick that reaches 360, because mudaDia resets the hour.
				PlayerPrefs.SetFloat("horaAtualSaved", horaAtual);
			}	
		
			// Runs every tick, so a new fade coroutine starts each time. A fade whose alpha is
			// already at its limit ends at once.
			checaPeriodo();		
		}
	}
	
		
	IEnumerator callAnotherDayAnimation()
	{
        // Waits for any battle to end before showing the animation.
        while(PlayerStats.script.gameObject.GetComponent<BattleScript>().iniciouBatalha)
        {
            yield return new WaitForSeconds(1f);
        }


        // Shows the day just ended first. Example: moving to day 10 shows "Day 9", then the ad
        // plays because 10 is a multiple of 10, then "Day 10" appears.
        sleepAnimDayText.text = "Day " + (diaAtual - 1).ToString();
        
		CanvasSleepAnimation.SetActive(true);
		
        yield return new WaitForSeconds(9);
        if(diaAtual % 10 == 0)
        {
            GetComponent<videoAdScript>().playAd();
        }
        
        sleepAnimDayText.text = "Day " + diaAtual.ToString();

        yield return new WaitForSeconds(6);
		CanvasSleepAnimation.SetActive(false);   
        
    }
    

	/// <summary>
	/// Muda o dia.
	/// </summary>
	public void mudaDia ()
	{	
        
		horaAtual = 0;
		diaAtual += 1;
        PlayerStats.script.verificaDieta();

        if(clearItemTime != null)
        {
            clearItemTime();
        }
        

        if (OnDayChanged != null)
        {
            OnDayChanged();
        }
	
		diaAtualText.text = "day " + diaAtual.ToString();
		
        // Every fifth day is announced as double XP, and all other days show the stronger-enemies
        // text.
        if(diaAtual % 5 == 0)
        {
            eventoDiaText.text = "Double Xp Day!";
            eventoDiaText.color = Color.blue;
        }else
        {
            eventoDiaText.text = "Enemies are stronger!";
            eventoDiaText.color = Color.green;
        }
        
        
        // Adds a full vidaMax to current health, and hunger loses 300 two lines below.
        PlayerStats.script.vidaAtual += PlayerStats.script.vidaMax;
		rectPonteiro.rotation = Quaternion.Euler (new Vector3 (0f, 180f, horaAtual));
		PlayerStats.script.fome -= 300;
        // A new mission is created only when none is being played.
        if(PlayerPrefs.GetInt("playingMission") == 0)
        {    
		    MissionControler.script.createMission();
        }
		StartCoroutine(callAnotherDayAnimation());
        
	}

	/// <summary>
	/// Esconde o texto de tempo no canvas.
	/// </summary>
	public void hideTime ()
	{
		// Toggles the first child, so repeated calls alternate between hiding and showing the time
		// display.
		if (hideTimeFlag) {
			transform.GetChild (0).gameObject.SetActive (true);
			hideTimeFlag = false;	
		} else {
			hideTimeFlag = true;
			transform.GetChild (0).gameObject.SetActive (false);	
		}
				
	}

    /// <summary>
    /// Salva os dados de tempo.
    /// </summary>
    public void saveTime()
    {
        PlayerPrefs.SetFloat("horaAtual", horaAtual);
        PlayerPrefs.SetInt("diaAtual", diaAtual);  
        // Also keeps the longest-lived day count shown by the tamer stats.
        if(diaAtual > PlayerPrefs.GetInt("longestLife"))
        {
            PlayerPrefs.SetInt("longestLife", diaAtual);
        }   
        diaAtualText.text = "day " + diaAtual.ToString();
               
    }
    

    /// <summary>
    /// Checa qual period esta no momento.
    /// </summary>
    public void checaPeriodo()
    {
        // Night is above 270 or below 90, and day is strictly between. At exactly 90 or 270 the
        // previous period is kept. Example: 300 is night and 180 is day.
        if (horaAtual > 270 || horaAtual < 90)
        {
            periodo = horaDoDia.noite;
            anoitece();
        }

        if (horaAtual > 90 && horaAtual < 270)
        {
            periodo = horaDoDia.manha;
            amanhece();
        }
    }
    

	public void anoitece()
	{
		
		StartCoroutine(callNight());
	}
	
	public void amanhece()
	{
			
		StartCoroutine(callDay());
				
	}
	
	IEnumerator callNight()
	{
		// Raises alpha by 0.01 every 0.05 seconds until it reaches alphaStartSprite.
		while (NightEffectScript.script.render.color.a < NightEffectScript.script.alphaStartSprite) 
		{
			NightEffectScript.script.render.color = new Color (NightEffectScript.script.render.color.r, NightEffectScript.script.render.color.g, NightEffectScript.script.render.color.b, NightEffectScript.script.render.color.a + 0.01f);
			yield return new WaitForSeconds(0.05f);    
			
		}
	}
	
	IEnumerator callDay()
	{
		while (NightEffectScript.script.render.color.a > 0) 
		{
			NightEffectScript.script.render.color = new Color (NightEffectScript.script.render.color.r, NightEffectScript.script.render.color.g, NightEffectScript.script.render.color.b,NightEffectScript.script.render.color.a - 0.01f);
			yield return new WaitForSeconds(0.05f);    
			
		}
	}
}
