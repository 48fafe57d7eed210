using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Golem boss attack: eye glow warns, shot follows after intervaloTiro, then a 2 s lockout.
/// </summary>
public class GolemBossShot : MonoBehaviour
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
    /// Set as soon as the warning starts, so staying in the trigger cannot queue more shots until
    /// podeAtirar.
    /// </summary>
    bool atirando;
    // Use this for initialization
    void Start ()
    {
		
	}
    private void OnDisable()
    {
        // Cancelling the pending Invoke keeps a shot from firing while disabled; atirando is
        // cleared so shooting resumes after re-enable.
        CancelInvoke();
        atirando = false;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "player")
        {
            direcaoPlayer = col.gameObject.transform.position;
            
            if (!atirando)
            {
                avisaTiro();
            }
   
        }
    }

    IEnumerator avisaTiroRoutine()
    {
  
        brilhoOlhos.SetActive(true);
        atirando = true;
        yield return new WaitForSeconds(intervaloTiro); //o intervalo entre o aviso e o tiro é aqui
     
        // Spawned under the boss to take its position, then unparented so it moves independently.
        clone = Instantiate(tiroPref, gameObject.transform);
        clone.transform.SetParent(null);

        Vector3 dir = new Vector3(direcaoPlayer.x, 0, 0) - new Vector3(clone.transform.position.x, 0, 0);
        dir.Normalize();

        clone.GetComponent<ProjetilDirecao>().direcao = dir;
        clone.SetActive(true);
        yield return new WaitForSeconds(2); //cooldown pra atirar novametne
        atirando = false;


    }

    /// <summary>
    /// Invoke drives the active path; the coroutine is not started here.
    /// </summary>
    public void avisaTiro()
    {
        brilhoOlhos.SetActive(true);
        atirando = true;
        Invoke("criaTiro", intervaloTiro);
    }

    public void criaTiro()
    {
        // This projectile gets no direction from the player's position.
        clone = Instantiate(tiroPref, gameObject.transform);
        clone.transform.SetParent(null);
        clone.SetActive(true);
        Invoke("podeAtirar", 2);
    }

    public void podeAtirar()
    {
        atirando = false;
    }
}
