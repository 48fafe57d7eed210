/*
 * Handles a dropped item. On enable it throws its parent body in a random arc and removes wing or
 * horn drops the player already owns. On touching the player, it adds the item to its PlayerPrefs
 * count, or grants ownership and a level up for wing and horn, and then deactivates the parent.
 */
using UnityEngine;

public class ItensBuild : MonoBehaviour
{
    public bool soulCristal;
    public bool rottenMeat;
    public bool shinyPoison;
    public bool acid;
    public bool potion;
    public bool wing;
    public bool horn;

    private void OnEnable()
    {
        Rigidbody2D rig = gameObject.transform.parent.GetComponent<Rigidbody2D>();
        // Horizontal force is -500..1000, which favours the right, and the upward force is
        // 700..1400.
        rig.AddForce(new Vector2(UnityEngine.Random.Range(-1.0f, 2.0f), 0) * 500 );
        rig.AddForce(new Vector2(0, 1) * UnityEngine.Random.Range(700.0f, 1400.0f));

        //se tiver as asas, destroi o bixo zinho caso ele caia na asas
        if (PlayerPrefs.GetInt("wing") >= 1 && wing)
        {
            // An already owned wing or horn drop disappears as soon as it spawns, after the push
            // has been applied.
            gameObject.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("horn") >= 1 && horn)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
        // The flags are checked independently, so an item with several flags set counts for each
        // of them.
        if (col.gameObject.tag == "player" && soulCristal)
        {
            // Collectibles are kept as running counts in PlayerPrefs under their own keys.
            PlayerPrefs.SetInt("almaCristalizada", PlayerPrefs.GetInt("almaCristalizada") + 1);
            SoundEffectsManager.script.criaSomPersistente(
                    gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "player" && rottenMeat)
        {
            PlayerPrefs.SetInt("carnePodre", PlayerPrefs.GetInt("carnePodre") + 1);
            SoundEffectsManager.script.criaSomPersistente(
                    gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "player" && shinyPoison)
        {
            PlayerPrefs.SetInt("venenoBrilhante", PlayerPrefs.GetInt("venenoBrilhante") + 1);
            SoundEffectsManager.script.criaSomPersistente(
                    gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "player" && acid)
        {
            PlayerPrefs.SetInt("salivaAcida", PlayerPrefs.GetInt("salivaAcida") + 1);
            SoundEffectsManager.script.criaSomPersistente(
                    gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "player" && potion)
        {
            PlayerPrefs.SetInt("potion", PlayerPrefs.GetInt("potion") + 1);
            SoundEffectsManager.script.criaSomPersistente(
                    gameObject.transform.parent.GetComponent<AudioSource>(), 0.5f);

            // The potion display is refreshed after the count changes.
            PotionManager.script.atualiza();
     
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "player" && wing)
        {
            // Ownership is saved before the wings are shown, so ItensBuild removes later wing
            // drops on enable; PlayerStats then levels the player up.
            PlayerPrefs.SetInt("wing",1);
            WingScript.script.ativaWings();

            //Level up
            PlayerStats.script.levelUp();
            gameObject.transform.parent.gameObject.SetActive(false);


        }
        if (col.gameObject.tag == "player" && horn)
        {
            PlayerPrefs.SetInt("horn", 1);
            HornScript.script.ativa();

            //Level up
            PlayerStats.script.levelUp();
            gameObject.transform.parent.gameObject.SetActive(false);


        }
    }
}
