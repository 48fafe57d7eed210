using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the best inferno record, or the current run's record when quantidadeAtual is set.
/// </summary>
public class RecordInferno : MonoBehaviour {

	public Text quantidadePortas;
	public bool quantidadeAtual;

	// Use this for initialization
	void Start () {
		quantidadePortas.text = "x" + PlayerPrefs.GetInt("infernoRecord");
		if (quantidadeAtual) {
			quantidadePortas.text = "x" + PlayerPrefs.GetInt("infernoRecordAtual");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
