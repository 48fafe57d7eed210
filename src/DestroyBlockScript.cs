/*
 * A block that breaks when a projectile tagged "skill" enters it. click fires at the block through
 * the active pet's attackBlock. A hit runs the skill's optional effect, grants exp, and
 * deactivates both the shot and the block.
 */
using UnityEngine;

using UnityEngine.UI;

public class DestroyBlockScript : MonoBehaviour {
  

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void click()
    {
        MainPetControler.script.petAtivo.GetComponent<BattleScript>().attackBlock(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "skill")
        {

            //chama efeito da skill
            if (col.GetComponent<EffectSkillPref>())
            {
                col.GetComponent<EffectSkillPref>().criaEffect(gameObject);
            }

            // Adds expMax / 100 + 1 before adding exp; for example, an expMax of 500 gives 6.
            PlayerStats.script.expToEarn += (PlayerStats.script.expMax / 100) + 1;
            PlayerStats.script.adicionaExp();
            col.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
