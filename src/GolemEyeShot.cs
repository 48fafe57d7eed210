using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Golem eye attack: same warn, shoot, wait cycle as the boss, but aimed horizontally at the
/// player.
/// </summary>
public class GolemEyeShot : MonoBehaviour
{
    //brilho nos olhos sinalizando que ele vai atirar
    public GameObject brilhoOlhos;
    //intervalo entre AVISO e TIRO
    public float intervaloTiro;

    public GameObject tiroPref;
    [HideInInspector]
    public GameObject clone;

    Vector3 direcaoPlayer;

    /// <summary>
    /// Blocks new warnings while one is pending and during the 2 s pause after a shot.
    /// </summary>
    bool atirando;
    // Use this for initialization
    void Start ()
    {
		
	}
    private void OnDisable()
    {
        // Clears pending shot and unlock calls, and the flag they would have cleared.
        CancelInvoke();
        atirando = false;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "player")
        {
            // Last player position inside the trigger; the shot aims at where the player was at
            // the final contact.
            direcaoPlayer = col.gameObject.transform.position;
            
            if (!atirando)
            {
                avisaTiro();
            }
   
        }
    }

    /// <summary>
    /// Coroutine version of the cycle; only the Invoke path is reached.
    /// </summary>
    IEnumerator avisaTiroRoutine()
    {
  
        brilhoOlhos.SetActive(true);
        atirando = true;
        yield return new WaitForSeconds(intervaloTiro); //o intervalo entre o aviso e o tiro é aqui
     
        clone = Instantiate(tiroPref, gameObject.transform);
        clone.transform.SetParent(null);

        Vector3 dir = new Vector3(direcaoPlayer.x, 0, 0) - new Vector3(clone.transform.position.x, 0, 0);
        dir.Normalize();
        if (clone.GetComponent<ProjetilDirecao>() != null)
        {
            clone.GetComponent<ProjetilDirecao>().direcao = dir;
        }
       
        clone.SetActive(true);
        yield return new WaitForSeconds(2); //cooldown pra atirar novametne
        atirando = false;


    }

    public void avisaTiro()
    {
        brilhoOlhos.SetActive(true);
        atirando = true;
        Invoke("criaTiro", intervaloTiro);
    }

    public void criaTiro()
    {
        clone = Instantiate(tiroPref, gameObject.transform);
        clone.transform.SetParent(null);    //descola da pai pra se movimentar independente
        // Only the x gap counts, so the shot travels flat left or right, e.g. player x 5 and eye x
        // 2 give (1,0,0).
        Vector3 dir = new Vector3(direcaoPlayer.x, 0, 0) - new Vector3(clone.transform.position.x, 0, 0);
        dir.Normalize();
        // Checked so projectile prefabs without this component still fire.
        if (clone.GetComponent<ProjetilDirecao>() != null)
        {
            clone.GetComponent<ProjetilDirecao>().direcao = dir;
        }
        clone.SetActive(true);
        Invoke("podeAtirar", 2);
    }

    public void podeAtirar()
    {
        atirando = false;
    }
}
