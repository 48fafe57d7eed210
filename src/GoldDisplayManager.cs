/*
 * Shows the player's gold on a canvas that hides itself. adicionaGold writes the new total to
 * PlayerPrefs at once, shows the canvas for 7 seconds and animates the label toward the new
 * amount. After that, it saves stats through PlayerStats. quantidadeAtual is the displayed value
 * and may lag behind the stored one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoldDisplayManager : MonoBehaviour {

    public GameObject canvas;
    public static GoldDisplayManager script;
    public Text goldTx;
    public int quantidadeAtual;

    private void Awake()
    {
        script = this;

        quantidadeAtual = PlayerPrefs.GetInt("gold");

        goldTx.text = quantidadeAtual.ToString();

        canvas.SetActive(false);
    }

    void Update () {
		
	}
    public void adicionaGold(int quantidade)
    {
        // The stored total changes immediately; only the label catches up over time.
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + quantidade);
        StopCoroutine("ligaDisplay");
        StartCoroutine("ligaDisplay");
        StartCoroutine("adiciona", quantidade);
    }

    IEnumerator adiciona(int quantidade)
    {
        goldTx.text = quantidadeAtual.ToString();

        if (quantidade > 0)
        {
            // Gains count up by one every 0.1 s, so +25 takes 2.5 s. Calls are not stopped, so
            // overlapping calls run together and each adds its own share.
            while (quantidade > 0)
            {
                quantidadeAtual++;
                goldTx.text = quantidadeAtual.ToString();
                yield return new WaitForSeconds(0.1f);
                quantidade--;
            }
        }
        if (quantidade < 0)
        {
            // A loss is shown in one step instead of counting down.
            quantidadeAtual -= quantidade * -1;
            goldTx.text = quantidadeAtual.ToString();
            yield return new WaitForSeconds(0.1f);
            quantidade = 0;
        }

        // Stats are saved 3 s after the label finishes.
        yield return new WaitForSeconds(3);
        PlayerStats.script.saveStats();
    }

    IEnumerator ligaDisplay()
    {
        canvas.SetActive(true);

        yield return new WaitForSeconds(7);

        canvas.SetActive(false);
    }
    public void mostraDisplay()
    {
        StopCoroutine("ligaDisplay");
        StartCoroutine("ligaDisplay");
      
    }
}
