using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AbasSkillTree : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{	
	/// <summary>
	/// Shared by every tab and compared against queVaiAtivar, so work is skipped when this tab's
	/// panel is already open.
	/// </summary>
	public static GameObject atualAtivo;	
	public GameObject queVaiAtivar;
	public GameObject[] todosObjetos;

    Vector3 scalaAnterior;

	
	public void OnPointerUp (PointerEventData data)
	{
		foreach(GameObject i in todosObjetos)
		{
            i.gameObject.SetActive(false);
            // Resets the Image on each panel's parent to white before this tab dims itself below.
            i.transform.parent.GetComponent<Image>().color = Color.white;
		}
		queVaiAtivar.SetActive(true);
        SoundEffectsManager.script.criaSomPersistente(gameObject.GetComponent<AudioSource>(),1f);
		
        GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f);
		atualAtivo = queVaiAtivar;
                
        // OnPointerDown stores the scale; a press on the already-open tab stores nothing, so the
        // scale kept in Start or by the last press is reapplied.
        gameObject.transform.localScale = scalaAnterior;
		
	}
	
		
	// Use this for initialization
	void Start () 
	{
		scalaAnterior = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    
    public void ativaEsseEDesligaTodos()
    {
        // Does the same panel switch as OnPointerUp but changes no sound, colour or scale, and
        // does nothing when this panel is already open.
        if(atualAtivo != queVaiAtivar)
        {   
            foreach(GameObject i in todosObjetos)
            {
                i.SetActive(false);
            }
            queVaiAtivar.SetActive(true);               
                atualAtivo = queVaiAtivar;          
        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (atualAtivo != queVaiAtivar)
        {
            scalaAnterior = gameObject.transform.localScale;
            // Example: a scale of (1, 1, 1) becomes (1.3, 1.3, 1), and the release puts back the
            // value stored just above.
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 1.3f, gameObject.transform.localScale.y * 1.3f, gameObject.transform.localScale.z);
                            
        }
    }
    

    public void PlayerFicaInvencivel()
    {
        PlayerStats.script.invencivel = true;
    }

    public void PlayerNaoFicaInvencivel()
    {
        PlayerStats.script.invencivel = false;
    }
}
