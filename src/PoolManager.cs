/*
 * Keeps two rings of 20 inactive, pre-made skill effect clones, one for the pet and one for the
 * enemy, all parented under an empty object created in Awake. Creating a pool destroys the
 * previous clones for that side. Each get call advances a rotating index and returns the next
 * clone, moved to the source prefab's position.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour {

	public List<GameObject> skillsPool;
	public int skillsPoolIndex;
	public List<GameObject> enemySkillsPool;
	public int enemySkillsPoolIndex;
	int quantidadePool;
	public static PoolManager script;

	public GameObject petSkillPref;
	public GameObject enemySkillPref;
	public GameObject skillsParent;
	// Use this for initialization
	void Awake()
	{
		script = this;
		quantidadePool = 20;
		skillsParent = new GameObject();
		skillsParent.transform.SetParent(gameObject.transform);
	}

	public GameObject getSkillPref() {
		// The index wraps before it is incremented, so with 20 clones the returned indices run 1
		// through 18 and then start again at 1. createSkillPool must fill the list first: on an
		// empty list the index becomes 1 and the lookup throws.
		if (skillsPoolIndex >= skillsPool.Count - 2)
		{
			skillsPoolIndex = 0;
		}
		skillsPoolIndex++;
		// The clone is repositioned but not activated here.
		skillsPool[skillsPoolIndex].gameObject.transform.position = petSkillPref.gameObject.transform.position;
		return skillsPool[skillsPoolIndex].gameObject;
	}

	public GameObject getEnemySkillPref() {
		if (enemySkillsPoolIndex >= enemySkillsPool.Count - 2)
		{
			enemySkillsPoolIndex = 0;
		}
		enemySkillsPoolIndex++;
		enemySkillsPool[enemySkillsPoolIndex].gameObject.transform.position = enemySkillPref.transform.position;
		return enemySkillsPool[enemySkillsPoolIndex].gameObject;
	}


	public void createSkillPool(GameObject skillPref)
	{
		petSkillPref = skillPref.gameObject;

		// Destroys the previous pet clones before rebuilding, as the enemy pool does.
		foreach (var skill in skillsPool)
		{
			// Destroy takes effect at frame end, and the list is cleared right after, so it holds
			// only the new clones.
			Destroy(skill.gameObject);
		}
		skillsPool.Clear();
		int quantidadeDaVez = quantidadePool;
		skillsPoolIndex = 0;
		while (quantidadeDaVez > 0)
		{
			GameObject clone = Instantiate(skillPref.gameObject,skillsParent.transform);
			clone.GetComponent<EffectSkillPref>().pref.GetComponent<DestroiComTempo>().desativa = true;
			clone.SetActive(false);
			skillsPool.Add(clone.gameObject);
			quantidadeDaVez--;
		}
	}

	public void createEnemySKillPool(GameObject skillPref)
	{

		if (enemySkillsPool.Count > 0)
		{
			foreach (var skill in enemySkillsPool)
			{
				Destroy(skill.gameObject);
			}
		}
		enemySkillPref = skillPref.gameObject;

		enemySkillsPool.Clear();
		int quantidadeDaVez = quantidadePool;
		enemySkillsPoolIndex = 0;
		while (quantidadeDaVez > 0)
		{
			GameObject clone = Instantiate(skillPref.gameObject,skillsParent.transform);
			clone.GetComponent<EffectSkillPref>().pref.GetComponent<DestroiComTempo>().desativa = true;
			clone.SetActive(false);
			enemySkillsPool.Add(clone.gameObject);
			quantidadeDaVez--;
		}
	}
}
