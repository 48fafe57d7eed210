/*
 * Runs the fire lance skill: pressing its button starts charging levels and spawns an aim object,
 * and releasing it fires one lance per charged level. Level starts at 1 and is capped by the
 * unlocked level stored in PlayerPrefs ("fireLanceLevel"). carregaCastTime fills the UI bar once
 * per level and restarts itself. atiraFogo stops the charge and runs atira, which spawns the
 * lances, starts contaCoolDown, resets level to 1 and destroys the aim. The field coolDownAtual is
 * shared by these coroutines; while it is above zero, a press does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; // cast time e icone

public class FireLanceSkill : MonoBehaviour
{
    public GameObject fireLancePref;
    public float velocidadeTiro;
    [HideInInspector]
    public Vector3 direcao;
    public GameObject mira;
    [HideInInspector]
    public GameObject cloneMira;

    public int level; //quantidade de fireLances
    public int levelMax;
    public float castTime; //tempo de carregamento
    [HideInInspector]
    public Image barraCastTime; //barra do cast time na UI
    [HideInInspector]
    public Text skillLv; //texto do nivel na UI

    public float coolDown;

    GameObject clone;
    public Sprite skillIcon;
    float coolDownAtual;

    public GameObject buttonIconCooldown;

    public static FireLanceSkill script;
    public GameObject quickCastEffect;
    public GameObject infernoPref;

    void Start()
    {
        //recebe o evento de click do botao de Skill

        ButtonsManager.script.botaoFireLanceClicado.AddListener(criaMira);
        ButtonsManager.script.botaoFireLanceSoltado.AddListener(atiraFogo);


        //inicia e Level = 1
        level = 1;
        // A stored value of 0 or less means the skill is not owned; atiraFogo and criaMira check
        // this before doing anything.
        levelMax = PlayerPrefs.GetInt("fireLanceLevel");



        // These lookups need the player's cast-time canvas to have children named "barraCastTime"
        // and "levelSkill".
        barraCastTime = StageManager.script.player.GetComponent<PlayerScript>().canvasCastTime.transform.Find("barraCastTime").GetComponent<Image>();
        skillLv = StageManager.script.player.GetComponent<PlayerScript>().canvasCastTime.transform.Find("levelSkill").GetComponent<Text>();


        //desativa o icone caso ainda não tenha a habilidade
        if (levelMax <= 0)
        {
            // Alpha 0 hides the cooldown icon while the skill is locked; contaCoolDown later sets
            // the alpha to 0.25 and then back to 1.
            buttonIconCooldown.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }




    }

    public void atiraFogo()
    {
        levelMax = PlayerPrefs.GetInt("fireLanceLevel");
        if (levelMax <= 0)
        {
            return;
        }
        // StopCoroutine with a string stops only coroutines started by name, so carregaCastTime is
        // started with a string here and at its own restart.
        StopCoroutine("carregaCastTime");
        StartCoroutine("atira");
        StageManager.script.player.GetComponent<PlayerScript>().canvasCastTime.SetActive(false);
    }
    public void criaMira()
    {
        levelMax = PlayerPrefs.GetInt("fireLanceLevel");
        if (levelMax <= 0)
        {
            return;
        }
        // During cooldown a press starts no charge and creates no aim.
        if (coolDownAtual > 0)
            return;

        StartCoroutine("carregaCastTime");

        // An existing aim is reused, so there is at most one; atira destroys it after a shot.
        if (cloneMira == null)
        {
            cloneMira = Instantiate(mira, gameObject.transform);
            cloneMira.gameObject.SetActive(true);
        }

    }

    IEnumerator carregaCastTime()
    {
        // Owning the book replaces the inspector cast time with 0.3 s.
        if (PlayerPrefs.GetInt("fireBook") >= 1)
        {
            castTime = 0.3f;
        }

        levelMax = PlayerPrefs.GetInt("fireLanceLevel");
        // At or above the unlocked cap, the bar is shown full and the coroutine ends without
        // restarting, so charging stops.
        if (level >= levelMax)
        {
            barraCastTime.fillAmount = 1;

            yield return null;
        }
        else
        {
            barraCastTime.fillAmount = 0;
            skillLv.text = "Level " + level.ToString();     //texto explicando level atual
            StageManager.script.player.GetComponent<PlayerScript>().canvasCastTime.transform.Find("skillIcon")
                .GetComponent<Image>().sprite = skillIcon;
            StageManager.script.player.GetComponent<PlayerScript>().canvasCastTime.SetActive(true);

            // With castTime 0.3 there are 30 steps, and each adds 1/30 to the fill with a 0.01 s
            // wait between steps. One level takes about 0.3 s, but a wait can't be shorter than a
            // frame, so the real time may be longer.
            float intervaloTempo = castTime / 0.01f;
            float ticks = 1.0f / intervaloTempo;

            while (barraCastTime.fillAmount < 1)
            {
                barraCastTime.fillAmount += ticks; //sobe

                yield return new WaitForSeconds(0.01f);
            }

            //aumenta o level
            if (level < levelMax)   //so aumenta se o level atual for menor que o level max
            {
                // Quick cast doubles the level before the increment: level 3 becomes 3*2+1 = 7,
                // and without quick cast it becomes 4. The clamp below is to 10, not to levelMax.
                level = level * quickCastSorteio();
                level++;
                if (level > 10)
                {
                    level = 10;
                }
                
                   
            }
            Debug.Log("firelance Level" + level);
            barraCastTime.fillAmount = 0;
            //reifnicia a contagem
            skillLv.text = "Level " + level.ToString(); //texto explicando level atual
            // The coroutine restarts itself to charge the next level, until the branch above ends
            // it or atiraFogo stops it.
            StartCoroutine("carregaCastTime");
        }

    }
    IEnumerator contaCoolDown()
    {
        // A nonzero coolDownAtual is what blocks criaMira and the shot inside atira.
        coolDownAtual = coolDown;

        buttonIconCooldown.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);

        yield return new WaitForSeconds(coolDownAtual);
        coolDownAtual = 0;
        buttonIconCooldown.GetComponent<Image>().color = new Color(1, 1, 1,1);
    }
    IEnumerator atira()
    {
        //se o level estiver acima de 5, usa a skill de fire na flechas
        if (level >= 5)
        {
            ArrowSkill.script.ativaFireArrows();
        }

        if (coolDownAtual <= 0)
        {
            StartCoroutine("contaCoolDown");


            //level max é 10
            if (level >= 10)
            {
                level = 10;

                // Inferno is cast only at full level 10 and only if it is owned.
                if (PlayerPrefs.GetInt("infernoLevel") >= 1)
                {
                    usaInferno();
                }

            }


            // One lance is fired per level, 0.1 s apart, so level 4 gives 4 lances over about 0.4
            // s; afterwards the level is set back to 1.
            while (level > 0)
            {

                clone = Instantiate(fireLancePref, gameObject.transform.position, fireLancePref.transform.rotation);
                // Direction is recomputed for each lance, so later lances follow the aim if it
                // moved; without an aim, the last direcao is reused.
                if (cloneMira != null)
                {
                    direcao = cloneMira.transform.position - gameObject.transform.position;
                    direcao.Normalize();
                }


                level--;

                clone.GetComponent<ProjetilDirecao>().direcao = direcao;
                clone.GetComponent<ProjetilDirecao>().velocidade = velocidadeTiro;

                clone.GetComponent<DamageSkillScript>().danoBaseSkill += fireMasteryBonus();

                SoundEffectsManager.script.criaSomPersistente(
                    clone.GetComponent<AudioSource>(), 3);

                clone.gameObject.SetActive(true);

                yield return new WaitForSeconds(0.1f);

            }
            level = 1;


            Destroy(cloneMira.gameObject);
        }
    }
    public void liberouSkill()
    {
        buttonIconCooldown.gameObject.SetActive(true);
    }

    //fire mastery aumenta o dano
    public int fireMasteryBonus()
    {
        // For example, mastery level 2 and one staff give 20 + 35 = 55 extra damage.
        int bonus = (PlayerPrefs.GetInt("fireMasteryLevel") * 10) +
            (PlayerPrefs.GetInt("sorcererStaff")*35);

        return bonus;
    }

    //sorteia o bonus de quantidade de skills do level up
    public int quickCastSorteio()
    {
        // The roll is 1..100 and the chance is 3 per quick cast level, so level 5 gives 15, which
        // is a 15% chance to return 2.
        int sorteio = Random.Range(0, 100) + 1;
        int chance = PlayerPrefs.GetInt("quickCastLevel") * 3;

        if (sorteio <= chance)
        {
            // Turning the effect off and then on restarts it even if it is still showing.
            quickCastEffect.SetActive(false);
            quickCastEffect.SetActive(true);
            return 2;
        }
            return 1;
        
    }
    public void usaInferno()
    {
        GameObject clone = Instantiate(infernoPref);
        clone.SetActive(true);
    }

}
