/*
 * Cycles an array of sprites on either a SpriteRenderer or a UI Image, one frame every velocidade
 * seconds. A coroutine does the cycling; it starts on enable and is stopped on disable. ficaParado
 * freezes on frame 0, and voltaAndar resumes from the current n. With semLoop set, the animation
 * holds its last frame instead of wrapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimScript : MonoBehaviour
{
    public Sprite[] sprites;
    public float velocidade;
    [HideInInspector]
    public int n = 0;
    public bool semLoop;
    [HideInInspector]
    public bool rodando;
    public float velocidadeInicial;
    public bool useUIImages;

    void Awake()
    {
        // Copies the inspector speed before anything can change velocidade, so the starting value
        // can be read back later.
        velocidadeInicial = velocidade;
    }

    void OnEnable()
    {
        rodando = true;
        n = 0;
        if(!useUIImages)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[n];
        }else
        {
            GetComponent<Image>().sprite = sprites[n];
        }
        
        StartCoroutine("trocaSprite");
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator trocaSprite()
    {
        while (rodando)
        {
            yield return new WaitForSeconds(velocidade);
            n++;
            // With 4 sprites and semLoop set, n reaches 4 and is clamped to 3. rodando turns
            // false, so frame 3 is drawn and the loop exits.
            if ((semLoop) && (n >= sprites.Length))
            {
                n = sprites.Length - 1;
                rodando = false;
            }

            // Without semLoop, n going from 3 to 4 wraps to 0. The rodando check keeps a
            // just-clamped semLoop frame from wrapping.
            if ((n >= sprites.Length) && rodando)
            {
                n = 0;
            }
            if (!useUIImages)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sprites[n];
            }
            else
            {
                GetComponent<Image>().sprite = sprites[n];
            }
        }
    }

    /// <summary>
    /// Stops on frame 0 at once, ending the running coroutine.
    /// </summary>
    public void ficaParado()
    {
        rodando = false;
        StopCoroutine("trocaSprite");
        if (!useUIImages)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
        }
        else
        {
            GetComponent<Image>().sprite = sprites[0];
        }
    }

    public void voltaAndar()
    {
        if (rodando)
        {
            return;
        }
        // After a semLoop run ends, n stays at the last index, so resuming clamps again on the
        // next tick and stops.
        rodando = true;
        StartCoroutine("trocaSprite");
    }

    public void _ficaParado()
    {

        // Delays the freeze to frame 0 by half a second.
        Invoke("ficaParado", 0.5f);
    }
}
