/*
 * Shows a door's enter button while the player stands in its trigger and, when it is used, charges
 * the door's cost and loads the next scene. Easy doors are free, medium doors cost 500 gold, and
 * hard doors cost 5 rubies kept in PlayerPrefs. entraProxDungeon then chooses one of four
 * destinations: the same inferno scene again, the same dungeon scene again, stage select after a
 * boss, or the boss scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorScript : MonoBehaviour {

	public GameObject button;
	public bool podeEntrar;

	// Use this for initialization
	void Start () {

		button.gameObject.SetActive (false);
		podeEntrar = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "player") 
		{
			button.gameObject.SetActive (true);
			podeEntrar = true;
			// The door type comes only from the GameObject's name, so which cost display appears
			// depends on the name containing easy, medium or hard.
			if (this.gameObject.name.Contains ("easy")) {
			}
			if(this.gameObject.name.Contains("medium"))
				GoldDisplayManager.script.mostraDisplay ();
			if(this.gameObject.name.Contains("hard"))
				RubyDisplayManager.script.mostraDisplay ();
			
		}
	}

    public void entraCredits()
    {
        MainScript.script.desativaUI();  
        LoadingScreen.script.loadScene("credits");
    }

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "player") 
		{
			button.gameObject.SetActive (false);
			podeEntrar = false;
		}
	}
	public void entraEasyDoor()
	{
		Debug.Log("entraEasyDoor");
		DungeonManager.script.dificuldade = 1;
		entraProxDungeon ();
	}
	public void entraMediumDoor()
	{
        // With less than 500 gold nothing happens and no message is given.
        if (GoldDisplayManager.script.quantidadeAtual >= 500)
        {
            GoldDisplayManager.script.adicionaGold(-500);
            Debug.Log("entrou Medium Door");
            DungeonManager.script.dificuldade = 2;
            entraProxDungeon();
        }
	}
	public void entraHardDoor()
	{
		if (	PlayerPrefs.GetInt ("ruby") >= 5) {
			PlayerPrefs.SetInt ("ruby",(PlayerPrefs.GetInt ("ruby") -5));
			RubyDisplayManager.script.atualiza();
			RubyDisplayManager.script.mostraDisplay ();
			Debug.Log ("entrou hard door");
			DungeonManager.script.dificuldade = 8;
			entraProxDungeon ();
		}
	}

	public void entraProxDungeon()
	{
		//ativa escudo
		EnergyShield.script.chamaEscudo();

		PlayerStats.script.saveStats();
		//se estiver no inferno continua.
		if (SceneManager.GetActiveScene ().name.Contains ("inferno")) {
			PlayerPrefs.SetInt ("infernoRecordAtual",PlayerPrefs.GetInt ("infernoRecordAtual") + 1);
			if(PlayerPrefs.GetInt ("infernoRecordAtual") > PlayerPrefs.GetInt ("infernoRecord"))
				PlayerPrefs.SetInt ("infernoRecord", PlayerPrefs.GetInt ("infernoRecordAtual"));
			
			LoadingScreen.script.loadScene (SceneManager.GetActiveScene ().name);
			return;
		} 
		// The counter is checked before it is incremented, so the values 0 to 3 each reload the
		// scene. Starting from 0, that gives four reloads; the fifth door, at count 4, falls
		// through.
		if (DungeonManager.script != null && DungeonManager.script.dungeonsCompletadas <= 3) {
				DungeonManager.script.dungeonsCompletadas++;
				LoadingScreen.script.loadScene (SceneManager.GetActiveScene ().name);
				return;
		}
		if (SceneManager.GetActiveScene ().name.Contains ("Boss")) {
			//completou todas dungeons e o boss
			completouDungeon();
			return;
		}
		// From a non-boss scene, difficulty resets to 1 and the next scene is the current name
		// with Boss appended, so a scene named X loads XBoss.
		DungeonManager.script.dungeonsCompletadas++;
		DungeonManager.script.dificuldade = 1;
		LoadingScreen.script.loadScene (SceneManager.GetActiveScene ().name+"Boss");

	}

	public void completouDungeon()
	{
		LoadingScreen.script.loadScene ("stageSelect");
	}
}
