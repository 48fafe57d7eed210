using UnityEngine;

/// <summary>
/// Plays the sector's music on its own AudioSource, and the battle music while a battle runs.
/// </summary>
public class MainMusic : MonoBehaviour
{
    public static MainMusic script;
    public AudioClip somAmbiente;
    public AudioClip somBattle;

    void Awake()
    {
        script = this;
    }

    public void comecaBattle()
    {
        tocaMusica(somBattle);
    }

    public void TerminaBattle()
    {
        tocaMusica(somAmbiente);
    }

    public void resetMusic()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
    }

    void tocaMusica(AudioClip musica)
    {
        GetComponent<AudioSource>().clip = musica;
        GetComponent<AudioSource>().Play();
    }
}
