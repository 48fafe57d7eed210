/*
 * Holds an enemy's combat stats and handles its damage, poison, counterattacks and death. Stats
 * are restored on each enable, and raised if the enemy was killed before. One second later
 * setInitialStats scales them by the current day. Incoming skills go through tomouDano: a crit
 * roll, then defense and level gap, then the battle-mode multiplier, then life loss and possibly
 * death. morreuRoutine pays exp and chips to the player, advances mission and kill counters and
 * deactivates the object. comecaBatalha starts a loop that fires a clone of skillsPai's first
 * child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Enemy stats, damage intake, poison and death rewards. Base level, life, defense and power are
/// captured once in Awake so each re-enable restarts from them.
/// </summary>
public class MonsterStats : MonoBehaviour
{
    [Header("Stats")]
public int speed;
public int power;
public int defense;
public int anger;

public natures tipo;

public stages stage;

public int vida;
[HideInInspector]public int vidaInicial;
int defenseInicial, powerInicial;
[HideInInspector]public GameObject danoFlutuanteAtual;
[HideInInspector]public int ultimoDanoRecebido;

public int exp;
public int chips;

public bool jaMorreu;

public int level;

GameObject clone;

GameObject ultimaSkillRecebida;

public bool invencivel;

public bool imuneSlash;


Collider2D monsterCol;

bool poisoned;

public bool imunePoison;
public Text levelTx;

public Slider hpBar;

public Text vidaAtualTx;

public GameObject skillsPai;
[HideInInspector]public GameObject alvoSkills;

    [Header("Prefs")]
public GameObject attackFx;

public GameObject digimonSprite;

public int levelInicial;

public bool estaLutando;
    void Awake()
    {

        monsterCol=gameObject.GetComponent<Collider2D>();

        levelInicial=level;
        vidaInicial=vida;
        defenseInicial=defense;
        powerInicial=power;

    }

    /// <summary>
    /// An enemy killed at least once before (anger above 0) comes back one level, one defense and
    /// one power stronger, with 3 more exp; only the exp gain accumulates across respawns.
    /// </summary>
    void OnEnable(){
        jaMorreu=false;

        level=levelInicial;
        vida=vidaInicial;
        defense=defenseInicial;
        power=powerInicial;

        if(anger>0){
            anger=0;
            exp+=3;
            level+=1;
            defense+=1;
            power+=1;
        }

        // Because of the one-second delay, day scaling is added on top of the values reset above,
        // after activation.
        Invoke("setInitialStats",1);
    }

    void Update(){

        gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y+0.01f,gameObject.transform.position.z);
        gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y-0.01f,gameObject.transform.position.z);


        vidaAtualTx.text=vida.ToString();

    }

    public void setInitialStats(){

        // Life uses the level after it has been raised. For example, day 10 and level 5 give level
        // 15, and vida grows by (int)(10*15*3.5*0.9) = (int)472.5 = 472.
        level+=TimeControler.script.diaAtual;
        levelTx.text="Lv "+level.ToString();
        defense+=(int)((TimeControler.script.diaAtual/7)*0.6f);
        power+=(int)((TimeControler.script.diaAtual/3)*0.7f);
        vida+=(int)((TimeControler.script.diaAtual*level)*3.5f*0.9f);

        // Chips start at 5 and are replaced by the stage tier. Champion and higher also add flat
        // defense and scale chips with level; for example, ultimate at level 15 gives 100 + 30 =
        // 130 chips.
        chips=5;

        anger=0;

        if(stage==stages.rookie){chips=15;}
        if(stage==stages.champion){defense+=15;chips=30+level;}
        if(stage==stages.ultimate){defense+=35;chips=100+(level*2);}
        if(stage==stages.mega){defense+=60;chips=250+(level*3);}

    }

    void OnTriggerEnter2D(Collider2D col){

        if(col.gameObject.tag=="skill" && estaLutando){
            if(gameObject.tag!="Player"){
                return;
            }
            if(invencivel){return;}
        
        if(ultimaSkillRecebida!=null){

        if(gameObject.name==ultimaSkillRecebida.gameObject.name){
            return;
        }

        }

        // A projectile whose quemAtirou is this enemy never hurts it.
        if(col.gameObject.GetComponent<DamageSkillScript>().quemAtirou==gameObject){
            return;
        }

            tomouDano(col.gameObject);
        
        
        }
    }
    
    public void tomouDano(GameObject col){

        // The shooter becomes the target that battleTimer checks and that atiraSkill turns the
        // sprite toward.
        alvoSkills=col.GetComponent<DamageSkillScript>().quemAtirou;

        int danoCalculadoPraTal=col.gameObject.GetComponent<DamageSkillScript>().danoBaseSkill;

        danoCalculadoPraTal=calculaCrit(danoCalculadoPraTal);

        ultimaSkillRecebida=col.gameObject;
        
        if(col.GetComponent<EffectSkillPref>()!=null){
            col.GetComponent<EffectSkillPref>().criaEffect(gameObject);
        }

        // Worked example: base 20 after the crit roll, defense 5, and enemy level 8 against player
        // level 6 gives 20 - 5 - 2 = 13. An enemy below the player's level adds to the damage
        // instead.
        danoCalculadoPraTal-=(defense)+(level-PlayerStats.script.level);
        // The floor of 1 is applied before the battle-mode doubling. A hit therefore does at least
        // 1 damage, or 2 against a matching type.
        if(danoCalculadoPraTal<=0){danoCalculadoPraTal=1;}

        //WEAKNESS SLAYER
        danoCalculadoPraTal=calculaBattleEffectiveness(danoCalculadoPraTal);

        vida-=danoCalculadoPraTal;

        PointsManagerPool.script.criaPontuacao(gameObject,danoCalculadoPraTal);

        // The skill object is deactivated after one hit so it can't hit again.
        col.gameObject.SetActive(false);
        if(vida<=0){
            morreu();
        }

    }

    public int calculaBattleEffectiveness(int danoPrimario){

        // Only the single matching battle mode doubles damage; the dragonSlayer mode targets the
        // dragon type.
        if(PlayerPrefs.GetString("battleMode")=="leafSlayer" && tipo==natures.florest){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="machineSlayer" && tipo==natures.machine){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="darkSlayer" && tipo==natures.dark){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="aquaticSlayer" && tipo==natures.aquatic){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="dragonSlayer" && tipo==natures.dragon){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="fightSlayer" && tipo==natures.fight){return danoPrimario*2;}
        if(PlayerPrefs.GetString("battleMode")=="aeroSlayer" && tipo==natures.aero){return danoPrimario*2;}
       

        return danoPrimario;
    }

    public int calculaCrit(int danoAtualPrecrit){

        int pontosCritico=PlayerPrefs.GetInt("luckPoints");
        // Luck points are capped at 50 and the roll runs from 1 to 100, and a crit needs a roll
        // below the points. With 50 points, rolls 1 to 49 crit, a 49% chance; luck mode's minus 30
        // widens that to rolls 1 to 79.
        if(pontosCritico>=50){pontosCritico=50;}
        int numberCrit=Random.Range(0,100)+1;

        if(PlayerPrefs.GetString("battleMode")=="luck"){
            numberCrit-=30;
        }

        if(numberCrit<pontosCritico){
            
            GameObject clone=Instantiate(MainPetControler.script.critPref,gameObject.transform.position,Quaternion.identity);
            clone.SetActive(true);

            // A crit doubles the damage and skips the random -1 to +1 spread that normal hits get.
            return danoAtualPrecrit*2;
        }else{

            //aleatoriza dano

        return danoAtualPrecrit+Random.Range(-1,2);
        }

        

    }

    public void morreu(){
        StartCoroutine(morreuRoutine());
    }

    IEnumerator morreuRoutine(){

        GameObject clone=Instantiate(MainPetControler.script.deletedAnim,gameObject.transform.position,Quaternion.identity);

        clone.SetActive(true);

        jaMorreu=true;

        digimonSprite.gameObject.SetActive(false);

        // Only a world battle has cards and cameras to wind down; a dungeon monster just dies.
        if(estaLutando){
        BattleChipManager.script.desligaBattleChips();
        }

        estaLutando=false;



        // The level-gap bonus is added before the total is tripled; a happy mood then doubles it.
        int expTotal=exp;

        if(level>PlayerStats.script.level){
            expTotal+=(level-PlayerStats.script.level)*100;
        }

        // Example: exp 10 and level 12 against player level 10 gives 10 + 200 = 210. That is
        // tripled to 630, or 1260 with a happy mood.
        expTotal=Mathf.RoundToInt(expTotal*3);

        if(PlayerStats.script.moodAtual==moods.happy){expTotal*=2;}

        PlayerStats.script.expToEarn+=expTotal;
        PlayerStats.script.adicionaExp();

        // Each kill also takes 50 from the player's hunger value.
        PlayerStats.script.fome-=50;

        MainPetControler.script.expPointsWithDelay(expTotal);

        MissionControler.script.addMissionPart(MissionType.battle);

        // A fight-type player gets two battle mission parts per kill.
        if(PlayerStats.script.tipo==natures.fight){
            MissionControler.script.addMissionPart(MissionType.battle);
        }
        
       PlayerPrefs.SetInt("chips",PlayerPrefs.GetInt("chips")+chips);
       MainPetControler.script.createChipGainedLabel(chips);

       // This anger point makes the next OnEnable raise the respawned enemy's stats.
       anger+=1;
       PlayerPrefs.SetInt("battles",PlayerPrefs.GetInt("battles")+1);

       countStageDeath();

       // Deactivating the object stops its coroutines, including this one and any poison ticks, so
       // the wait below never finishes.
       gameObject.SetActive(false);


        yield return new WaitForSeconds(2);
    }

    public void countStageDeath(){

        // Each nature listed has its own kill counter in PlayerPrefs.
        if(tipo==natures.aero){
            PlayerPrefs.SetInt("aeroKills",PlayerPrefs.GetInt("aeroKills")+1);
        }

        if(tipo==natures.dark){
            PlayerPrefs.SetInt("darkKills",PlayerPrefs.GetInt("darkKills")+1);
        }

        if(tipo==natures.aquatic){
            PlayerPrefs.SetInt("aquaticKills",PlayerPrefs.GetInt("aquaticKills")+1);
        }

        if(tipo==natures.dragon){
            PlayerPrefs.SetInt("dragonKills",PlayerPrefs.GetInt("dragonKills")+1);
        }

        if(tipo==natures.fight){
            PlayerPrefs.SetInt("fightKills",PlayerPrefs.GetInt("fightKills")+1);
        }

        if(tipo==natures.florest){
            PlayerPrefs.SetInt("florestKills",PlayerPrefs.GetInt("florestKills")+1);
        }

        if(tipo==natures.machine){
            PlayerPrefs.SetInt("machineKills",PlayerPrefs.GetInt("machineKills")+1);
        }

    }

    public void ativaVenenoPoisonArrow(){
        if(imunePoison){return;}
        // A coroutine started by name can be stopped by name, so a new arrow restarts the full
        // duration instead of running two tick loops.
        StopCoroutine("ticksPoison");
        StartCoroutine("ticksPoison");
    }
    IEnumerator ticksPoison(){

        // Poison lasts 20 seconds plus 5 per mastery point and deals 10 damage per arrow level
        // each second. For example, mastery 2 and level 3 give 30 ticks of 30 damage, 900 in
        // total.
        int tempo=20+(PlayerPrefs.GetInt("poisonMastery")*5);

        poisoned=true;


        int damagePoison=PlayerPrefs.GetInt("poisonArrowLevel")*10;

        while(tempo>0){

            yield return new WaitForSeconds(1f);

            vida-=damagePoison;
            PointsManagerPool.script.criaPontuacao(gameObject,damagePoison,false,false,true);

            tempo-=1;

            if(vida<=0){
                morreu();
            }

        }

        poisoned=false;


    }

   

   public void criaPoisonBomb(){

       // Nothing happens until poisonBombLevel is at least 1.
       if(PlayerPrefs.GetInt("poisonBombLevel")<=0){return;}

      GameObject clone=Instantiate(ArrowSkill.script.poisonBomb,gameObject.transform.position,Quaternion.identity);
      clone.SetActive(true);

   }

    public void comecaBatalha(){
        StartCoroutine("battleTimer");
    }

    IEnumerator battleTimer(){

        int acaoRate=100;
        Debug.Log("battle script inimigo ativado");

        // Each 0.2 s tick takes 5 off the 100-point gauge, and another 5 when a 1 to 100 roll is
        // below speed. The enemy acts after 20 ticks (4 s) at speed 1 or less, and after 10 ticks
        // (2 s) at speed above 100.
        while(acaoRate>0){
            acaoRate-=5;
        if(Random.Range(0,100)+1<speed){
            acaoRate-=5;
        }
        yield return new WaitForSeconds(0.2f);

        }

        atiraSkill();

        // A target at 0 life or below stops the loop.
        if(alvoSkills.GetComponent<PlayerStats>().vidaAtual<=0){
            StopAllCoroutines();
            
        }else{
        StartCoroutine("battleTimer");
        }

    }

    public void atiraSkill(){

        if(attackFx==null){
            // The flash effect is created once and reused on later attacks.
            attackFx=Instantiate(MainPetControler.script.attackFlashFx,Vector3.zero,Quaternion.identity);
        }

        attackFx.SetActive(true);


        // The first child of skillsPai is the template; each attack clones it under the same
        // parent at the template's position.
        GameObject clone=Instantiate(skillsPai.transform.GetChild(0).gameObject,skillsPai.transform);
        clone.transform.position=skillsPai.transform.GetChild(0).transform.position;
        clone.gameObject.AddComponent<DestroiComTempo>();
        clone.GetComponent<DestroiComTempo>().tempo=2;
        clone.GetComponent<DestroiComTempo>().desativa=false;
        if(alvoSkills!=null){

            clone.gameObject.GetComponent<ProjetilDirecao>().direcao=Vector3.left;
        clone.gameObject.GetComponent<ProjetilDirecao>().direcao.Normalize();
        clone.GetComponent<ProjetilDirecao>().velocidade=0.11f;

        clone.GetComponent<DamageSkillScript>().quemAtirou=gameObject;

        // Power is added to the clone's own damage value, so the template keeps its base value.
        clone.GetComponent<DamageSkillScript>().danoBaseSkill+=power;
        clone.SetActive(true);

        

        if(alvoSkills.transform.position.x>gameObject.transform.position.x){
            if(digimonSprite.transform.localScale.x>0){
            digimonSprite.transform.localScale=new Vector3(gameObject.transform.localScale.x*-1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
            }
            }

        }

    }

}
