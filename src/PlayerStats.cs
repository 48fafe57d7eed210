/*
 * Keeps the virtual pet's stats, the values it saves and its reactions to objects it touches. Care
 * values (hunger, happiness, love) run from 0 to 1000 and are persisted in PlayerPrefs by
 * saveStats, which most changes call. OnEnable starts two looping coroutines: one that drains
 * hunger and adjusts mood every 5 seconds, and one that randomly triggers a potty request.
 * FixedUpdate refreshes the HUD bars and triggers levelUp. Damage goes through evadeChance,
 * tomouDano, chanceBloqueio and calculaCrit, and crest flags saved by colectCrest change later
 * results in several methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
/// <summary>
/// Exposes itself through the static script field and talks to other singletons (MainPetControler,
/// TimeControler, SectorManager, MissionControler, PointsManagerPool), so those must exist whenever
/// saveStats or the trigger handlers run.
/// </summary>
public class PlayerStats : MonoBehaviour
{
    [Header("Stats")]
    public string nomePet;
    public eggLine eggEvoLine;
    public natures tipo;
    public int vidaMax;
    int m_vidaAtual;
    /// <summary>
    /// The setter clamps only the upper bound. For example, with vidaMax 100, assigning 120 stores
    /// 100, but negative values pass through, so callers handle zero themselves.
    /// </summary>
    public int vidaAtual
    {
        get
        {

            return m_vidaAtual;
        }
        set
        {
            m_vidaAtual = value;
            if ( m_vidaAtual > vidaMax )
            {
                m_vidaAtual = vidaMax;
            }
        }        
    }
   
  
    /// <summary>
    /// Exp needed for the next level. levelUp sets it to level*level + 30, so reaching level 2
    /// makes it 34.
    /// </summary>
    public int expMax;
    /// <summary>
    /// When this reaches expMax, FixedUpdate calls levelUp, which sets it back to 0 and drops any
    /// overflow.
    /// </summary>
    public int expAtual;
    public int level;
    public System.Collections.DictionaryBase naturesTipes;
    public bool blocking;

    //Other stats that don't leve up
    [Range(0, 1000)]
    public int fome;
    [Range(0, 1000)]
    public int felicidade;
    [Range(0, 1000)]
    public int amor;
    //Status de batalha
    public int stamina;
    // Upgrade Points
    public int power, speed, defense, wisdom, luck, evade;
    /// <summary>
    /// Extra speed added on top of speed only inside evadeChance.
    /// </summary>
    [HideInInspector]
    public int speedBonus;
    public int skillPoints;

    /// <summary>
    /// Life stage. It sets the potty check interval in checaVontadeDeCoco and the hunger bonus from
    /// food in comeuAlgumaCoisa.
    /// </summary>
    public stages stageAtual;
    public comidas comidaFavorita;
    public comidas comidaOdiada;
    public moods moodAtual;

    /// <summary>
    /// Exp waiting to be transferred into expAtual by addExp. checaFome adds 10 to it on each happy
    /// cycle.
    /// </summary>
    public int expToEarn;
    [HideInInspector]
    public int quantidadeDieta;
    [HideInInspector]
    public comidas dietaAtual;
    [Header("text stats display")]
    public Text vidaAtualTx, levelTx, speedTx, powerTx, defenseTx, wisdomTx, luckTx, skillPointsTx, expPointsTx, likeFoodTx, dontLifeFoodTx, stageTx;
    public Slider hpBar, expBar, fomeBar, felicidadeBar, amorBar;
    [Header("other Objects")]
    public Rigidbody2D body;
    [HideInInspector]
    public GameObject expFlutuanteAcumulada;
    /// <summary>
    /// While true, tomouDano ignores all damage. The blink coroutine and cancelaInvencivel clear
    /// it.
    /// </summary>
    public bool invencivel;

    public SpriteRenderer playerIdle;
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable, so other classes reach the active pet
    /// through it.
    /// </summary>
    public static PlayerStats script;
    [HideInInspector]
    public Sprite tipoSprite;
    /// <summary>
    /// True for 2 seconds after each levelUp, until desligaAnimacaoLevelUp clears it.
    /// </summary>
    public bool animacaoLevel;
    public GameObject usaPotionPref, moodObject;
    public BattleScript btScript;
    
    [Header("prefabs")]
    public GameObject pedePenicoPref,cocoPref, pedeComidaPref, naoPodeAndarPref, comeuFXPref, happinesPref, levelUpFx, newOrderFx, statsUpFx;

    public GameObject evoAnimPref;
    public GameObject battleMenu;
    public GameObject menuPrincipal;
    [Header("cheaters")]
    public bool resetStats;

    /// <summary>
    /// Order matters here. HP is filled and the singletons are registered before the optional
    /// reset, and loadStats runs last. resetaTodosStats ends in saveStats, which marks
    /// playerSavedStats, so loadStats then reloads the freshly reset values.
    /// </summary>
    private void OnEnable()
    {
        animacaoLevel = false;
        // Clears coroutines left over from an earlier enable so the two loops never run twice.
        StopAllCoroutines();
        // Started by name so that pedePenico can stop and restart it with
        // StopCoroutine/StartCoroutine using the same string.
        StartCoroutine("checaVontadeDeCoco");
        StartCoroutine("checaFome");
        btScript = GetComponent<BattleScript>();
        pedePenicoPref.SetActive(false);
      
        hpBar.maxValue = vidaMax;
        vidaAtual = vidaMax;
        vidaAtualTx.horizontalOverflow = HorizontalWrapMode.Overflow;
        expBar.maxValue = expMax;
        
        script = this;
        stamina = 30 + (speed * 5);
        dietaAtual = comidas.vazio;
        MainPetControler.script.petAtivo = this.gameObject;
        setTipeSprite();
        if ( resetStats )
        {
            resetaTodosStats();
        }
        loadStats();
        //Evita que o antialiasing/transparencia faça as barras ficarem pretas no browser 
        fomeBar.interactable = false; fomeBar.transition = Selectable.Transition.None;
        amorBar.interactable = false; amorBar.transition = Selectable.Transition.None;
        felicidadeBar.interactable = false; felicidadeBar.transition = Selectable.Transition.None;
        StartCoroutine(barBlackFix());
        
    }
    /// <summary>
    /// Turns wholeNumbers off one second after enable, once the bars have been set up with
    /// interaction and transitions disabled.
    /// </summary>
    IEnumerator barBlackFix()
    {
        yield return new WaitForSeconds(1);
        fomeBar.wholeNumbers= false;
        felicidadeBar.wholeNumbers = false;
        amorBar.wholeNumbers = false;
    }
    private void OnDisable()
    {
        StopAllCoroutines();
    }
    /// <summary>
    /// Rebuilds a starting pet. Base stats are 1, with care values at 500 and level 1 needing 10
    /// exp. Saved points are then carried over through sorteiaPassStats, and bonuses from crests
    /// and the saved potential value are added before saving.
    /// </summary>
    public void resetaTodosStats()
    {
        power = 1;
        speed = 1;
        defense = 1;
        wisdom = 1;
        luck = 1;
        // A saved HP value is kept, clamped by the current vidaMax, and vidaMax itself is left
        // unchanged. Only a first run with no key gets 100/100.
        if ( PlayerPrefs.HasKey( "vidaAtual" ) )
            vidaAtual = PlayerPrefs.GetInt( "vidaAtual" );
        else
        {
            vidaMax = 100;
            vidaAtual = 100;
        }

        expAtual = 0;
        expMax = 10;
        fome = 500;
        felicidade = 500;
        amor = 500;
        level = 1;
        skillPoints = 0;
        // Must run before the saveStats at the end, because it reads the previously saved
        // powerPoints and the other point keys that saveStats overwrites.
        sorteiaPassStats();

        //CHECA CRESTS
        if ( PlayerPrefs.GetInt( "sabedoriaCrest" ) > 0 )
        {
            wisdom += 10;
        }
        
        // The same potential value is added to each of the five stats. For example, potential 2
        // raises power from 1 to 3.
        power += PlayerPrefs.GetInt( "potential" );
        defense += PlayerPrefs.GetInt( "potential" );
        speed += PlayerPrefs.GetInt( "potential" );
        wisdom += PlayerPrefs.GetInt( "potential" );
        luck += PlayerPrefs.GetInt( "potential" );
       
        saveStats();
    }
    /// <summary>
    /// With fewer than 10 medals, returns at once and leaves the stats untouched. Otherwise, every
    /// 10 medals adds 0.1 to a multiplier that scales the saved stat points, and the medals are
    /// reset to 0. For example, 35 medals loop three times (35, 25, 15), giving about 0.3, so 20
    /// saved power points become 6.
    /// </summary>
    public void sorteiaPassStats()
    {
        if (PlayerPrefs.GetInt("medals") < 10)
        {
            return;
        }
        float multiplier = 0;

        for ( int medals = PlayerPrefs.GetInt( "medals" ); medals >= 10; medals -= 10 )
        {
            multiplier += 0.1f;
        }
        Debug.Log( "multiplier de reset  " + multiplier );
        PlayerPrefs.SetInt("medals", 0);

        power = PlayerPrefs.GetInt("powerPoints");
        power = (int)(power * multiplier);

        speed = PlayerPrefs.GetInt("speedPoints");
        speed = (int)(speed * multiplier);

        defense = PlayerPrefs.GetInt("defensePoints");
        defense = (int)(defense * multiplier);

        wisdom = PlayerPrefs.GetInt("wisdomPoints");
        wisdom = (int)(wisdom * multiplier);

        luck = PlayerPrefs.GetInt("luckPoints");
        luck = (int)(luck * multiplier);


    }
    /// <summary>
    /// Runs every physics step. It mirrors the stats onto the HUD and checks for a level-up, which
    /// can fire at most once per step.
    /// </summary>
    void FixedUpdate()
    {
        levelTx.text = "Lv " + level.ToString();
        vidaAtualTx.text = vidaAtual + "/" + vidaMax;
        hpBar.value = vidaAtual;
       

        // During a battle the enemy HP is read from the current target's MonsterStats, so
        // alvoAtual must be set whenever iniciouBatalha is true.
        if ( btScript.iniciouBatalha )
        {
            BattleChipManager.script.hpBarAliado.value = vidaAtual;
            BattleChipManager.script.hpBarEnemy.value = GetComponent<BattleScript>().alvoAtual.GetComponent<MonsterStats>().vida;
            BattleChipManager.script.hpAliadoTxt.text = "Hp " + vidaAtual;
            BattleChipManager.script.hpEnemyTxt.text = GetComponent<BattleScript>().alvoAtual.GetComponent<MonsterStats>().vida + " Hp";

        }


        felicidadeBar.value = felicidade;
        fomeBar.value = fome;
        expBar.value = expAtual;
        amorBar.value = amor;


        if ( expAtual >= expMax )
        {
            levelUp();
        }


    }


    /// <summary>
    /// Grants 3 skill points, plus 1 for the coragem crest and 1 when love is 999 or more, so 5 at
    /// most. It then raises expMax, restores full HP, saves and plays the level-up effects.
    /// </summary>
    public void levelUp()
    {
       
        level++;
        expAtual = 0;
        skillPoints++;
        skillPoints++;
        skillPoints++;
        if ( PlayerPrefs.GetInt("coragemCrest") > 0 )
        {
            skillPoints++;
        }
        if(amor >= 999 )
        {
            skillPoints++;
        }
        animacaoLevel = true;
        levelUpFx.SetActive(true);
        // Quadratic growth. Level 3 needs 39 exp and level 10 needs 130.
        expMax = (int)Mathf.Ceil(level * level + 30);
        expBar.maxValue = expMax;

        GameObject clone = Instantiate(MainPetControler.script.LevelUpAnim, gameObject.transform.position, Quaternion.identity);
        clone.SetActive(true);


        vidaAtual = vidaMax;
        saveStats( );
      
        StartCoroutine( "desligaAnimacaoLevelUp" );
    }
    /// <summary>
    /// Started by name from levelUp. It clears the animation flag after 2 seconds.
    /// </summary>
    IEnumerator desligaAnimacaoLevelUp()
    {
        yield return new WaitForSeconds(2);
        animacaoLevel = false;
    }
    

    /// <summary>
    /// Writes every persistent stat, the position and the marker keys that loadStats and the egg
    /// data check for. It then recomputes vidaMax from defense, so the maximum changes only on save
    /// or load. For example, defense 3 gives 100 + 2*25 = 150. It also saves the time and the
    /// sector.
    /// </summary>
    public void saveStats()
    {
        int slotSalvo = PlayerPrefs.GetInt( "slot" );//esqueci porque eu precisava disso mas vou deixar


        PlayerPrefs.SetString("petAtual", nomePet );
        PlayerPrefs.SetString("nomePet", nomePet);
        // Marks that this pet name has saved data, using a key built from the name.
        PlayerPrefs.SetInt(nomePet + "Data", 1);

        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("vidaAtual", vidaAtual);
        PlayerPrefs.SetInt("expAtual", expAtual);
        PlayerPrefs.SetInt("expMax", expMax);

        PlayerPrefs.SetInt( "playerSavedStats", 1 );
        PlayerPrefs.SetInt("fome", fome);
        PlayerPrefs.SetInt("felicidade", felicidade);
        
        PlayerPrefs.SetInt("amor", amor);
        PlayerPrefs.SetInt( "skillPoints", skillPoints );
        PlayerPrefs.SetInt( "powerPoints", power );
        PlayerPrefs.SetInt( "speedPoints", speed );
        PlayerPrefs.SetInt( "defensePoints", defense );
        PlayerPrefs.SetInt( "wisdomPoints", wisdom );
        PlayerPrefs.SetInt( "luckPoints", luck );

        PlayerPrefs.SetFloat("posX", gameObject.transform.position.x);
        PlayerPrefs.SetFloat("posY", gameObject.transform.position.y);

        vidaMax = 100 + ((defense-1)*25);
        PlayerPrefs.SetInt( "savedGame", 1 );
        TimeControler.script.saveTime();
        hpBar.maxValue = vidaMax;
        SectorManager.script.saveSector();
        expBar.maxValue = expMax;
    }


    /// <summary>
    /// Does nothing unless saveStats has run at least once, so a fresh install keeps the Inspector
    /// values. The mood is then derived from happiness divided by 10, for example 755 gives 75.
    /// </summary>
    public void loadStats()
    {
        if ( PlayerPrefs.GetInt( "playerSavedStats" ) >= 1 )
        {
            level = PlayerPrefs.GetInt("level");
            expAtual = PlayerPrefs.GetInt("expAtual");
            expMax = PlayerPrefs.GetInt("expMax");
            skillPoints = PlayerPrefs.GetInt( "skillPoints" );
            felicidade = PlayerPrefs.GetInt( "felicidade" );
            amor = PlayerPrefs.GetInt( "amor" );
            amorBar.value = amor;
            felicidadeBar.value = felicidade;

            power = PlayerPrefs.GetInt( "powerPoints" );
            speed = PlayerPrefs.GetInt( "speedPoints" );
            wisdom = PlayerPrefs.GetInt( "wisdomPoints" );
            luck = PlayerPrefs.GetInt( "luckPoints" );
            defense = PlayerPrefs.GetInt( "defensePoints" );
            vidaMax = 100 + ( ( defense - 1 ) * 25 );
            // Assigned after vidaMax is recomputed, so the clamp uses the loaded maximum.
            vidaAtual = PlayerPrefs.GetInt("vidaAtual");
            hpBar.maxValue = vidaMax;
            stamina = 30 + ( speed * 5 );

            fome = PlayerPrefs.GetInt("fome");
            fomeBar.value = fome;
            expBar.maxValue = expMax;

            moodAtual = moodObject.GetComponent<MoodIcon>().verificaMood( felicidade / 10 );
        }
    }
    /// <summary>
    /// Restores full HP, plays the potion prefab at the pet's position and saves.
    /// </summary>
    public void usaPotion()
    {
        vidaAtual = vidaMax;
        GameObject clone = Instantiate(usaPotionPref, gameObject.transform.position, Quaternion.identity);
        clone.SetActive( true );
        saveStats();
    }
    /// <summary>
    /// Damage goes through these checks in order: invincibility, block, battle mode multiplier,
    /// crit roll, the esperanca crest guard, then the subtraction. Death runs when HP reaches 0,
    /// and the floating number shows the final amount.
    /// </summary>
    public void tomouDano(int dano)
    {
        if ( invencivel )
        {
            return;
        }
        if(chanceBloqueio())
        {
            return;
        }
        
        int danoAtual = dano;
        // The saved battleMode scales incoming damage. Defense takes 70%, for example 20 becomes
        // 14, while speed and power both double it.
        if(PlayerPrefs.GetString("battleMode") == "defense" )
        {
            danoAtual = Mathf.RoundToInt(danoAtual*0.7f);
        }
        if ( PlayerPrefs.GetString( "battleMode" ) == "speed" )
        {
            danoAtual = Mathf.RoundToInt( danoAtual * 2f );
        }
        if ( PlayerPrefs.GetString( "battleMode" ) == "power" )
        {
            danoAtual = Mathf.RoundToInt( danoAtual * 2f );
        }
        //Calculo de dano crit
        danoAtual = calculaCrit( danoAtual );
        // With the esperanca crest, a hit that would kill leaves the pet at 1 HP instead, unless
        // it is already at 1. For example, 30 HP hit for 40 ends at 1 with 0 damage shown.
        if ( PlayerPrefs.GetInt( "esperancaCrest" ) > 0 )
        {
            if ( vidaAtual != 1 && danoAtual >= vidaAtual )
            {
                vidaAtual = 1;
                danoAtual = 0;
            }
        }
        vidaAtual -= danoAtual;
        if ( vidaAtual <= 0 )
        {
            vidaAtual = 0;           
            morreu();           
        }
        
        PointsManagerPool.script.criaPontuacao( gameObject,danoAtual);
    }
    /// <summary>
    /// Adds (speed+speedBonus)/2 + 1 to the evade field itself, then rolls 1..100 and evades when
    /// the roll is below evade.
    /// </summary>
    public bool evadeChance()
    {
        evade += (((speed+speedBonus)/2)+1);

        int chanceEvade = UnityEngine.Random.Range(0, 100) + 1;

        if ( chanceEvade < evade )
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// The roll is 1..100, and values 1 to 4 (4%) double the damage and spawn the crit marker.
    /// Otherwise the damage shifts by -1, 0 or +1, because Random.Range with ints excludes the
    /// upper bound. For example, 10 becomes 9, 10 or 11.
    /// </summary>
    public int calculaCrit(int danoAtualPrecrit)
    {
        int chanceCrit = UnityEngine.Random.Range(0, 100) + 1;
        if (chanceCrit < 5)
        {
            GameObject point = Instantiate(MainPetControler.script.critPref, gameObject.transform.position, Quaternion.identity);
            point.SetActive( true );
            return danoAtualPrecrit * 2;
        }

        return danoAtualPrecrit + (UnityEngine.Random.Range(-1, 2));
    }

    /// <summary>
    /// Blocks every hit while the blocking flag is set and shows the block prefab, and tomouDano
    /// then applies no damage.
    /// </summary>
    public bool chanceBloqueio()
    {
        if(blocking)
        {
            MainPetControler.script.blockPref.SetActive(true);
            return true;
        }
        return false; 
    }
    /// <summary>
    /// Fires one wind slash for each level saved under stormShieldLevel, 0.15 seconds apart.
    /// </summary>
    IEnumerator stormShield()
    {
        int quantidade = PlayerPrefs.GetInt( "stormShieldLevel" );
        while ( quantidade>0)
        {
            SlashSkillScript.script.usaWindSlash( true );
            yield return new WaitForSeconds( 0.15f );
            quantidade--;
        }
    }
    public void cancelaInvencivel()
    {
        invencivel = false;
    }
    public void newOrders()
    {
        GameObject clone =  Instantiate( newOrderFx, newOrderFx.transform.position, Quaternion.identity );
        clone.SetActive( true );
       
    }
    /// <summary>
    /// Cancels the battle, plays the deleted animation and returns to the main menu. It schedules
    /// the egg screen 3 seconds later, then resets the saved level, chips and in-game day/hour
    /// before deactivating the pet, which stops its coroutines through OnDisable.
    /// </summary>
    public void morreu()
    {
        GetComponent<BattleScript>().cancelaBattle();
        GameObject deleted = Instantiate(MainPetControler.script.deletedAnim, gameObject.transform.position, Quaternion.identity);
        deleted.SetActive( true );
        
        battleMenu.gameObject.SetActive( false );
        menuPrincipal.gameObject.SetActive( true );
        Invoke( "abreEggs", 3 );
        PlayerPrefs.SetInt( "level", 1 );
        gameObject.SetActive( false );
        PlayerPrefs.SetInt("chips", 0);
        TimeControler.script.diaAtual = 1;
        TimeControler.script.horaAtual = 1;
        TimeControler.script.saveTime();
        MissionControler.script.endMission();
    }
    public void abreEggs()
    {
        MainPetControler.script.eggs.SetActive( true );
    }
    /// <summary>
    /// Alternates red and the normal color every 0.06 seconds and clears invencivel at the end, so
    /// the pet can take damage again only after the flashing.
    /// </summary>
    IEnumerator blink()
    {
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        yield return new WaitForSeconds(0.06f);
        brilhaVermelho();
        yield return new WaitForSeconds(0.06f);
        corNormal();
        invencivel = false;
    }
    public void brilhaVermelho()
    {
        playerIdle.color = Color.red;
    }
    /// <summary>
    /// Black is the pet's normal tint. blink and BlinkHeal both return to it.
    /// </summary>
    public void corNormal()
    {
        playerIdle.color = Color.black;
    }
    /// <summary>
    /// Caps the result at vidaMax. For example, 90 + 20 with a maximum of 100 gives 100. The green
    /// flash plays only for positive amounts.
    /// </summary>
    public void curaVida(int quantidade)
    {
        if ( vidaAtual + quantidade >= vidaMax)
            vidaAtual = vidaMax;
        else
            vidaAtual += quantidade;
        if(quantidade > 0 )
        {
            BlinkHeal();
        }
    }
    public void showCantMoveTo()
    {
        naoPodeAndarPref.SetActive( true );
    }
    public void BlinkHeal()
    {
        playerIdle.color = Color.green;
        Invoke( "corNormal", 0.3f );
    }
    /// <summary>
    /// Each tag is checked separately rather than with else-if, and the collider is usually
    /// destroyed or deactivated after it is handled.
    /// </summary>
    public void OnTriggerEnter2D( Collider2D col )
    {
        if ( col.gameObject.tag == "comida" )
        {
            comeuAlgumaCoisa(col.gameObject);
        }
        if ( col.gameObject.tag == "goldenApple" )
        {
            col.GetComponent<videoAdScript>().playAd();
        }
        if ( col.gameObject.tag == "EggUnlocker" )
        {                   
            // The egg object's name is used as its saved unlock key, so egg objects need distinct
            // names.
            PlayerPrefs.SetInt( col.gameObject.name, 1 );//avisa o save que o ovo foi desbloqueado     
            MainPetControler.script.newEggUnlocked.SetActive( true );//liga o txt de novo ovo coletado
            MissionControler.script.addMissionPart( MissionType.getDataEgg);
            Destroy(col.gameObject);//deleta o ovo
        }
        if ( col.gameObject.tag == "crestUnlocker" )
        {
            colectCrest(col.gameObject);
        }
        if ( col.gameObject.tag == "pinico" )
        {

            Destroy(col.gameObject);
            // Stops any pending potty countdown so that no accident is spawned after the potty was
            // used.
            StopCoroutine("pedePenico");
            pedePenicoPref.SetActive(false);
            GameObject felizClone = Instantiate(happinesPref, happinesPref.gameObject.transform.position, Quaternion.identity);
            felizClone.SetActive( true );
            saveStats();


        }

        if ( col.gameObject.tag == "skill" )
        {
            //Se o quemAiton te atingir em vez de voce mesmo
            if ( col.gameObject.GetComponent<DamageSkillScript>().quemAtirou.name != gameObject.transform.name )
            {
                //CHANCE DE EVADIR
                if ( evadeChance() )
                {
                    
                    // An evaded projectile is not destroyed and keeps existing after it passes.
                    return;
                }

                tomouDano( col.gameObject.GetComponent<DamageSkillScript>().danoBaseSkill );
                if( col.GetComponent<EffectSkillPref>() != null )
                {
                    col.GetComponent<EffectSkillPref>().criaEffect( gameObject );
                }
                Destroy( col.gameObject );
            }
        }
    }
    /// <summary>
    /// Matches substrings of the object's name against the eight crest names and saves each match
    /// as a flag. The unlock notice is shown even when no name matches. The flags are read in
    /// resetaTodosStats, levelUp, tomouDano, checaFome and comeuAlgumaCoisa.
    /// </summary>
    public void colectCrest(GameObject crest)
    {
        if ( crest.gameObject.name.Contains( "Luz" ) )
        {
            PlayerPrefs.SetInt( "luzCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Coragem" ) )
        {
            PlayerPrefs.SetInt( "coragemCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Esperanca" ) )
        {
            PlayerPrefs.SetInt( "esperancaCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Sabedoria" ) )
        {
            PlayerPrefs.SetInt( "sabedoriaCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Amor" ) )
        {
            PlayerPrefs.SetInt( "amorCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Sinceridade" ) )
        {
            PlayerPrefs.SetInt( "sinceridadeCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Lealdade" ) )
        {
            PlayerPrefs.SetInt( "lealdadeCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        if ( crest.gameObject.name.Contains( "Amizade" ) )
        {
            PlayerPrefs.SetInt( "amizadeCrest", 1 );
            crest.gameObject.SetActive( false );
        }
        MainPetControler.script.newCrestUnlocked.SetActive( true );

    }
    /// <summary>
    /// Happiness pickups add 6..10 points, because Range(5,10)+1 excludes 10 before the +1. The
    /// total is capped at 1000, the mood is updated and the game is saved, and the pickup is
    /// destroyed so it counts only once.
    /// </summary>
    public void OnTriggerStay2D( Collider2D col )
    {
        if ( col.gameObject.tag == "felicidade" )//Trigger da escala de felicidade
        {

            int quantidadeFelicidade = UnityEngine.Random.Range(5, 10) + 1;
            felicidade += quantidadeFelicidade;
            GameObject felizClone = Instantiate(happinesPref, happinesPref.transform.position, Quaternion.identity);
            felizClone.SetActive( true );
            if ( felicidade > 1000 )
            {
                felicidade = 1000;
            }
            felicidadeBar.value = felicidade;
            PointsManagerPool.script.criaPontuacao( gameObject, quantidadeFelicidade,false,false,false,false,true);
            moodAtual = moodObject.GetComponent<MoodIcon>().verificaMood( felicidade / 10 );
            saveStats();
            Destroy( col.gameObject );
        }

    }
    /// <summary>
    /// The interval is chosen from the stage once, when the coroutine starts, and pedePenico
    /// restarts the coroutine to pick it again. Each cycle rolls 1..1000, and a roll below fome
    /// starts a potty request. For example, fome 700 triggers about 70% of the time, so a well-fed
    /// pet goes more often.
    /// </summary>
    IEnumerator checaVontadeDeCoco()
    {
        float time = 0;
       if(stageAtual == stages.training ) { time = 60; }
        if ( stageAtual == stages.rookie ) { time = 150; }
        if ( stageAtual == stages.champion ){ time = 450; }
        if ( stageAtual == stages.ultimate ) { time = 550; }
        if ( stageAtual == stages.mega ) { time = 650; }

        while ( true )
        {
            yield return new WaitForSeconds( time );

            int sorteio = UnityEngine.Random.Range(0, 1000) + 1;
            if ( sorteio < fome )
            {
                StartCoroutine( "pedePenico" );
            }

        }


    }
    /// <summary>
    /// Each pass saves before anything decays, so the stored values lag one cycle behind. Hunger
    /// drops by 5 and HP regenerates by 1, or by 5 with the amizade crest while happy, with the
    /// setter capping at vidaMax.
    /// </summary>
    IEnumerator checaFome()//essa corotina eh usada passivamente, assim como a de baixo pedePenico é ativa 
    {

        while ( true )
        {
            yield return new WaitForSeconds(5);
            saveStats();
            fome -= 5;
            
            if ( vidaMax > vidaAtual )
            {
                vidaAtual += 1;
                if(PlayerPrefs.GetInt("amizadeCrest") > 0 )//regen hp passivo bonus se feliz
                if ( moodAtual == moods.happy )
                {
                        vidaAtual += 4;
                    }
            }
            if ( fome < 0 )
            {
                fome = 0;
            }
            // When hunger is below 400, the pet shows a food request and loses 50 happiness. The
            // extra 3-second wait stretches that cycle to 8 seconds.
            if ( fome < 400 )
            {
                pedeComidaPref.SetActive(true);
                felicidade -= 50;
                if ( felicidade < 0 )
                {
                    felicidade = 0;
                }
                yield return new WaitForSeconds(3);
                pedeComidaPref.SetActive(false);
            }
            //regen passivo humor feliz
            moodAtual = moodObject.GetComponent<MoodIcon>().verificaMood( felicidade / 10 );
            // A happy mood adds 1 love and queues 10 exp per cycle, and these are transferred
            // right away by a new addExp coroutine.
            if ( moodAtual == moods.happy )
            {
                MainPetControler.script.happyEffect.SetActive( true );
                adicionaAmor( 1 );
                expToEarn += 10;
                StartCoroutine( addExp() );
            }
            else
            {
                MainPetControler.script.happyEffect.SetActive( false );
            }
            if (fome > 900 )
            {
                adicionaFelicidade( 35 );
            }
            if( moodAtual == moods.sad ) { adicionaAmor( -1 ); }
            if(moodAtual == moods.angry ) { adicionaAmor( -3 ); }

        }
    }
    /// <summary>
    /// Shows the request over about 24 seconds, then waits while a battle is running. After that it
    /// drops an accident, counts a mistake and costs 500 happiness and 100 love. Restarting
    /// checaVontadeDeCoco resets its timer.
    /// </summary>
    IEnumerator pedePenico()
    {
       
        pedePenicoPref.SetActive(true);
        yield return new WaitForSeconds(8);
        pedePenicoPref.SetActive(true);
        yield return new WaitForSeconds(8);
        pedePenicoPref.SetActive(true);
        yield return new WaitForSeconds(8);
        pedePenicoPref.SetActive(true);
        
        while ( GetComponent<BattleScript>().iniciouBatalha )
        {
            yield return new WaitForSeconds( 3);
        }

        GameObject clone = Instantiate(MainPetControler.script.cocoPref, gameObject.transform.position, Quaternion.identity);
        MainPetControler.script.naoGostouPref.SetActive(true);
        PlayerPrefs.SetInt("mistakes", PlayerPrefs.GetInt("mistakes")+1);
        clone.SetActive(true);
        StopCoroutine("checaVontadeDeCoco");
        StartCoroutine("checaVontadeDeCoco");
        adicionaFelicidade(-500);
        adicionaAmor(-100);
    }
    /// <summary>
    /// Adds the amount (which can be negative), clamps the result to 0..1000 and updates the bar.
    /// </summary>
    public void adicionaFelicidade(int quantidade)
    {
        felicidade += quantidade;
        if ( felicidade >= 1000 )
        {
            felicidade = 1000;
        }
        if ( felicidade < 0 )
        {
            felicidade = 0;
        }
        felicidadeBar.value = felicidade;
    }
    /// <summary>
    /// Clamps to 0..1000. Dropping below 0 also costs 300 happiness, for example at 20 fome an
    /// amount of -30 gives 0 fome and -300 happiness.
    /// </summary>
    public void adicionaFome(int quantidade)
    {
        fome += quantidade;
        if ( fome >= 1000 )
        {
            fome = 1000;
        }
        if ( fome < 0 )
        {
            fome = 0;
            adicionaFelicidade( -300 );
        }
        fomeBar.value = fome;
    }
    /// <summary>
    /// The floating number shows the requested amount before clamping, so the text can differ from
    /// the actual change when love is near 0 or 1000.
    /// </summary>
    public void adicionaAmor(int quantidade)
    {
        PointsManagerPool.script.criaPontuacao( gameObject, quantidade, false, false, false, false, false, true );//Mostra a pontuacao do modo que deve
        amor += quantidade;
        if ( amor >= 1000 )
        {
            amor = 1000;
        }
        if ( amor < 0 )
        {
            amor = 0;
        }
        amorBar.value = amor;
    }
    /// <summary>
    /// Eating when hunger is 999 or more still feeds but costs 100 happiness. The base gain is
    /// 31..50 plus a stage bonus that shrinks with age. For example, a rookie rolling 40 gains 160,
    /// then clamped to 1000.
    /// </summary>
    public void comeuAlgumaCoisa(GameObject coisa)
    {
        if (fome < 999)
        {
            StartCoroutine("comeuAnim");
        }
        else
        {
            MainPetControler.script.naoGostouPref.SetActive(true);
            adicionaFelicidade(-100);
            StartCoroutine("comeuAnim");
        }

        int quantidadeFome = UnityEngine.Random.Range(30, 50) + 1;


        switch ( stageAtual )
        {
            case stages.training:
                quantidadeFome = quantidadeFome + 130;

                break;
            case stages.rookie:
                quantidadeFome = quantidadeFome + 120;
                break;
            case stages.champion:
                quantidadeFome = quantidadeFome + 110;
                break;
            case stages.ultimate:
                quantidadeFome = quantidadeFome + 90;
                break;
            case stages.mega:
                quantidadeFome = quantidadeFome + 75;
                break;
        }
        adicionaFome(quantidadeFome);
        comeuMission( coisa.GetComponent<ItemStats>().tipoComida );
        adicionaDieta(coisa.GetComponent<ItemStats>().tipoComida);
        // The favorite food bonus is checked after feeding, so it applies only if hunger is still
        // below 1000. The sinceridade crest doubles the happiness part to 150.
        if ( comidaFavorita == coisa.GetComponent<ItemStats>().tipoComida )
        {
            if ( fome < 1000 )
            {
                felicidade = felicidade + 75;
               
                adicionaAmor(10);
                MainPetControler.script.gostouPref.SetActive(true);
                if ( PlayerPrefs.GetInt("sinceridadeCrest") > 0 )
                {
                    felicidade = felicidade + 75;
                }
            }
        }
        // The lealdade crest cancels the penalty for hated food.
        if ( comidaOdiada == coisa.GetComponent<ItemStats>().tipoComida && PlayerPrefs.GetInt("lealdadeCrest") <= 0)
        {
            felicidade = felicidade - 200;
           
            MainPetControler.script.naoGostouPref.SetActive(true);
        }
        // A potion is also food. It heals 50 HP (capped at vidaMax), costs 20 happiness and takes
        // 30 hunger back off the gain just added.
        if ( coisa.GetComponent<ItemStats>().tipoComida == comidas.potion  )
        {
            vidaAtual += 50;
            felicidade -= 20;
            MainPetControler.script.healPref.SetActive(true);
            adicionaFome( -30 );
            if(vidaAtual > vidaMax )
            {
                vidaAtual = vidaMax;
            }
        }
        // Happiness was changed directly above, so it is clamped here. The bar catches up on the
        // next FixedUpdate.
        if(felicidade > 1000 )
        {
            felicidade = 1000;
        }
        if(felicidade < 0 )
        {
            felicidade = 0;
        }

        // Shows the hunger gain before any potion deduction.
        PointsManagerPool.script.criaPontuacao( gameObject, quantidadeFome ,false,false,false,true);
        
        Destroy(coisa.gameObject);
        saveStats();
    }
    /// <summary>
    /// Starts a new streak at 1 when the food type changes, otherwise extends the current one.
    /// </summary>
    public void adicionaDieta(comidas tipoComida)//vai ser chamada no comeu nem na hora de adicionar a comida nem no save e load ja q depende de comidas pra ser chamada
    {
        if ( dietaAtual != tipoComida )
        {
            Debug.Log( "é diferente" );
            dietaAtual = tipoComida;
            quantidadeDieta = 1;
        }
        else if ( dietaAtual == tipoComida )
        {
            quantidadeDieta++;
        }
    }
    /// <summary>
    /// Rewards a streak of 10 or more of one food with +1 to a single stat: meat gives power,
    /// chicken defense, leaf speed, mush luck and potion wisdom. The streak is always cleared, so
    /// 12 meat in a row gives only one power point.
    /// </summary>
    public void verificaDieta()
    {
        if ( quantidadeDieta < 10 )
        {
            quantidadeDieta = 0;
            dietaAtual = comidas.vazio;
        }
        else if ( quantidadeDieta >= 10 )
        {
            quantidadeDieta = 0;
          GameObject statsUpClone =  Instantiate( statsUpFx, statsUpFx.gameObject.transform.position, Quaternion.identity );
            statsUpClone.SetActive( true );
            switch ( dietaAtual )
            {
                case comidas.meat:
                    power++;
                    break;
                case comidas.chicken:
                    defense++;
                    break;
                case comidas.leaf:
                    speed++;
                    break;
                case comidas.mush:
                    luck++;
                    break;
                case comidas.potion:
                    wisdom++;
                    break;
            }
        }
        HudCanvasManager.script.UpdateStats();
    }
    /// <summary>
    /// Each food counts once toward its mission, and twice when the pet's nature matches: meat for
    /// dragon, chicken for aero, mush for dark, leaf for florest. Potions count toward none.
    /// </summary>
    public void comeuMission( comidas tipoComida )
    {
        if ( tipoComida == comidas.meat )
        {
            MissionControler.script.addMissionPart( MissionType.eatMeat );
            if ( tipo == natures.dragon )
            {
                MissionControler.script.addMissionPart( MissionType.eatMeat );
            }
        }
        if ( tipoComida == comidas.chicken )
        {
            MissionControler.script.addMissionPart( MissionType.eatChicken );
            if ( tipo == natures.aero )
            {
                MissionControler.script.addMissionPart( MissionType.eatChicken );
            }
        }
        if ( tipoComida == comidas.mush )
        {
            MissionControler.script.addMissionPart( MissionType.eatMush );
            if ( tipo == natures.dark )
            {
                MissionControler.script.addMissionPart( MissionType.eatMush );
            }
        }
        if ( tipoComida == comidas.leaf )
        {
            MissionControler.script.addMissionPart( MissionType.eatLeaf );
            if ( tipo == natures.florest )
            {
                MissionControler.script.addMissionPart( MissionType.eatLeaf );
            }
        }
    }
    /// <summary>
    /// Runs the sprite animation for half a second, then leaves the pet on frame index 1 and stops
    /// the animation.
    /// </summary>
    IEnumerator comeuAnim()
    {
        SpriteAnimScript script = playerIdle.GetComponent<SpriteAnimScript>();
        GameObject clone = Instantiate(comeuFXPref, comeuFXPref.gameObject.transform.position, Quaternion.identity);
        clone.SetActive( true );
        script.enabled = true;

        yield return new WaitForSeconds(0.5f);
        playerIdle.GetComponent<SpriteRenderer>().sprite = script.sprites[1];
        script.enabled = false;


    }
    /// <summary>
    /// Maps the nature to its sprite held by MainPetControler. A nature not listed keeps the
    /// previous sprite.
    /// </summary>
    public void setTipeSprite()
    {
        if ( tipo == natures.baby )
        {
            tipoSprite = MainPetControler.script.baby;
        }
        if ( tipo == natures.aero )
        {
            tipoSprite = MainPetControler.script.aero;
        }
        if ( tipo == natures.aquatic )
        {
            tipoSprite = MainPetControler.script.aquatic;
        }
        if ( tipo == natures.dark )
        {
            tipoSprite = MainPetControler.script.dark;
        }
        if ( tipo == natures.florest )
        {
            tipoSprite = MainPetControler.script.florest;
        }
        if ( tipo == natures.machine )
        {
            tipoSprite = MainPetControler.script.machine;
        }
        if ( tipo == natures.dragon )
        {
            tipoSprite = MainPetControler.script.dragon;
        }
        if ( tipo == natures.fight )
        {
            tipoSprite = MainPetControler.script.fight;
        }
    }
    
    #region expControl
    public void adicionaExp()
    {
        StartCoroutine( addExp() );
    }
    /// <summary>
    /// On days divisible by 5 the pending exp is doubled, and the label shows the doubled amount.
    /// Amounts above 1000 are moved in ten steps 0.1 seconds apart, so FixedUpdate can level up in
    /// the middle. Smaller amounts move at once.
    /// </summary>
    IEnumerator addExp()
    {
        if(TimeControler.script.diaAtual%5 == 0)
        {
            expToEarn +=  expToEarn;
        }
        MainPetControler.script.createExpGainedLabel(expToEarn);
      
        if ( expToEarn > 1000 )
        {
            // The division is done on ints, so the remainder stays pending. For example, 1234
            // moves 123 ten times and leaves 4 in expToEarn.
            float decimo =  expToEarn / 10;


            for ( int i = 10; i > 0; i-- )
            {
                expToEarn -= (int)decimo;
                expAtual += (int)decimo;
                yield return new WaitForSeconds( 0.1f );
            }

        }
        else
        {
            expAtual += expToEarn;
            expToEarn = 0;
        }
        saveStats();
    }
    #endregion


}
