using UnityEngine;

public class SoundEffectsManager : MonoBehaviour
{

    public GameObject soundEffectPref;
    public static SoundEffectsManager script;
    public GameObject levelUpPref;

    // Use this for initialization
    void Start()
    {
        script = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spawns a copy of soundEffectPref so the clip keeps playing after the source object goes
    /// away; DestroiComTempo removes it after tempo1 seconds.
    /// </summary>
    public void criaSomPersistente(AudioSource som, float tempo1)
    {
        GameObject mesa = Instantiate(soundEffectPref);
        mesa.GetComponent<AudioSource>().clip = som.clip;
        mesa.GetComponent<DestroiComTempo>().tempo = tempo1;
        mesa.SetActive(true);
    }

    public void criaSomPersistente(AudioSource som, float tempo1, float variacaoPitch)
    {
        GameObject mesa = Instantiate(soundEffectPref);
        mesa.GetComponent<AudioSource>().clip = som.clip;
        mesa.GetComponent<DestroiComTempo>().tempo = tempo1;
        // Pitch is drawn between the prefab's own pitch and that plus variacaoPitch, e.g. 1 and
        // 0.2 gives 1.0 to 1.2.
        mesa.GetComponent<AudioSource>().pitch = Random.Range(mesa.GetComponent<AudioSource>().pitch, mesa.GetComponent<AudioSource>().pitch + variacaoPitch);
        mesa.SetActive(true);
    }

    public void playLevelUpSound()
    {
        // Borrows only the clip from levelUpPref; the copy is removed after 5 seconds.
        criaSomPersistente(levelUpPref.GetComponent<AudioSource>(), 5);
    }

}
