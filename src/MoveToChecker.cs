/*
 * Checks whether a move target is free before the player walks there. It assumes the spot is
 * valid, watches for 0.1 seconds for trigger contact with objects tagged blockingPath, then either
 * moves the player to its own position or shows the cannot-move message.
 */
using UnityEngine;
using System.Collections;

public class MoveToChecker : MonoBehaviour {

    [HideInInspector]
    public bool posicaoValida;
    public GameObject player;

	void Awake () {
        posicaoValida = true;
        StartCoroutine(vericaValidaPosicao());
	}
	
	void Update () {
	
	}

    void OnTriggerStay2D( Collider2D col)
    {
        if (col.gameObject.tag == "blockingPath")
        {
            posicaoValida = false;
        }
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "blockingPath")
        {
            posicaoValida = false;
        }
    }


    IEnumerator vericaValidaPosicao()
    {
        // The delay gives the physics steps time to report overlaps; any blocking contact within
        // that window cancels the move.
        yield return new WaitForSeconds(0.1f);
        if (posicaoValida == true)
        {
            player.GetComponent<PlayerMoviment>().moveTo(gameObject.transform.position);
        }
        else
        {
            player.GetComponent<PlayerStats>().showCantMoveTo();
        }
    }
    
}
