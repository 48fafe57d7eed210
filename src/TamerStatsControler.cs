/*
 * Fills the tamer statistics labels from PlayerPrefs each time the panel is enabled, so the values
 * are current whenever it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamerStatsControler : MonoBehaviour {

	public Text quizBlocksDeletadosText,eggsText,evolutionText,battlesText,longestLifeText;
	// Use this for initialization
	void OnEnable () 
	{
		// Counters that were never stored read as 0 and display as 0.
		quizBlocksDeletadosText.text = PlayerPrefs.GetInt("quizBlocksDeletados").ToString();	
		eggsText.text = PlayerPrefs.GetInt("eggs").ToString();	
		evolutionText.text = PlayerPrefs.GetInt("evolutions").ToString();	
		battlesText.text = PlayerPrefs.GetInt("battles").ToString();	
		longestLifeText.text = PlayerPrefs.GetInt("longestLife").ToString();	
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
