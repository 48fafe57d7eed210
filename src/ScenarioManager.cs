/*
 * Builds a level from randomly chosen template children, placing copies at three fixed positions
 * 71.5 units apart. It then destroys the templates and calls the energy shield.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenarioManager : MonoBehaviour {

	private int indexScenario;

	private Transform[] scenarioChilds;
	[HideInInspector]
	public GameObject clone;
	private bool ativouPortaEasy;
	private bool ativouPortaMedium;
	private bool ativouPortaHard;

	private Vector3[] posScenarios = new Vector3[3];

	void Awake () {
		posScenarios[0] = new Vector3(5, -20, 0);
		posScenarios[1] = new Vector3(76.5f, -20, 0);
		posScenarios[2] = new Vector3(148, -20, 0);
		indexScenario = 0;
	}

	// Use this for initialization
	void Start () {
		criaScenario();
		EnergyShield.script.chamaEscudo();
	}

	public void criaScenario() {
		while (indexScenario < 3) {
			// Each copy draws a child independently, so the same scenario can appear more than
			// once. Copies get no parent, so they survive the destruction of the templates below.
			clone = Instantiate(gameObject.transform.GetChild(Random.Range(0, gameObject.transform.childCount)).gameObject, posScenarios[indexScenario], Quaternion.identity);
			if (SceneManager.GetActiveScene().name == "theVoid") {
				// In theVoid, index goes from 0 to 21 after the first copy, so only one scenario
				// is built there.
				indexScenario += 20;
			}
			indexScenario++;
			Debug.Log("criouScenario");
		}
		// Destroy takes effect at the end of the frame, after the loop has finished enumerating
		// the children.
		foreach (Transform child in transform) {
			Destroy (child.gameObject);
		}
	}
}
