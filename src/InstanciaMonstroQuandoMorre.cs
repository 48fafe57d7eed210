using UnityEngine;

/// <summary>
/// Spawns the target monster at this spot when this object is disabled, for example on death.
/// </summary>
public class InstanciaMonstroQuandoMorre : MonoBehaviour
{
    public GameObject alvo;

    private void OnDisable()
    {
        alvo.transform.position = gameObject.transform.position;
        alvo.SetActive(true);
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
