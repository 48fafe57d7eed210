using UnityEngine;

public class ConfirmReversion : MonoBehaviour {
    public GameObject evoSelecionada;

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
    /// <summary>
    /// Stores whichever UI object is selected when this runs. confirmEvolution needs that object to
    /// carry an EvoButton.
    /// </summary>
    public void SelectEvolution()
    {
        //pega a evolução selecionada
        evoSelecionada = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject;
        
    }
    public void confirmEvolution()
    {
        evoSelecionada.GetComponent<EvoButton>().evolve();
    }
}
