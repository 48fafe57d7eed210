/*
 * Shows the saved "chips" count in chipsTx, refreshing it every 0.4 s. The first refresh comes
 * only after 0.4 s, so until then the label shows whatever text it held before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChipsDisplay : MonoBehaviour {
    public Text chipsTx;

    private void OnEnable()
    {
        StartCoroutine(updateNumber());
    }

    private IEnumerator updateNumber()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.4f);
            chipsTx.text = PlayerPrefs.GetInt("chips").ToString();
        }
    }
}
