/*
 * Registers itself as the shared instance on Awake and copies PlayerStats' skill point count into
 * its label every frame, so the label follows changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class GerenciadorDeSkills : MonoBehaviour
{
    public Color corDesbloqueada;
    public Color corBloqueada;
    public Color corAtiva;

    public static GerenciadorDeSkills script;
    public Text skillPointsTx;
    public GameObject janelaPrincipal;

    private void Awake()
    {
        script = this;


    }
	
	// Update is called once per frame
	void Update ()
    {
        skillPointsTx.text = PlayerStats.script.skillPoints.ToString();



    }

}
