/*
 * Sword skills bound to the slash button in Start. usaSkill first rolls for a long slash and
 * otherwise spawns the normal slash from child 0. The clone field stops a new slash while the
 * previous copy still exists. Damage bonuses come from PlayerPrefs levels and equipment. Each
 * slash, long slash and wing strike advances the wind-slash counter, and every fifth one also
 * fires a wind-slash projectile from child 4.
 */
using UnityEngine;

public class SlashSkillScript : MonoBehaviour {

	public static SlashSkillScript script;

	private int slashConsecutivos;
	private GameObject clone;

	public GameObject backStabPref;

    void Awake () {
        script = this;
    }

	void Start () {
		ButtonsManager.script.botaoSlashClicado.AddListener(usaSkill);
		slashConsecutivos = 0;
	}
	
	void Update () {
		
	}

	public void usaSkill() {
		if (usouLongSlash()) {
			return;
		}
		// Unity's equality treats a destroyed object as null, so a new slash starts only after the
		// previous copy has been destroyed.
		if (clone != null) {
			return;
		}
		clone = transform.GetChild(0).gameObject;
		clone = Instantiate(transform.GetChild(0).gameObject, gameObject.transform);
		// Adds the bonus to the copy's own value, so repeated slashes do not stack onto the
		// template.
		clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + bonusEquips();
		SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3.0f);
		clone.gameObject.SetActive(true);
		usaWindSlash();
	}

    public int swordMasteryBonus() {
        // Example: swordMasteryLevel 3 gives 6.
        int bonus = PlayerPrefs.GetInt("swordMasteryLevel") * 2;
        return bonus;
    }

    public int bonusEquips() {
        // Example: one woodenAxe and one ironFists give 20 + 100 = 120.
        int bonus  = PlayerPrefs.GetInt("woodenAxe") * 20 + PlayerPrefs.GetInt("silverHammer") * 60 + PlayerPrefs.GetInt("ironFists") * 100;
        return bonus;
    }

	public bool usouLongSlash() {
		// Level 5 gives 50. The roll is 1 to 100 and must be below the chance, so 49 of 100 rolls
		// succeed. At level 10 or higher the chance of 1000 makes every roll succeed.
		int porcentChance = PlayerPrefs.GetInt("longSlashLevel") * 10;
        if (PlayerPrefs.GetInt("longSlashLevel") >= 10) {
            porcentChance = 1000;
        }
		if (porcentChance <= 0) {
			return false;
		}
		int randomzinho = Random.Range(0, 100) + 1;
		if (randomzinho < porcentChance) {
			// Returning false while a copy exists sends usaSkill on to its own clone check, which
			// also returns.
			if (clone != null) {
				return false;
			}
			clone = transform.GetChild(1).gameObject;
			clone = Instantiate(transform.GetChild(1).gameObject, gameObject.transform);
			clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + bonusEquips();
            if (PlayerPrefs.GetInt("backstabLevel") > 0) {
                usaBackStab();
            }
			SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3.0f);
			usaWindSlash();
			clone.gameObject.SetActive(true);
			return true;
		}
		return false;
	}

	public void usaBackStab() {
		GameObject clone = Instantiate(backStabPref, gameObject.transform);
		clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + bonusEquips() + PlayerPrefs.GetInt("backstabLevel") * 25;
		clone.SetActive(true);
	}

	/// <summary>
	/// Has no clone guard; it replaces the tracked reference with the wing-strike copy from child
	/// 3.
	/// </summary>
	public void usaWingStrike() {
		usaWindSlash();
		clone = transform.GetChild(3).gameObject;
		clone = Instantiate(transform.GetChild(3).gameObject, gameObject.transform);
		clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + PlayerPrefs.GetInt("wingStrikeLevel") * 20 + bonusEquips();
		SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3.0f);
		clone.gameObject.SetActive(true);
	}

	public void usaWindSlash() {
		// The counter grows even without wind-slash levels, but it resets only when a wind slash
		// actually fires.
		slashConsecutivos++;
		if (PlayerPrefs.GetInt("windSlashLevel") <= 0) {
			return;
		}
		// Example: the fifth counted slash fires here and sets the count back to 0.
		if (slashConsecutivos >= 5) {
			slashConsecutivos = 0;
			GameObject clone = transform.GetChild(4).gameObject;
			// Placed at child 4's position with no parent, so it travels independently of this
			// object.
			clone = Instantiate(clone, clone.gameObject.transform.position, clone.transform.rotation);
			clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + PlayerPrefs.GetInt("windSlashLevel") * 15 + bonusEquips();
			// If the player faces left, the projectile is mirrored and sent left.
			if (StageManager.script.player.transform.localScale.x < 0) {
				if (clone.transform.localScale.x > 0) {
					clone.transform.localScale = new Vector3(clone.transform.localScale.x * -1, clone.transform.localScale.y, clone.transform.localScale.z);
					clone.GetComponent<ProjetilDirecao>().direcao = Vector3.left;
				}
			}
			SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3.0f);
			clone.gameObject.name = clone.gameObject.name + Random.Range(0, 100);
			clone.GetComponent<DestroiComTempo>().desativa = false;
			clone.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Fires immediately, skipping both the counter and the level check; at level 0 only the
	/// mastery and equipment bonuses are added.
	/// </summary>
	public void usaWindSlash(bool instant) {
		GameObject clone = transform.GetChild(4).gameObject;
		clone = Instantiate(clone, clone.gameObject.transform.position, clone.transform.rotation);
		clone.GetComponent<DamageSkillScript>().danoBaseSkill += swordMasteryBonus() + PlayerPrefs.GetInt("windSlashLevel") * 15 + bonusEquips();
		if (StageManager.script.player.transform.localScale.x < 0) {
			if (clone.transform.localScale.x > 0) {
				clone.transform.localScale = new Vector3(clone.transform.localScale.x * -1, clone.transform.localScale.y, clone.transform.localScale.z);
				clone.GetComponent<ProjetilDirecao>().direcao = Vector3.left;
			}
		}
		SoundEffectsManager.script.criaSomPersistente(clone.GetComponent<AudioSource>(), 3.0f);
		clone.gameObject.name = clone.gameObject.name + Random.Range(0, 100);
		clone.GetComponent<DestroiComTempo>().desativa = false;
		clone.gameObject.SetActive(true);
	}
}
