/*
 * Fires the pet's active skill by cloning a projectile prefab, flipped to match the direction the
 * pet sprite faces. Enabling or disabling the button also turns the pet sprite's animation on or
 * off.
 */
using UnityEngine;



public class ActiveSkillButton : MonoBehaviour {
	public GameObject skillPref; // Skill to be spawned;
	public GameObject petSprite;//pet object to check his scales;
	// Use this for initialization
	void OnEnable () {
		petSprite.GetComponent<SpriteAnimScript> ().enabled = true;
	}
	void OnDisable () {
		petSprite.GetComponent<SpriteAnimScript> ().enabled = false;
	}
	public void atira(){
		// The clone spawns at the prefab's own position, not at the pet's.
		GameObject skillClone = Instantiate (skillPref, skillPref.transform.position, Quaternion.identity);
		// A positive x scale on the pet sprite counts as the flipped facing. Direction (1,0,0)
		// becomes (-1,0,0), and the clone's x scale is negated while its y and z scales are forced
		// to 1.
		if (petSprite.transform.localScale.x > 0) {
			skillClone.GetComponent<ProjetilDirecao> ().direcao = new Vector3(skillClone.GetComponent<ProjetilDirecao>().direcao.x *-1,skillClone.GetComponent<ProjetilDirecao>().direcao.y,skillClone.GetComponent<ProjetilDirecao>().direcao.z);
			skillClone.transform.localScale = new Vector3(skillClone.transform.localScale.x *-1,1,1);
		} 
		skillClone.SetActive(true);
	}
}
