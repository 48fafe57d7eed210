/*
 * On each enable, it counts quantidade down once every 0.2 s by chaining coroutines, stopping when
 * the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterCriator : MonoBehaviour
{
    public int quantidade;
    private void OnEnable()
    {
        StartCoroutine(criaMonstro());
    }
    IEnumerator criaMonstro()
    {
        yield return new WaitForSeconds(0.2f);
        // With 5 the count falls to 0 after 1 s, while 0 or less is decremented once and the chain
        // stops.
        quantidade--;

        if (quantidade > 0)
        {
            StartCoroutine(criaMonstro());
        }
        
    }
    public void checaPosicao()
    {
    }
}
