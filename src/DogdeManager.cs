/*
 * Runs a stamina-limited dodge for the current pet in battle, with the static script field
 * pointing at the live instance once Start has run. loadStaminaBar must come first: it fills the
 * bar from PlayerStats.script.stamina, makes a mirrored copy of the pet sprite to show while
 * dodging and adds a dodge button to the battle menu. dodge then hides the pet, turns off its
 * BoxCollider2D, shows the copy and starts a coroutine that drains stamina. cancelDodge undoes all
 * of that, whether the drain runs out or it is called directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DogdeManager : MonoBehaviour
{
    public static DogdeManager script;

    private float m_atualEstamina;

    //variavéis da stamina
    public float staminaMax;

    public Slider staminaSlider;

    public Text staminaText;

    public bool dodging;

    public GameObject dodgeButton;
    public GameObject dodgeButtonCreated;

    public GameObject petAtual;

    [HideInInspector]
    public GameObject petSpriteObject;
    public GameObject petSpriteDodging;

    public float atualStamina
    {
        get
        {
            return m_atualEstamina;
        }
        set
        {
            m_atualEstamina = value;
            staminaSlider.value = value;
            // Below zero, the property is set again with 0, so the field, slider and text all end
            // at 0.
            if (value < 0)
            {
                atualStamina = 0;
            }

            // Above the slider's maximum the value is clamped, so with a maximum of 50 a value of
            // 60 is stored as 50.
            if (value > staminaSlider.maxValue)
            {
                m_atualEstamina = staminaSlider.maxValue;
                staminaSlider.value = staminaSlider.maxValue;
            }

            staminaText.text = atualStamina.ToString();
        }
    }

    private void Start()
    {
        script = this;
    }

    private void Update()
    {

    }

    public void loadStaminaBar()
    {
        staminaSlider.gameObject.SetActive(true);
        //atualiza a barra de stamina
        staminaMax = PlayerStats.script.stamina;
        // The slider max is set first, so the setter's clamp uses the new maximum.
        staminaSlider.maxValue = staminaMax;
        atualStamina = staminaMax;
        staminaSlider.value = staminaMax;

        petSpriteObject = PlayerStats.script.gameObject.GetComponent<BattleScript>().petSprite;
        // Destroys the previous copy so that reloading the bar does not leave extra sprite copies
        // under the same parent.
        if (petSpriteDodging != null)
        {
            Destroy(petSpriteDodging.gameObject);
        }
        petSpriteDodging = Instantiate(petSpriteObject, petSpriteObject.transform.parent.transform);
        petSpriteDodging.gameObject.SetActive(false);
        // A positive x scale is negated, so the dodge copy faces the other way from the pet
        // sprite.
        if (petSpriteDodging.transform.localScale.x > 0)
        {
            petSpriteDodging.transform.localScale = new Vector3(petSpriteDodging.transform.localScale.x * -1, petSpriteDodging.transform.localScale.y, 0);
        }

        //cria botao para esse dogde na battle menu

        if(dodgeButtonCreated == null && petAtual != PlayerStats.script.gameObject)
        {
            // Each direct child of the battle menu named "Panel" gets an active dodge button, and
            // petAtual then records this pet, so calling again with the same pet adds no more
            // buttons.
            foreach(Transform c in PlayerStats.script.battleMenu.transform)
            {
                if (c.gameObject.name.Equals("Panel"))
                {
                    GameObject dodgeScrip = Instantiate(dodgeButton, c.gameObject.transform);
                    dodgeScrip.gameObject.SetActive(true);
                    petAtual = PlayerStats.script.gameObject;
                }
            }
        }
    }

    public void deactivateStaminaBar()
    {
        staminaSlider.gameObject.SetActive(false);
    }

    //Dogde ons

    public void dodge()
    {
        // A dodge starts only when none is running and some stamina is left.
        if(dodging == false)
        {
            if (atualStamina > 0)
            {
                dodging = true;
                StartCoroutine(reduceStaminaRoutine());
                //desabilita o box colider q esse digimon tem
                PlayerStats.script.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                //desativa o sprite atual e ativa o sprite com "aura de dogde"
                petSpriteObject.gameObject.SetActive(false);
                petSpriteDodging.transform.position = MainPetControler.script.posBattleMid.transform.position;
                petSpriteDodging.gameObject.SetActive(true);
            }
        }
    }

    IEnumerator reduceStaminaRoutine()
    {
        // One stamina point is lost every 0.1 seconds, so 30 stamina lasts about three seconds.
        // The loop also ends early once dodging is cleared.
        while (atualStamina > 0)
        {
            yield return new WaitForSeconds(0.1f);
            atualStamina -= 1;
            if (dodging == false)
            {
                break;
            }
        }
        cancelDodge();
        dodging = false;
    }

    public void cancelDodge()
    {
        StopAllCoroutines();
        StopCoroutine(reduceStaminaRoutine());
        dodging = false;
        petSpriteObject.gameObject.SetActive(true);
        PlayerStats.script.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        petSpriteDodging.transform.position = MainPetControler.script.posBattleMid.transform.position;
        petSpriteDodging.gameObject.SetActive(false);
    }
}
