/*
 * Holds per-skill damage settings and the shooter. quemAtirou falls back to the skill's own object
 * when nothing assigned it before Awake.
 */
using UnityEngine;

public class DamageSkillScript : MonoBehaviour {

	public int danoBaseSkill;
	public bool destroiNoContato;
	public bool tipoSlash;
	public bool envenena;
	[HideInInspector]
	public GameObject quemAtirou;
	void Awake()
	{
		if (quemAtirou == null)
		{
			quemAtirou = this.gameObject;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
