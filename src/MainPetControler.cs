using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the pets as its children and the active one, with the effects, prefabs, battle spots and
/// sprites that the pet scripts share.
/// </summary>
public class MainPetControler : MonoBehaviour
{
    public static MainPetControler script;
    public GameObject petAtivo;
    public GameObject numemonPet;
    public GameObject eggs;
    public Vector3 posPet;

    [Header("effects")]
    public GameObject happyEffect, gostouPref, naoGostouPref, healPref, blockPref, missionComplete, newEggUnlocked, newCrestUnlocked;
    public GameObject teleporterActivated, teleportSound, moveToTutorialPref, buttonPressedSound;
    public GameObject getItemAnim, chipGainedLabel, expGainedLabel;

    [Header("prefabs")]
    public GameObject LevelUpAnim, angryFace, critPref, deletedAnim, attackFlashFx, cocoPref;

    [Header("battle spots")]
    public GameObject posBattlePet, posBattleInimigo, posBattleMid, possBattleBot;

    [Header("nature and mood sprites")]
    public Sprite baby, aero, aquatic, dark, florest, machine, dragon, fight;
    public Sprite happySprite, normalSprite, sadSprite, angrySprite;

    [Header("auto pilot")]
    public GameObject autoPilotButton, autoPilotTeleporter;

    void Awake()
    {
        script = this;
    }

    /// <summary>
    /// Continues the save with the pet that saveStats stored in "petAtual". With no saved pet the
    /// first one is selected and the egg screen opens over it. Without pets (the dungeon's copy,
    /// whose player stands in for the pet) nothing is selected.
    /// </summary>
    void Start()
    {
        if (transform.childCount == 0)
        {
            return;
        }
        foreach (Transform child in transform)
        {
            if (child.GetComponent<PlayerStats>() != null && child.GetComponent<PlayerStats>().nomePet == PlayerPrefs.GetString("petAtual"))
            {
                selectPet(child.gameObject);
                return;
            }
        }
        selectPet(transform.GetChild(0).gameObject);
        eggs.SetActive(true);
    }

    /// <summary>
    /// The pet's own PlayerStats.OnEnable makes it petAtivo and loads the saved stats.
    /// </summary>
    public void selectPet(GameObject pet)
    {
        if (petAtivo != null)
        {
            petAtivo.SetActive(false);
        }
        pet.SetActive(true);
    }

    public void evoluiPraNumemon()
    {
        selectPet(numemonPet);
    }

    public void returnCityRoutine()
    {
        SectorScript sector = SectorManager.script.sectorAtual.GetComponent<SectorScript>();
        sector.transferPetToSector();
        sector.updateWorld();
    }

    public void callGetItemAnimation(State item, int quantidade)
    {
        GetItemAnimScript anim = getItemAnim.GetComponent<GetItemAnimScript>();
        anim.qualItem = item;
        anim.quantidade = quantidade;
        // Off and on again, so an open popup draws the new item too.
        getItemAnim.SetActive(false);
        getItemAnim.SetActive(true);
    }

    public void createChipGainedLabel(int quantidade)
    {
        criaLabel(chipGainedLabel, quantidade);
    }

    public void createExpGainedLabel(int quantidade)
    {
        criaLabel(expGainedLabel, quantidade);
    }

    void criaLabel(GameObject pref, int quantidade)
    {
        GameObject clone = Instantiate(pref, pref.transform.parent);
        clone.GetComponent<itemGainedLabel>().quantidade.text = "+" + quantidade.ToString();
        clone.SetActive(true);
    }

    public void expPointsWithDelay(int quantidade)
    {
        StartCoroutine(expPointsRoutine(quantidade));
    }

    IEnumerator expPointsRoutine(int quantidade)
    {
        yield return new WaitForSeconds(1);
        PointsManagerPool.script.criaPontuacao(petAtivo, quantidade, true);
    }

    public void addPotentialPoint()
    {
        HudCanvasManager.script.UpdateStats();
    }
}
