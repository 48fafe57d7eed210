/*
 * When the boss is disabled while a player still exists, the door porta is shown.
 */
using UnityEngine;

public class BossMonster : MonoBehaviour 
{
    public GameObject porta;


    void OnDisable()
    {
        if(StageManager.script.player != null)
        {     
            porta.gameObject.SetActive(true);   
        }
    }

    void Update()
    {
        
    }
}
