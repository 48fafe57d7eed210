/*
 * Runs the active pet's side of a battle. battleRoutine moves the pet and the locked enemy into
 * battle positions, hides the world HUD and fills in the battle HUD. battleTimer then counts
 * acaoRate down from 100 and calls makeAction, which restarts the timer and fires through atira.
 * Shots come from poolList via GetProjectile. A fight ends in verificaSeInimigoMorreu once the
 * enemy's vida reaches zero, or in cancelaBattle, and returnPositions puts back the positions
 * saved at the start. Most methods dereference the shared alvoAtual, and Update stops the timer
 * once it is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleScript : MonoBehaviour {

    public GameObject skillsParent;
    public GameObject detectorInimigo;
    public int acaoRate;
    public GameObject petSprite;
    public GameObject menuPrincipal, battleMenu;
    public GameObject atirouFxPref;
    private GameObject HUDCanvas;

    private Vector3 posAntesDaBatalha;

    [HideInInspector]
    public Vector3 posEnemyAntesDaBatalha;
    public bool iniciouBatalha=false;
    public int powerBonus, luckBonus;
    public GameObject alvoAtual;
    [HideInInspector]
    public GameObject alvoAtualParent;
    private Camera camMain;

    public Transform poolParent;
    public List<GameObject> poolList = new List<GameObject>();

    // Use this for initialization
    void OnEnable () {
        // HUDCanvas is the first child of the "CanvasUI" child. battleRoutine hides it and
        // returnHud shows it again.
        HUDCanvas = transform.Find("CanvasUI").transform.GetChild(0).gameObject;
        camMain = Camera.main;
        StartCoroutine(checaPosicaoBatalha());
        // The pool is built from the first child of skillsParent, the same template GetProjectile
        // clones. Clearing poolList afterwards means GetProjectile starts from an empty list on
        // every enable.
        PoolManager.script.createSkillPool(skillsParent.transform.GetChild(0).gameObject);
        poolList.Clear();

        poolParent = PoolManager.script.gameObject.transform.GetChild(0).gameObject.transform;
        petSprite.GetComponent<SpriteRenderer>().sortingOrder = 1;

    }

    // Update is called once per frame
    void Update () {

        // Unity's == null is also true for a destroyed object, so the countdown stops as soon as
        // the target is gone. The stop works by name because battleTimer is always started by its
        // string name.
        if (alvoAtual == null)
        {
            StopCoroutine("battleTimer");
        }

	}

    public void iniciaBatalha()
    {
        StartCoroutine(battleRoutine());
    }
    public void callExtraAttack()
    {
        StartCoroutine(callExtraAttackChipRoutine());
    }
    /// <summary>
    /// Five shots: the first at 0.7 s and then one every 0.3 s, so the last lands at 0.7 + 4 × 0.3
    /// = 1.9 s. Any shot that falls during a dodge is skipped by atira.
    /// </summary>
    private IEnumerator callExtraAttackChipRoutine()
    {
        yield return new WaitForSeconds(0.7f);
        atira();
        yield return new WaitForSeconds(0.3f);
        atira();
        yield return new WaitForSeconds(0.3f);
        atira();
        yield return new WaitForSeconds(0.3f);
        atira();
        yield return new WaitForSeconds(0.3f);
        atira();
    }


    /// <summary>
    /// Does nothing unless the detector holds a locked enemy. The 0.8 s wait gives the loading
    /// screen time to cover the scene before anything moves.
    /// </summary>
    private IEnumerator battleRoutine()
    {

        if (detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked != null)
        {

            LoadingScreenAnim.script.openLoading();
            yield return new WaitForSeconds(0.8f);
            PlayerPrefs.SetInt("savedSector", SectorManager.script.battleSector.sectorId);
            SectorManager.script.battleSector.gameObject.SetActive(true);

            // It is started by name so that Update, verificaSeInimigoMorreu and makeAction can
            // stop or restart it with the same string.
            StartCoroutine("battleTimer");
            // This must be captured before the pet is moved to posBattlePet below, because
            // returnPositionRoutine restores it.
            posAntesDaBatalha = gameObject.transform.position;
            DogdeManager.script.loadStaminaBar();

            alvoAtual = detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked.gameObject;

            // The enemy's position is saved before it is moved as well, and returnPositionRoutine
            // puts the enemy back here.
            posEnemyAntesDaBatalha = alvoAtual.transform.position;
            iniciouBatalha = true;

            //createEnemySkillPool
            PoolManager.script.createEnemySKillPool(detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked.GetComponent<MonsterStats>().skillsPai.transform.GetChild(0).gameObject);

            gameObject.transform.position = MainPetControler.script.posBattlePet.transform.position;
            alvoAtual.transform.position = MainPetControler.script.posBattleInimigo.transform.position;
            // Delayed so that posiciona flips the sprite after the pet has been placed.
            Invoke("posiciona", 0.3f);
            camMain.gameObject.GetComponent<CameraMoviment>().enabled = false;
            MainMusic.script.comecaBattle();
            GameObject clone = Instantiate(MainPetControler.script.angryFace, MainPetControler.script.petAtivo.transform.position, Quaternion.identity);
            clone.SetActive(true);
            clone = Instantiate(MainPetControler.script.angryFace, detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked.transform.position, Quaternion.identity);
            clone.SetActive(true);
            HUDCanvas.SetActive(false);
            PlayerStats.script.evade = 0;

            //Reseta Bonus de poder e luck
            powerBonus = 0;
            // Both bonuses reset each battle. powerBonus is added straight onto every shot in
            // atira.
            luckBonus = 0;

            TimeControler.script.hideTime();
            SectorManager.script.hideSector();

            //zera bonus de velocidade
            PlayerStats.script.speedBonus = 0;

            //Seta icones de tipo na tela da batalha
            BattleChipManager.script.aliadoIconTipo.GetComponent<Image>().sprite = GetComponent<PlayerStats>().tipoSprite;
            // Needs alvoAtual, so it has to run after the target is assigned above.
            setEnemyTipoSprite();

            //Desativa o CanvasHP do inimigo e seu vida atual em barra na tela da Batalha
            alvoAtual.transform.Find("Canvas").gameObject.SetActive(false);
            alvoAtual.GetComponent<MonsterStats>().comecaBatalha();


            alvoAtual.GetComponent<MonsterStats>().alvoSkills = gameObject;
            alvoAtual.GetComponent<MonsterStats>().estaLutando = true;

            //Battle Chips Loding START
            BattleChipManager.script.chipsLoaded = false;

            //Seta Status do Aliado na battle hud
            BattleChipManager.script.hpBarAliado.maxValue = GetComponent<PlayerStats>().vidaMax;

            //Desativa o mini status do aliado
            MainPetControler.script.petAtivo.transform.Find("CanvasMiniBar").gameObject.SetActive(false);

            //Seta Status do Inimigo na battle hud
            BattleChipManager.script.hpBarEnemy.maxValue = alvoAtual.GetComponent<MonsterStats>().vida;

            BattleChipManager.script.battleHud.SetActive(true);

            PlayerStats.script.blocking = false;

            deactivatePotionButtonInBattle();


            // These are called last, after every HUD value above has been set.
            BattleChipManager.script.updateBattleDisplay();
            BattleChipManager.script.startBattleChips();
        }
    }
    /// <summary>
    /// Only direct children of battleMenu are visited, and the name must equal "potionButton"
    /// exactly.
    /// </summary>
    public void deactivatePotionButtonInBattle()
    {
        foreach (Transform child in PlayerStats.script.battleMenu.transform)
        {
            if (child.gameObject.name.Equals("potionButton"))
            {
                child.gameObject.SetActive(false);
            }
        }
    }
    private IEnumerator checaPosicaoBatalha()
    {
        yield return new WaitForSeconds(1);
    }
    public void returnPositions()
    {
        StartCoroutine(returnPositionRoutine());
    }
    /// <summary>
    /// Restores the pet through MainPetControler.script.petAtivo rather than through this object.
    /// alvoAtual must still be non-null here, because its Canvas and position are used. Nothing
    /// runs after the final 2 s wait.
    /// </summary>
    private IEnumerator returnPositionRoutine()
    {
        DogdeManager.script.cancelDodge();
        iniciouBatalha = false;
        alvoAtual.transform.Find("Canvas").gameObject.SetActive(true);
        MainPetControler.script.petAtivo.GetComponent<BattleScript>().returnHud();
        MainPetControler.script.petAtivo.transform.position = posAntesDaBatalha;
        MainPetControler.script.petAtivo.transform.Find("CanvasMiniBar").gameObject.SetActive(true);
        camMain.gameObject.GetComponent<CameraMoviment>().enabled = true;
        SectorManager.script.loadSector();
        SectorManager.script.battleSector.gameObject.SetActive(false);
        SectorManager.script.sectorAtual.GetComponent<SectorScript>().chanceMusic();
        alvoAtual.transform.position = posEnemyAntesDaBatalha;

        yield return new WaitForSeconds(2f);
    }
    public void posiciona()
    {
        GameObject spriteAliado = MainPetControler.script.petAtivo.transform.GetChild(0).gameObject;

        // The flip happens only while x is positive, so repeated calls leave the scale negative
        // instead of toggling it.
        if (spriteAliado.transform.localScale.x > 0)
        {
            spriteAliado.transform.localScale = new Vector3(spriteAliado.transform.localScale.x * -1, spriteAliado.transform.localScale.y, spriteAliado.transform.localScale.z);
        }
        
    }



    /// <summary>
    /// Each 0.2 s tick takes 5 off acaoRate. "luck" mode gives 1 back, "speed" mode takes 5 more,
    /// and a lucky roll takes another 5. In normal mode with no lucky rolls that is 20 ticks (4 s);
    /// "luck" mode takes 25 ticks (5 s); "speed" mode takes 10 ticks (2 s).
    /// </summary>
    private IEnumerator battleTimer()
    {
        petSprite.GetComponent<SpriteAnimScript>().enabled = true;
        acaoRate = 100;
        Debug.Log("battle script ativado");
        while (acaoRate > 0)
        {
            acaoRate -= 5;
            if (PlayerPrefs.GetString("battleMode") == "luck")
            {
                acaoRate += 1;
            }
            if (PlayerPrefs.GetString("battleMode") == "speed")
            {
                acaoRate -= 5;
            }
            // Range(0, 100) returns 0–99, so the roll is 1–100 and the chance is (speed − 1)%. For
            // example, speed 30 succeeds on rolls 1–29, or 29% of the time. A speed of 1 or less
            // never succeeds, and a speed above 100 always does.
            if (UnityEngine.Random.Range(0, 100) + 1 < gameObject.GetComponent<PlayerStats>().speed)
            {
                acaoRate -= 5;
            }
            yield return new WaitForSeconds(0.2f);
            // The check runs after every wait, so a dead enemy ends the loop without a final
            // action.
            if (verificaSeInimigoMorreu())
            {
                yield break;
            }
        }
        // makeAction starts a fresh battleTimer, which makes the countdown repeat until the target
        // dies or is gone.
        makeAction();
    }
    /// <summary>
    /// Fires a pool shot from PoolManager at a block. The shot deactivates after 1.1 s, and the
    /// player is nudged 0.01 toward the block's horizontal side.
    /// </summary>
    public void attackBlock(GameObject alvo)
    {
        GameObject clone = PoolManager.script.getSkillPref();

        if (!clone.GetComponent<DestroiComTempo>())
        {
            clone.gameObject.AddComponent<DestroiComTempo>();
        }
        clone.gameObject.GetComponent<DestroiComTempo>().desativa = true;
        clone.GetComponent<DestroiComTempo>().tempo = 1.1f;
        clone.GetComponent<ProjetilDirecao>().direcao = alvo.transform.position - gameObject.transform.position;
        clone.GetComponent<ProjetilDirecao>().direcao.Normalize();
        clone.GetComponent<ProjetilDirecao>().velocidade = 6f;
        if (alvo.transform.position.x > gameObject.transform.position.x)
        {
            PlayerStats.script.gameObject.GetComponent<PlayerMoviment>().moveTo(new Vector3(gameObject.transform.position.x + 0.01f, gameObject.transform.position.y, gameObject.transform.position.z));
        }
        else
        {

            PlayerStats.script.gameObject.GetComponent<PlayerMoviment>().moveTo(new Vector3(gameObject.transform.position.x - 0.01f, gameObject.transform.position.y, gameObject.transform.position.z));
        }
        clone.GetComponent<DamageSkillScript>().quemAtirou = gameObject;
        clone.SetActive(true);
        atirouFxPref.SetActive(true);
        clone.GetComponent<ProjetilDirecao>().target(alvo.gameObject);
        


    }
    /// <summary>
    /// In "heal" mode the pet gets 5 vida, capped at vidaMax: for example 98 of 100 becomes 103 and
    /// is clamped to 100. This happens even when there is no target.
    /// </summary>
    public void makeAction()
    {

        if (PlayerPrefs.GetString("battleMode") == "heal")
        {
            gameObject.GetComponent<PlayerStats>().vidaAtual += 5;
            if(gameObject.GetComponent<PlayerStats>().vidaAtual > gameObject.GetComponent<PlayerStats>().vidaMax)
            {
                gameObject.GetComponent<PlayerStats>().vidaAtual = gameObject.GetComponent<PlayerStats>().vidaMax;

            }
        }


        if(alvoAtual == null)
        {
            // This also stops every other coroutine on this component, including extra-attack
            // bursts.
            StopAllCoroutines();
            return;
        }
        // The next countdown is restarted before firing, so the timing does not depend on the
        // shot.
        StartCoroutine("battleTimer");
        Debug.Log ("made action");
		atira (); 

	}

    /// <summary>
    /// Returns the first entry that is non-null and inactive. Only when every entry is active or
    /// destroyed does it clone the template under poolParent, at the template's position, and add
    /// it to the list.
    /// </summary>
    public GameObject GetProjectile()
    {
        if (poolList.Count > 0)
        {
            foreach (GameObject skill in poolList)
            {
                if (skill.gameObject != null && !skill.gameObject.activeSelf)
                {
                    return skill.gameObject;
                }
            }
        }
        GameObject clone = Instantiate(skillsParent.transform.GetChild(0).gameObject, poolParent);
        clone.transform.position = skillsParent.transform.GetChild(0).gameObject.transform.position;
        poolList.Add(clone);
        return clone;
    }


    /// <summary>
    /// Returns without firing while a dodge is active.
    /// </summary>
    public void atira(){
		if (DogdeManager.script.dodging) {
			return;
		}

        GameObject clone = GetProjectile();
        if (!DogdeManager.script.dodging)
        {
            clone.transform.position = skillsParent.transform.GetChild(0).gameObject.transform.position;
        } else
        {
            clone.transform.position = DogdeManager.script.petSpriteDodging.transform.position;
        }

		DamageSkillScript skillScript = clone.GetComponent<DamageSkillScript> ();
		ProjetilDirecao projetilDirecao = clone.GetComponent<ProjetilDirecao>();

        // The damage restarts from the template's base value on every shot, so a reused clone does
        // not carry bonuses over from its previous shot.
        skillScript.danoBaseSkill = skillsParent.transform.GetChild(0).gameObject.GetComponent<DamageSkillScript>().danoBaseSkill;



		if (!clone.GetComponent<DestroiComTempo> ()) {
			clone.gameObject.AddComponent<DestroiComTempo> ();
		}
		// With desativa set, the clone is deactivated rather than destroyed after 2 s, which lets
		// GetProjectile reuse it.
		clone.GetComponent<DestroiComTempo> ().tempo = 2;

        //desativa skill atirada apoś o tempo do DestroiComTempo.
        clone.GetComponent<DestroiComTempo>().desativa = true;

		// Stage bonus: training +0, rookie +5, champion +10, ultimate +25, mega +50. Any other
		// stage adds nothing.
		switch (GetComponent<PlayerStats> ().stageAtual) {
    
		case stages.training:
			skillScript.danoBaseSkill = skillScript.danoBaseSkill;
			break;

		case stages.rookie:
			skillScript.danoBaseSkill += 5;
			break;

		case stages.champion:
			skillScript.danoBaseSkill += 10;
			break;

		case stages.ultimate:
			skillScript.danoBaseSkill += 25;
			break;

		case stages.mega:
			skillScript.danoBaseSkill += 50;
			break;
		}

        skillScript.danoBaseSkill += powerBonus;

        // Level 1 adds nothing, and each level above it adds one.
        skillScript.danoBaseSkill += GetComponent<PlayerStats>().level - 1;

        //calcula a direcao do projetil.
        if (!DogdeManager.script.dodging)
        {
            projetilDirecao.direcao = alvoAtual.transform.position - gameObject.transform.position;
        } else
        {
            projetilDirecao.direcao = alvoAtual.transform.position - DogdeManager.script.petSpriteDodging.transform.position;
        }
        projetilDirecao.direcao.Normalize();
		projetilDirecao.velocidade = 6;
		atirouFxPref.SetActive (true);

		skillScript.danoBaseSkill += PlayerPrefs.GetInt("power") + GetComponent<PlayerStats>().power;

		// Adds 20 only when the "amorCrest" pref is positive and the active pet's amor is over
		// 999.
		if(PlayerPrefs.GetInt("amorCrest") > 0 && MainPetControler.script.petAtivo.GetComponent<PlayerStats>().amor > 999)
		{
			skillScript.danoBaseSkill += 20;
		}


        //verifica se seu modo de batalha é defesa, poder ou cura.
        if (PlayerPrefs.GetString("battleMode") == "defense")
        {
            skillScript.danoBaseSkill = Mathf.RoundToInt(clone.GetComponent<DamageSkillScript>().danoBaseSkill * 0.7f);
        }
        if (PlayerPrefs.GetString("battleMode") == "power")
        {
            skillScript.danoBaseSkill = Mathf.RoundToInt(clone.GetComponent<DamageSkillScript>().danoBaseSkill * 1.5f);
        }
        if (PlayerPrefs.GetString("battleMode") == "heal")
        {
            skillScript.danoBaseSkill = Mathf.RoundToInt(clone.GetComponent<DamageSkillScript>().danoBaseSkill * 0.5f);
        }

        skillScript.quemAtirou = gameObject;



        //ativa o projetil
        clone.SetActive(true);
		// The clone is activated first and then given its target.
		projetilDirecao.target (alvoAtual.gameObject);
	}

	/// <summary>
	/// The penalty applies only when the target is still present and alive. The method stops
	/// coroutines here and on the enemy, releases the detector lock and deactivates every pooled
	/// shot. It does not restore positions; returnPositions does that.
	/// </summary>
	public void cancelaBattle(){



        if (alvoAtual != null && alvoAtual.GetComponent<MonsterStats>().vida > 0)
        {
            penalidade();
        }

        BattleChipManager.script.desligaBattleChips();

        MainPetControler.script.naoGostouPref.SetActive(true);


        StopAllCoroutines();
		SectorManager.script.sectorAtual.GetComponent<SectorScript> ().updateWorld ();

		if (alvoAtual != null)
		{
			alvoAtual.GetComponent<MonsterStats>().estaLutando = false;
		}

		MainMusic.script.TerminaBattle ();


        if(alvoAtual != null)
        {
            alvoAtual.GetComponent<MonsterStats>().StopAllCoroutines();
        }

        detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked = null;
        detectorInimigo.GetComponent<DetectorDeInimigo>().alvoSprite.SetActive(false);

        if (poolList.Count > 0)
        {
            foreach (GameObject skill in poolList)
            {
                if (skill.gameObject != null)
                {
                    skill.gameObject.SetActive(false);
                }
            }
        }

    }
	public void returnHud(){

		HUDCanvas.SetActive (true);
		TimeControler.script.hideTime ();
		SectorManager.script.hideSector ();
	}
	public void penalidade(){
		// Costs 30 amor and 500 felicidade.
		PlayerStats.script.adicionaAmor (-30);
		PlayerStats.script.adicionaFelicidade (-500);
	}
	/// <summary>
	/// alvoAtual must be non-null. When vida is 0 or below, it saves the stats, swaps the menus and
	/// clears the detector's lock and buttons, then returns true so that battleTimer exits.
	/// </summary>
	public bool verificaSeInimigoMorreu(){
        if (alvoAtual.GetComponent<MonsterStats>().vida <= 0)
        {
            StopCoroutine("battleTimer");
            PlayerStats.script.saveStats();
            battleMenu.SetActive(false);
            menuPrincipal.SetActive(true);
            alvoAtual.GetComponent<MonsterStats>().StopAllCoroutines();

            //ResetaDetector
            detectorInimigo.GetComponent<DetectorDeInimigo>().inimigoLocked = null;
            detectorInimigo.GetComponent<DetectorDeInimigo>().alvoSprite.SetActive(false);
            detectorInimigo.GetComponent<DetectorDeInimigo>().iniciaBattle.SetActive(false);
            return true;
        }
		return false;

	}

    /// <summary>
    /// The checks are independent ifs. A tipo that matches none of them leaves the previous icon in
    /// place.
    /// </summary>
    public void setEnemyTipoSprite()
    {
        //inimigo
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.baby)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.baby;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.aero)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.aero;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.aquatic)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.aquatic;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.dark)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.dark;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.florest)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.florest;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.machine)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.machine;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.dragon)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.dragon;
        }
        if (alvoAtual.GetComponent<MonsterStats>().tipo == natures.fight)
        {
            BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite = MainPetControler.script.fight;
        }
    }
}
