/*
 * Registers itself as the shared instance on Start. Once the stone is unlocked, ativaPedra calls
 * the energy shield and shows an effect for 30 seconds per stone level, for example 60 seconds at
 * level 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PedraFilosofal : MonoBehaviour
{
    public static PedraFilosofal script;

    public GameObject efeito;

    void Start(){
        script=this;
    }

    public void ativaPedra(){

        if(PlayerPrefs.GetInt("pedraFilosofalLevel")<=0){return;}

        EnergyShield.script.chamaEscudo();

        efeito.SetActive(true);

        StartCoroutine(effect());


    }

    IEnumerator effect(){

        yield return new WaitForSeconds(PlayerPrefs.GetInt("pedraFilosofalLevel")*30);
    
        efeito.SetActive(false);

    }
}
