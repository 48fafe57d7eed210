/*
 * Drives the stats HUD and moves between the main menu, the stats screen and the evolution-line
 * panels. Values are read from PlayerStats.script and, for potential, from PlayerPrefs.
 * increaseDigimonStats spends skill points on one stat. It writes the new total to PlayerPrefs
 * first and copies it back into PlayerStats, then refreshes the texts, spawns an effect and saves.
 */
using UnityEngine.UI;
using UnityEngine;

public class HudCanvasManager : MonoBehaviour {
    /// <summary>
    /// This is assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static HudCanvasManager script;
    public GameObject statsScreen;
    public Toggle setAllTrainingPoints;

    [Header("Texts")]
    public Text powerTxt;
    public Text defTxt;
    public Text speedTxt;
    public Text luckTxt;
    public Text wisdomTxt;
    public Text potentialText;
    public Text expAtualTxt;
    public Text skillPointsTxt;
    public Text dontLikeTxt;
    public Text likeTxt;
    public Text evoStageTxt;

    [Header("EvoLines")]
    public GameObject redEggLine;
    public GameObject blueEggLine;
    public GameObject greenEggLine;
    public GameObject purpleEggLine;
    public GameObject yellowEggLine;
    public GameObject numemonLine;

    [Header("Digimon Stats")]
    public Slider fomeBar;
    public Slider happyBar;
    public Slider loveBar;
    public Text petNameText;
    public Image petIconHUD;
    public GameObject statsHudParent;

	void Start () {
        script = this;
	}

    public void UpdateStats(){
        
        powerTxt.text = PlayerStats.script.power.ToString();
        defTxt.text = PlayerStats.script.defense.ToString();
        speedTxt.text = PlayerStats.script.speed.ToString();
        luckTxt.text = PlayerStats.script.luck.ToString();
        wisdomTxt.text = PlayerStats.script.wisdom.ToString();
        // Potential is read straight from PlayerPrefs, unlike the other stats.
        potentialText.text = PlayerPrefs.GetInt("potential").ToString();
        evoStageTxt.text = PlayerStats.script.stageAtual.ToString();
        // This shows the experience still needed: with expMax 100 and expAtual 40 it displays
        // "60".
        expAtualTxt.text = (PlayerStats.script.expMax - PlayerStats.script.expAtual).ToString();
        skillPointsTxt.text = PlayerStats.script.skillPoints.ToString();
        likeTxt.text = PlayerStats.script.comidaFavorita.ToString();
        dontLikeTxt.text = PlayerStats.script.comidaOdiada.ToString();
    }

    public void openStatsScreen(){
        
        statsScreen.SetActive(true);
        PlayerStats.script.menuPrincipal.SetActive(false);
        UpdateStats();

    }

    /// <summary>
    /// eggEvoLine holds a single value, so at most one line panel is activated. The stats screen is
    /// hidden in every case.
    /// </summary>
    public void openEvoLine(){
        if(PlayerStats.script.eggEvoLine == eggLine.yellowEgg){
            yellowEggLine.SetActive(true); }
        if(PlayerStats.script.eggEvoLine == eggLine.redEgg){
            redEggLine.SetActive(true); }
        if(PlayerStats.script.eggEvoLine == eggLine.blueEgg){
            blueEggLine.SetActive(true); }
        if (PlayerStats.script.eggEvoLine == eggLine.purpleEgg){
            purpleEggLine.SetActive(true); }
        if (PlayerStats.script.eggEvoLine == eggLine.GreenEgg){
            greenEggLine.SetActive(true); }
        if (PlayerStats.script.eggEvoLine == eggLine.numemonLine){
            numemonLine.SetActive(true); }


        statsScreen.SetActive(false);
        UpdateStats();
    }

    public void openMenu()
    {
        PlayerStats.script.menuPrincipal.SetActive(true);
        statsScreen.SetActive(false);
        UpdateStats();

    }

    public void increaseStats(int index){
        increaseDigimonStats(index);
    }

    public void increaseDigimonStats(int index){
        // Without skill points, no stat, effect or save happens.
        if (PlayerStats.script.skillPoints <= 0)
        {
            return;
        }

        int valorSomado = 1;
        // With the toggle on, all points go to one stat: 7 skill points add 7 and leave 0. With it
        // off, each call moves one point.
        if(setAllTrainingPoints.isOn){
            valorSomado = PlayerStats.script.skillPoints;
            PlayerStats.script.skillPoints = 0;
        }
        else{
            valorSomado = 1;
            PlayerStats.script.skillPoints -= 1;
        }
        TimeControler.script.hideTime();
        // The index order is 0 power, 1 speed, 2 defense, 3 wisdom, 4 luck, which differs from the
        // order of the text fields.
        if(index == 0){
            // PlayerPrefs holds the running total, and the PlayerStats field is overwritten from
            // it.
            PlayerPrefs.SetInt("powerPoints", PlayerPrefs.GetInt("powerPoints") + valorSomado);
            PlayerStats.script.power = PlayerPrefs.GetInt("powerPoints");
        }
        if (index == 1){
            PlayerPrefs.SetInt("speedPoints", PlayerPrefs.GetInt("speedPoints") + valorSomado);
            PlayerStats.script.speed = PlayerPrefs.GetInt("speedPoints");
            }
        if (index == 2){
            PlayerPrefs.SetInt("defensePoints", PlayerPrefs.GetInt("defensePoints") + valorSomado);
            PlayerStats.script.defense = PlayerPrefs.GetInt("defensePoints");
            }
        if (index == 3){
            PlayerPrefs.SetInt("wisdomPoints", PlayerPrefs.GetInt("wisdomPoints") + valorSomado);
            PlayerStats.script.wisdom = PlayerPrefs.GetInt("wisdomPoints");
            }
        if (index == 4){
            PlayerPrefs.SetInt("luckPoints", PlayerPrefs.GetInt("luckPoints") + valorSomado);
            PlayerStats.script.luck = PlayerPrefs.GetInt("luckPoints");
            }
        
        // This clones the effect template at the template's own position. The clone is activated
        // after the texts refresh.
        GameObject statsFx = Instantiate(PlayerStats.script.statsUpFx, 
                                         PlayerStats.script.statsUpFx.gameObject.transform.position, Quaternion.identity);
        UpdateStats();
        statsFx.SetActive(true);
        // This is called last, after both the PlayerPrefs stat and PlayerStats.skillPoints have
        // changed.
        PlayerStats.script.saveStats();
    }
}
