/*
 * Keeps a fixed ring of inactive copies of a floating-text prefab and reuses them in round-robin
 * order to show a number above a given object. Awake fills the array and publishes the instance
 * through the static field, so callers must wait until Awake has run. Each criaPontuacao overload
 * takes the slot at index, sets its scale and position, writes colour and text into the
 * PointsEffectAnimation on the slot's first grandchild, activates it, and advances index with
 * wrap-around. The overloads differ only in how many bool arguments are passed; no overload reads
 * the bools' values, so the count alone selects colour, text format, height and scale.
 */
using UnityEngine;

using UnityEngine.UI;

public class PointsManagerPool : MonoBehaviour {

	/// <summary>
	/// Cloned tamanhoPool times in Awake; its localScale is also the scale that the first two
	/// overloads restore on a slot.
	/// </summary>
	public GameObject pref;
	/// <summary>
	/// Next slot to reuse, kept in 0..pool.Length-1 by the wrap at the end of every overload; with
	/// tamanhoPool 0 the array is empty and any call throws at pool[index].
	/// </summary>
	private int index;

	/// <summary>
	/// Replaced in Awake by a new array of tamanhoPool entries, so any entries set in the Inspector
	/// are discarded.
	/// </summary>
	public GameObject[] pool;
	public int tamanhoPool;

	/// <summary>
	/// Each Awake overwrites this, so if several pools exist the one that woke last receives every
	/// call.
	/// </summary>
	public static PointsManagerPool script;
	/// <summary>
	/// Read only by the experience overload.
	/// </summary>
	public Color expColor;

	void Awake () {
		int i;
		script = this;
		index = 0;
		pool = new GameObject[tamanhoPool];
		for (i = 0; i < tamanhoPool; i++) {
			GameObject clone = Instantiate(pref, Vector3.zero, Quaternion.identity);
			clone.transform.position = Vector3.zero;
			// Clones start inactive, and a slot becomes visible only when an overload activates
			// it.
			clone.gameObject.SetActive(false);
			// Parents each clone under the pool object, so the copies are grouped beneath it.
			clone.gameObject.transform.SetParent(gameObject.transform);
			pool[i] = clone.gameObject;
		}
	}

	/// <summary>
	/// Plain damage number: red, 1.5 units above monstro, at the prefab's scale.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos) {
		// Resets the scale because the damage-to-player, poison, fed, happy and love overloads
		// leave 0.7 on the slot.
		pool[index].gameObject.transform.localScale = pref.transform.localScale;
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.5f, monstro.gameObject.transform.position.z);
		// The text is found through child 0 of child 0; the prefab must have that hierarchy and
		// the component there, or these lookups fail.
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.red;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = pontos.ToString();
		// If the ring wraps while a slot is still showing, it is already active, and Unity then
		// does not call OnEnable again. For example, with tamanhoPool 5, the sixth call rewrites
		// slot 0 in place.
		pool[index].gameObject.SetActive(true);
		index++;
		// Example: pool.Length 5, index 4 becomes 5 after the increment and is reset to 0 here.
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Experience gain: expColor text such as "+ 25 exp", placed lower than the others at 1.0 above
	/// monstro, with the prefab's scale.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp) {
		pool[index].gameObject.transform.localScale = pref.transform.localScale;
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.0f, monstro.gameObject.transform.position.z);
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = expColor;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = "+ " + pontos.ToString() + " exp";
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Damage to the player at 0.7 scale with a minus prefix. The scale stays on the pooled object
	/// until the first two overloads restore the prefab's.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp, bool danoPlayer) {
		pool[index].gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.5f, monstro.gameObject.transform.position.z);
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.red;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = "-" + pontos.ToString();
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Poison damage: magenta bare number. Before the slot is shown it disables the slot's
	/// DanoFlutuante and stores pontos in its danoAcumulado.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp, bool danoPlayer, bool danoVeneno) {
		// Needs DanoFlutuante on the slot's root object. The first three overloads never re-enable
		// it, so a slot reused by them keeps the enabled state left by this and the later
		// overloads.
		pool[index].GetComponent<DanoFlutuante>().enabled = false;
		pool[index].gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.5f, monstro.gameObject.transform.position.z);
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.magenta;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = pontos.ToString();
		pool[index].GetComponent<DanoFlutuante>().danoAcumulado = pontos;
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Feeding: green "+N Full", with the same DanoFlutuante handling as the poison overload.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp, bool danoPlayer, bool danoVeneno, bool alimentou) {
		pool[index].GetComponent<DanoFlutuante>().enabled = false;
		pool[index].gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.5f, monstro.gameObject.transform.position.z);
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.green;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = "+" + pontos.ToString() + " Full";
		pool[index].GetComponent<DanoFlutuante>().danoAcumulado = pontos;
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Happiness: yellow "+N Happy", with the same DanoFlutuante handling as the poison overload.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp, bool danoPlayer, bool danoVeneno, bool alimentou, bool felicidade) {
		pool[index].GetComponent<DanoFlutuante>().enabled = false;
		pool[index].gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 1.5f, monstro.gameObject.transform.position.z);
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.yellow;
		pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = "+" + pontos.ToString() + " Happy";
		pool[index].GetComponent<DanoFlutuante>().danoAcumulado = pontos;
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}

	/// <summary>
	/// Love change: magenta, placed higher at 2.3 above monstro.
	/// </summary>
	public void criaPontuacao(GameObject monstro, int pontos, bool pontosExp, bool danoPlayer, bool danoVeneno, bool alimentou, bool felicidade, bool amor) {
		pool[index].GetComponent<DanoFlutuante>().enabled = false;
		pool[index].gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		pool[index].gameObject.transform.position = new Vector3(monstro.gameObject.transform.position.x, monstro.gameObject.transform.position.y + 2.3f, monstro.gameObject.transform.position.z);
        pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.color = Color.magenta;
        // A plus sign is added only for positive values; a negative value already carries its
        // minus from ToString. So 5 gives "+5 Love", -3 gives "-3 Love" and 0 gives "0 Love".
        if (pontos> 0) {
            pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = "+" + pontos.ToString() + " Love";
        } else {
            pool[index].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<PointsEffectAnimation>().texto.text = pontos.ToString() + " Love";
        }
		pool[index].GetComponent<DanoFlutuante>().danoAcumulado = pontos;
		pool[index].gameObject.SetActive(true);
		index++;
		if (index >= pool.Length) {
			index = 0;
		}
	}
}
