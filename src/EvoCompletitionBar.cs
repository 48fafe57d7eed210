/*
 * Shows how much of the codex is filled in as a slider and a percentage text. Awake takes every
 * child of evoParent as an entry. Each enable resets the bar and starts a routine that adds
 * partPerEvo for every entry whose EvoButton has haveThisData. The routine then raises percent one
 * step at a time, and the percent setter pushes each step into the slider and text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EvoCompletitionBar : MonoBehaviour
{
    public Transform evoParent;

    [HideInInspector]
    public Slider thisSlider;
    public Text percentagemText;

    public List<GameObject> evoList = new List<GameObject>();

    int m_percent;

    int partPerEvo;

    public int percent
    {
        get
        {
            return m_percent;
        }
        set
        {
            m_percent = value;
            updateSlider();
        }
    }

    void Awake()
    {
        evoList.Clear();
        thisSlider = gameObject.GetComponent<Slider>();
        foreach (Transform c in evoParent)
        {
            evoList.Add(c.gameObject);
        }
    }

    void OnEnable()
    {
        restartSlider();
        startRoutine();
    }

    void Update()
    {

    }

    public void restartSlider()
    {        
        // Stops any count still running from an earlier enable so it cannot keep adding to the new
        // one.
        StopAllCoroutines();
        thisSlider.value = 0;
        percent = 0;
        // Integer division with no guard: zero entries throws, and 3 entries give 33 each.
        partPerEvo = 100 / evoList.Count;

        thisSlider.maxValue = 100;
    }

    public void updateSlider()
    {
        // The text and slider stop changing at 100, and from 100 on the text turns yellow.
        if (percent <= 100)
        {
            thisSlider.value = percent;
            percentagemText.text = percent.ToString() + "%";
        }


        if(percent >= 100)
        {
            percentagemText.color = Color.yellow;
        }
    }

    public void startRoutine()
    {
        StartCoroutine(routine());
    }


    IEnumerator routine()
    {
        yield return new WaitForSeconds(0.2f);
        int total = 0;
        // The waits come before haveThisData is read, so the buttons' own enable handlers get a
        // chance to set it first.
        yield return new WaitForEndOfFrame();
        foreach (GameObject c in evoList)
        {
            // Children without an EvoButton add nothing but still count in evoList.Count.
            if (c.GetComponent<EvoButton>() != null)
            {
                if (c.GetComponent<EvoButton>().haveThisData)
                {
                    total += partPerEvo;
                }
            }
        }
        // A full codex reads 100, whatever the integer division left over.
        if (total == partPerEvo * evoList.Count)
        {
            total = 100;
        }

        
        // Counts up at one percent per 0.025 seconds. With 4 entries and 3 of them filled, total
        // is 75, which takes about 1.9 seconds.
        while (total > 0)
        {
            total -= 1;
            percent += 1;
            yield return new WaitForSeconds(0.025f);
        }
    }
}
