/*
 * On enable, copies the active pet's sprite frames onto the first child's SpriteAnimScript. It
 * then spawns an active copy of the flash object every 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EvoAnimation : MonoBehaviour
{

    public GameObject flash;
    public GameObject flashGrande;
    void OnEnable()
    {
        StartCoroutine("animation");
    }

    IEnumerator animation()
    {
        GameObject spriteObj = this.gameObject.transform.GetChild(0).gameObject;
        spriteObj.GetComponent<SpriteAnimScript>().sprites = MainPetControler.script.petAtivo.GetComponent<BattleScript>().petSprite.GetComponent<SpriteAnimScript>().sprites;
        // The loop never exits by itself. Unity stops it when this object is disabled, and the
        // next enable starts a new one.
        while (true)
        {
            GameObject clone = Instantiate(flash, flash.transform.position, Quaternion.identity);
            clone.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
    }

    public void flashGrandeInvoke()
    {

    }

}
