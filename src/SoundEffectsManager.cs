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
    /// away; DestroiComTempo removes it after tempo seconds.
    /// </summary>
    public void criaSomPersistente(AudioSource som, float tempo)
    {
        GameObject clone = Instantiate(soundEffectPref);
        clone.GetComponent<AudioSource>().clip = som.clip;
        clone.GetComponent<DestroiComTempo>().tempo = tempo;
        clone.SetActive(true);
    }

    public void criaSomPersistente(AudioSource som, float tempo, float variacaoPitch)
    {
        GameObject clone = Instantiate(soundEffectPref);
        clone.GetComponent<AudioSource>().clip = som.clip;
        clone.GetComponent<DestroiComTempo>().tempo = tempo;
        // Pitch is drawn between the prefab's own pitch and that plus variacaoPitch, e.g. 1 and
        // 0.2 gives 1.0 to 1.2.
        clone.GetComponent<AudioSource>().pitch = Random.Range(clone.GetComponent<AudioSource>().pitch, clone.GetComponent<AudioSource>().pitch + variacaoPitch);
        clone.SetActive(true);
    }

    public void playLevelUpSound()
    {
        // Borrows only the clip from levelUpPref; the copy is removed after 5 seconds.
        criaSomPersistente(levelUpPref.GetComponent<AudioSource>(), 5);
    }

}
