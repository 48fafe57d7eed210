/*
 * Moves a platform back and forth between its start and posFinal. anda pauses, heads toward
 * posFinal for intervaloAndando seconds, pauses again, heads back for the same time, then
 * restarts. Update moves the platform 0.05 units per frame along direcao, so the distance covered
 * depends on the frame count rather than the gap between the points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlataformaElevador : MonoBehaviour
{
    [HideInInspector]
    public Vector3 posInicial;

    public GameObject posFinal;

    public float intervaloParado;
    public float intervaloAndando;

    [HideInInspector]public Vector3 direcao;


    [HideInInspector]public bool andando;


    void Start()
    {
        posInicial=gameObject.transform.position;
        andando=false;
        
        StartCoroutine(anda());
    }

    // Update is called once per frame
    void Update()
    {

        if(andando){
            gameObject.transform.position+=direcao*0.05f;
        }

    }

    IEnumerator anda(){
        andando=false;
        yield return new WaitForSeconds(intervaloParado);

        direcao=posFinal.gameObject.transform.position-posInicial;
        direcao.Normalize();
        andando=true;
        yield return new WaitForSeconds(intervaloAndando);
        andando=false;
        yield return new WaitForSeconds(intervaloParado);
        // The return direction is taken from the current position, so it aims at the start even if
        // the outward leg stopped short of posFinal or passed it.
        direcao=posInicial-gameObject.transform.position;
        direcao.Normalize();
        andando=true;
        yield return new WaitForSeconds(intervaloAndando);


        StartCoroutine(anda());
    }
}
