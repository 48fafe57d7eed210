/*
 * Deals repeated area damage around the player. The damage template follows the player every
 * frame, and once per second the previous copy is destroyed and a new one spawned, so at most one
 * damage instance exists at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfernoSkill : MonoBehaviour
{
    BoxCollider2D col;
    public GameObject damagePref;
    Vector2 colSize;
    GameObject clone;

    void Start ()
    {
        col = damagePref.gameObject.GetComponent<BoxCollider2D>();
        col.GetComponent<DamageSkillScript>().destroiNoContato = false;
        colSize = col.size;

    }
    private void OnEnable()
    {
        // Damage is 10 per inferno level, so level 3 gives 30; this is set each time the object is
        // enabled.
        damagePref.GetComponent<DamageSkillScript>().danoBaseSkill = PlayerPrefs.GetInt("infernoLevel") * 10;
        StartCoroutine("contaTicks");
    }

    // Update is called once per frame
    void Update ()
    {
        if(StageManager.script.player!=null)
        {
            // Moving the template means each new copy spawns at the player's current position.
            damagePref.transform.position = StageManager.script.player.transform.position;
        }
        
    }
    IEnumerator contaTicks()
    {
        // Destroying the last copy before spawning keeps only one damage area alive.
        if (clone != null)
        {
            Destroy(clone.gameObject);
        }
        clone = Instantiate(damagePref);
        clone.transform.SetParent(gameObject.transform);
        clone.SetActive(true);

        yield return new WaitForSeconds(1);
        StartCoroutine("contaTicks");
    }
}
