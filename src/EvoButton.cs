using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry in the evolution codex, checking and performing the evolution into digimonEvo.
/// </summary>
public class EvoButton : MonoBehaviour
{
    [HideInInspector]
    public string nomeDigimon;
    public GameObject digimonEvo; //o digimon que ira ser evoluido ao clicar no botao
    public GameObject preEvolution; //pre-evolucao daquele digimon
    public int levelEvo;
    public int dayEvo;

    public GameObject canEvolveIcon;

    public moods moodNecessario;

    public GameObject digimonImage;
    public Text levelTx;

    //checa se esse já é o digimon de base, se for ele desloca o canEvolveIcon pra cima e deixa o botao funcional
    public bool digimonBase;
    public bool locked;
    public string nomeEgg;
    public GameObject lockIcon;

    public bool haveThisData;

    private int baseDayEvo;

    /// <summary>
    /// The required day is set by the target stage; stages not listed keep the value from the
    /// inspector. The result is saved so OnEnable can reapply the crest discount without stacking
    /// it.
    /// </summary>
    void Awake()
    {
        //sei q ta meio porco isso aq, mas pensei no calculo errado, tendi q tinha q multiplicar por stage atul, mas o common ja eh 1, entao nao tem problema nenhum de fazer uns ifs aqui.
        if (digimonEvo.GetComponent<PlayerStats>().stageAtual == stages.rookie)
        {
            dayEvo = 5;
        }
        if (digimonEvo.GetComponent<PlayerStats>().stageAtual == stages.champion)
        {
            dayEvo = 15;
        }
        if (digimonEvo.GetComponent<PlayerStats>().stageAtual == stages.ultimate)
        {
            dayEvo = 50;
        }
        if (digimonEvo.GetComponent<PlayerStats>().stageAtual == stages.mega)
        {
            dayEvo = 100;
        }
        baseDayEvo = dayEvo;
    }

    void Start()
    {

        digimonImage.GetComponent<Image>().color = Color.black;
        if (PlayerPrefs.GetInt(nomeDigimon + "Data") == 1)
        {
            digimonImage.GetComponent<Image>().color = Color.white;
            haveThisData = true;
        }
        else
        {
            digimonImage.GetComponent<Image>().color = Color.black;
            haveThisData = false;
        }
    }

    private void OnEnable()
    {
        // Restored each time before discounting, otherwise every enable would take off another 10
        // days.
        dayEvo = baseDayEvo;
        if(PlayerPrefs.GetInt("luzCrest") == 1)
        {
            // The luzCrest flag takes 10 days off with a floor of 1: 15 becomes 5, and 5 becomes
            // 1.
            dayEvo -= 10;

            if(dayEvo <= 0)
            {
                dayEvo = 1;
            }
        }

        if (preEvolution == null)
        {
            levelTx.gameObject.SetActive(false);
        }

        // On the first enable nomeDigimon may still be empty here, because it is only assigned
        // further down.
        if (PlayerPrefs.GetInt(nomeDigimon + "Data") == 1)
        {
            digimonImage.GetComponent<Image>().color = Color.white;
            haveThisData = true;
        }
        else
        {
            digimonImage.GetComponent<Image>().color = Color.black;
            haveThisData = false;
        }
        levelTx.text = "lv " + levelEvo.ToString();

        if (canEvolve())
        {
            canEvolveIcon.SetActive(true);
        }
        else
        {
            canEvolveIcon.SetActive(false);
        }

        nomeDigimon = digimonEvo.GetComponent<PlayerStats>().nomePet;

        // A base form shows the icon whenever it differs from the active pet, regardless of
        // canEvolve.
        if (digimonBase && digimonEvo.GetComponent<PlayerStats>().nomePet != MainPetControler.script.petAtivo.GetComponent<PlayerStats>().nomePet)
        {
            canEvolveIcon.SetActive(true);
        }

        if (locked)
        {
            // A locked entry with a zero egg value hides the evolve icon even if the other
            // conditions pass.
            if (PlayerPrefs.GetInt(nomeEgg) == 0)
            {
                lockIcon.SetActive(true);
                canEvolveIcon.SetActive(false);
            }
            else
            {
                lockIcon.SetActive(false);
            }
        }

        if (moodNecessario == moods.happy)
        {
            transform.Find("level").gameObject.transform.GetChild(0).GetComponent<Image>().sprite = MainPetControler.script.happySprite;
        }

        if (moodNecessario == moods.normal)
        {
            transform.Find("level").gameObject.transform.GetChild(0).GetComponent<Image>().sprite = MainPetControler.script.normalSprite;
        }

        if (moodNecessario == moods.sad)
        {
            transform.Find("level").gameObject.transform.GetChild(0).GetComponent<Image>().sprite = MainPetControler.script.sadSprite;
        }

        if (moodNecessario == moods.angry)
        {
            transform.Find("level").gameObject.transform.GetChild(0).GetComponent<Image>().sprite = MainPetControler.script.angrySprite;
        }
    }




    //ao clicar no botao, esse metodo é ativo
    public void evolve()
    {
        //primeiro seta a posição padrao
        MainPetControler.script.posPet = MainPetControler.script.petAtivo.gameObject.transform.position;
        //pega o que sera o digimon atual no fim
        GameObject temporaryDigimon = digimonEvo;

        // Checked before the base branch, so locked base forms cannot be selected either.
        if(locked && PlayerPrefs.GetInt(nomeEgg) == 0)
        {
            return;
        }

        //checa se esse já é o digimon no começo do game/base, se n, checa se da pra ele tranformar
        if (digimonBase == true)
        {
            // A base form resets the chosen pet's stats, reloads the sector and returns to the
            // city, skipping every evolve check below.
            PlayerPrefs.SetInt("sectorSaved", 1);
            gameObject.transform.parent.gameObject.SetActive(false);
            digimonImage.GetComponent<Image>().color = Color.white;
            temporaryDigimon.GetComponent<PlayerStats>().resetStats = true;
            MainPetControler.script.selectPet(temporaryDigimon);
            PlayerPrefs.SetInt("sectorSaved", 1);
            SectorManager.script.loadSector();
            MainPetControler.script.returnCityRoutine();

            return;
        }


        if (!canEvolve())
        {
            return;
        }

        int amorPet = PlayerStats.script.amor;
        // Only from the rookie stage: a roll in 0..999 at or above amor + 200 swaps the target for
        // the numemon pet, so with amor 300 the chance is 500 in 1000, and amor 800 or more never
        // swaps.
        if (Random.Range(0, 1000) >= amorPet + 200 && PlayerStats.script.stageAtual == stages.rookie)
        {
            temporaryDigimon = MainPetControler.script.numemonPet.gameObject;
        }

        // Records data for the codex entry even when the numemon swap happened.
        PlayerPrefs.SetInt(nomeDigimon + "Data", 1);

        //fecha o codex parent
        gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
        //pinta o sprite dele de colorido
        digimonImage.GetComponent<Image>().color = Color.white;
        //faz um bagulho pra saber quantas evoluçoes ele ja fez
        PlayerPrefs.SetInt("evolutions", PlayerPrefs.GetInt("evolutions") + 1);
        //adiciona o ponto de potencial
        if(temporaryDigimon.GetComponent<PlayerStats>().stageAtual == stages.champion)
        {
            // The potential point is granted only when the final target is champion stage.
            addPotentialPoint(1);
        }

        //ativa o novo digimon
        MainPetControler.script.selectPet(temporaryDigimon);

        MissionControler.script.addMissionPart(MissionType.evolve);
        //setta a posição do novo digimon pra igual do antigo
        temporaryDigimon.transform.position = MainPetControler.script.posPet;
    }

    public void addPotentialPoint(int quantidade)
    {
        PlayerPrefs.SetInt("potential", PlayerPrefs.GetInt("potential") + quantidade);
        MainPetControler.script.addPotentialPoint();
    }


    /// <summary>
    /// Order matters: same-name and pre-evolution checks come first, and base forms return before
    /// the day check.
    /// </summary>
    public bool canEvolve()
    {
        //se o digimon q tem aq eh o atual, nao deixa aq, primeiro check
        if (digimonEvo.GetComponent<PlayerStats>().nomePet == MainPetControler.script.petAtivo.GetComponent<PlayerStats>().nomePet)
        {
            return false;
        }


        //checa se o digimon atual eh o mesmo da prevolução pra poder liberar
        if (preEvolution != null)
        {
            if (!(MainPetControler.script.petAtivo.GetComponent<PlayerStats>().nomePet == preEvolution.GetComponent<PlayerStats>().nomePet))
            {
                return false;
            }
        }

        //checa o level
        if (!(MainPetControler.script.petAtivo.GetComponent<PlayerStats>().level >= levelEvo))
        {
            return false;
        }

        //checa o mood
        if (!(MainPetControler.script.petAtivo.GetComponent<PlayerStats>().moodAtual == moodNecessario))
        {
            return false;
        }

        if (digimonBase)
        {
            return true;
        }

        //checa o dia
        if (!(TimeControler.script.diaAtual >= dayEvo))
        {
            return false;
        }



        return true;
    }

    public void evoluiProNumemon()
    {
        PlayerPrefs.SetInt("numemonData", 1);
        MainPetControler.script.petAtivo.SetActive(false);
        MainPetControler.script.evoluiPraNumemon();
    }

}
