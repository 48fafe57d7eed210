/*
 * Fires the player's arrows and rolls arrow drops. A button event calls atiraFlecha, which spends
 * flame charges first and then regular arrows; regular arrows become poison arrows once that skill
 * is learned. Each shot clones a template, points it the way the player faces, adds equipment
 * damage, plays a sound and may be doubled. Levels come from PlayerPrefs, and the quiver limit is
 * the quiver level times five plus ten.
 */
using UnityEngine;

public class ArrowSkill : MonoBehaviour 
{
	
	public GameObject normalArrow;
	GameObject clone;
	
	public GameObject fireArrow;
	/// <summary>
	/// Set in Awake; pickups reach the arrow count through this instance.
	/// </summary>
	public static ArrowSkill script;
	public int quantidade;

    public int quantidadeMax;

    public GameObject fireArrowAtivada;
    int fireArrowQuantidade;

    public GameObject poisonArrow, poisonBomb;

    void Awake()
    {
        script = this;

        fireArrowAtivada.SetActive(false);
       
    }
	void Start () 
    {
		ButtonsManager.script.botaoAtiraFlechaClicado.AddListener(atiraFlecha);
        // Example: quiver level 2 gives 2*5+10 = 20 arrows.
        quantidadeMax = PlayerPrefs.GetInt("arrowQuiverLevel")*5 + 10;
        
	}

    /// <summary>
    /// Extra base damage per shot is the sharpArrow level times 40 plus the hunterBow level times
    /// 60, so levels 1 and 1 give 100.
    /// </summary>
    public int bonusEquipamentos()
    {
        
        return (PlayerPrefs.GetInt("sharpArrow")* 40 + PlayerPrefs.GetInt("hunterBow")*60);
        
    }

	public void atiraFlecha () 
    {
        // Flame charges come first. When no regular arrows are left, atiraFireArrow fires nothing,
        // and this method returns in either case.
        if(fireArrowQuantidade > 0)
        {
            atiraFireArrow();
            return;
        }


        if (quantidade > 0)
        {	                      
			quantidade--;

            // The arrow is already spent, so a poison arrow replaces the normal one at the same
            // cost.
            if(PlayerPrefs.GetInt("poisonArrowLevel") > 0)
            {
                atiraPoisonArrow();
    			return;
            }


            // A negative x scale means the player faces left, so the clone's direction becomes
            // (-1, 0, 0) and its sprite is mirrored.
            if(StageManager.script.player.transform.localScale.x > 0)
            {
                clone = Instantiate(normalArrow, normalArrow.gameObject.transform.position,normalArrow.transform.rotation);    
            }else
            {   
                clone = Instantiate(normalArrow, normalArrow.gameObject.transform.position,normalArrow.transform.rotation);
                clone.GetComponent<ProjetilDirecao>().direcao = new Vector3(-1,0,0);
                clone.transform.localScale = new Vector3(clone.transform.localScale.x * -1, clone.transform.localScale.y, clone.transform.localScale.z);
            }

            clone.GetComponent<DamageSkillScript>().danoBaseSkill += bonusEquipamentos();
            SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(),3f);
            doubleShot(clone.gameObject);
            
            clone.SetActive(true);
		}
	}

    public void dropaFlecha(Vector3 pos)
    {
        // Recomputed here so the limit follows quiver upgrades made after Start.
        quantidadeMax = PlayerPrefs.GetInt("arrowQuiverLevel") * 5 + 10;

		// This is a percent chance against a roll of 1 to 100. Crafting level 3 and eagleEye 1
		// give 28, a 28% drop; once the sum reaches 100, every roll drops.
		int chances = (PlayerPrefs.GetInt("arrowCraftingLevel")*6) + (PlayerPrefs.GetInt("eagleEye") * 10);
		int sorteio = Random.Range(0,100) + 1;

		 // Sorte caiu
		if(sorteio <= chances)
		{
			GameObject obj = Instantiate(StageManager.script.arrow5, pos, Quaternion.identity);
			obj.SetActive(true);
		}
    }

    public void ativaFireArrows()
    {
        // Sets the charge count to the flame level instead of adding to it. The indicator shows
        // only when at least one charge exists.
        fireArrowQuantidade = PlayerPrefs.GetInt("flameArrowLevel");
        
        if(fireArrowQuantidade >= 1)
        {
            fireArrowAtivada.SetActive(true);
        }

    }

    public void atiraPoisonArrow()
    {
        if (StageManager.script.player.transform.localScale.x > 0)
        {
            clone = Instantiate(poisonArrow, poisonArrow.gameObject.transform.position, poisonArrow.transform.rotation);
        }
        else
        {
            clone = Instantiate(poisonArrow, poisonArrow.gameObject.transform.position, poisonArrow.transform.rotation);
            clone.GetComponent<ProjetilDirecao>().direcao = new Vector3(-1, 0, 0);
            clone.transform.localScale = new Vector3(clone.transform.localScale.x * -1, clone.transform.localScale.y, clone.transform.localScale.z);
        }

        clone.GetComponent<DamageSkillScript>().danoBaseSkill += bonusEquipamentos();
        SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3f);
        doubleShot(clone.gameObject);
        clone.SetActive(true);
    }
    
    public void atiraFireArrow()
    {
        
        // A flame shot needs a regular arrow in stock but spends only a flame charge.
        if (quantidade <= 0)
        {
            return;
        }
            fireArrowQuantidade--;


            if (StageManager.script.player.transform.localScale.x > 0)
            {
                clone = Instantiate(fireArrow, fireArrow.gameObject.transform.position, fireArrow.transform.rotation);
            }
            else
            {
                clone = Instantiate(fireArrow, fireArrow.gameObject.transform.position, fireArrow.transform.rotation);
                clone.GetComponent<ProjetilDirecao>().direcao = new Vector3(-1, 0, 0);
                clone.transform.localScale = new Vector3(clone.transform.localScale.x * -1, clone.transform.localScale.y, clone.transform.localScale.z);
            }

            clone.GetComponent<DamageSkillScript>().danoBaseSkill += bonusEquipamentos();
        SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3f);
            doubleShot(clone.gameObject);
            clone.SetActive(true);

            // Hides the indicator once the last charge is used.
            if (fireArrowQuantidade <= 0)
            {
                fireArrowAtivada.SetActive(false);
            }
        
       
    }


    public void doubleShot(GameObject cloneAtual)
    {
        // Each level adds 10%, so level 3 succeeds on rolls 1 to 30.
        int chances = (PlayerPrefs.GetInt("doubleShotLevel") * 10);
		int sorteio = Random.Range(0,100) + 1;

		// Sorte caiu
		if(sorteio <= chances)
		{
			// Copies the shot as configured so far and places the copy one unit higher.
			GameObject obj = Instantiate(cloneAtual);
            obj.transform.position = new Vector3(obj.transform.position.x,obj.transform.position.y + 1,obj.transform.position.z);	
			obj.SetActive(true);
		}
    }
}
