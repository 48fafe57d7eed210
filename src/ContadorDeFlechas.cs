using UnityEngine;
using UnityEngine.UI;

public class ContadorDeFlechas : MonoBehaviour 
{
    public Text quantidadeTx;
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Rewritten every frame from the arrow skill's count.
        quantidadeTx.text = ArrowSkill.script.quantidade.ToString();
		
	}
}
