/*
 * Keeps a static instance and three pools built in Awake, each holding 100 instances of coin,
 * expCristal5 or expCristal15 as children of a pool object. criaExp chooses a pool, and the
 * matching puxa method reuses that pool's next child in round-robin order, moving the child to pos
 * and activating it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageManager : MonoBehaviour
{

    public static StageManager script;
    public GameObject player;
    public GameObject expCristal1;
    public GameObject expCristal5;
    public GameObject expCristal15;
    public GameObject coin;
    public GameObject arrow5;
    public int salasCompletas;
    private int coinIndexPool;
    public GameObject coinPool;
    private int exp5IndexPool;
    public GameObject exp5Pool;
    private int expBigPoolIndex;
    public GameObject expBigPool;

    public GameObject blockPref;
    // Use this for initialization
    void Awake()
    {
        script = this;
        // Each index field doubles as the countdown for building its pool, so it ends at 0.
        coinIndexPool = 100;
        while (coinIndexPool > 0)
        {
            Instantiate(coin, coinPool.transform);
            coinIndexPool--;
        }

        exp5IndexPool = 100;
        while (exp5IndexPool > 0)
        {
            Instantiate(expCristal5, exp5Pool.transform);
            exp5IndexPool--;
        }

        expBigPoolIndex = 100;
        while (expBigPoolIndex > 0)
        {
            Instantiate(expCristal15, expBigPool.transform);
            expBigPoolIndex--;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// At dificuldade 3 or more, every drop is expCristal15. Otherwise rand runs 1 to 100 and rand
    /// &lt; 35 gives a coin 34% of the time. Of the remaining 66%, a second roll gives expCristal5
    /// 95% of the time (about 62.7% overall) and expCristal15 about 3.3% overall.
    /// </summary>
    public void criaExp(Vector3 pos)
    {
        if (DungeonManager.script.dificuldade >= 3)
        {
            puxaExp15(pos);
            return;
        }

        int rand = Random.Range(0, 100);
        rand++;
        if (rand < 35)
        {
            puxaCoinPool(pos);
            return;
        }

        rand = Random.Range(0, 100);
        rand++;
        if (rand <= 95)
        {
            puxaExp5(pos);
            return;
        }
        puxaExp15(pos);
    }

    public void puxaCoinPool(Vector3 pos)
    {
        // The index is incremented before use, so the first call after Awake takes child 1. Child
        // 0 is used once the index wraps at childCount. If every child is active, the next one in
        // turn is moved even though it is already shown.
        coinIndexPool++;
        if (coinIndexPool >= coinPool.transform.childCount)
        {
            coinIndexPool = 0;
        }

        coinPool.transform.GetChild(coinIndexPool).gameObject.transform.position = pos;
        coinPool.transform.GetChild(coinIndexPool).gameObject.SetActive(true);

    }

    public void puxaExp5(Vector3 pos)
    {
        exp5IndexPool++;
        if (exp5IndexPool >= exp5Pool.transform.childCount)
        {
            exp5IndexPool = 0;
        }
        exp5Pool.transform.GetChild(exp5IndexPool).gameObject.transform.position = pos;
        exp5Pool.transform.GetChild(exp5IndexPool).gameObject.SetActive(true);
        
    }

    public void puxaExp15(Vector3 pos)
    {
        expBigPoolIndex++;
        if (expBigPoolIndex >= expBigPool.transform.childCount)
        {
            expBigPoolIndex = 0;
        }
        expBigPool.transform.GetChild(expBigPoolIndex).gameObject.transform.position = pos;
        expBigPool.transform.GetChild(expBigPoolIndex).gameObject.SetActive(true);

    }
}
