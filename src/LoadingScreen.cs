/*
 * Shows a loading canvas with a fill bar while a scene loads in the background. loadScene starts
 * the coroutine, which waits one second, then updates the bar from the load progress each frame
 * until the operation completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class LoadingScreen : MonoBehaviour
{
    public GameObject canvas;
    public Slider bar;
    public Image bar2;
    public AsyncOperation ao;

    public static LoadingScreen script;

    private void Awake()
    {
        script = this;
    }


    // Update is called once per frame
    void Update ()
    {
		
	}
    public void loadScene(string nomeScene)
    {
        StartCoroutine("loadStageAsync", nomeScene);
    }

    IEnumerator loadStageAsync(string nomeStage)
    {

        bar2.fillAmount = 0;

        canvas.SetActive(true);

        // The canvas is visible for at least a second before loading begins.
        yield return new WaitForSeconds(1);
        ao = SceneManager.LoadSceneAsync(nomeStage);

        while (!ao.isDone)
        {
            bar2.fillAmount = ao.progress;
            // Near the end of loading, the canvas is hidden early and scene activation is allowed.
            if (ao.progress >= 0.95f)
            {
                canvas.SetActive(false);
                ao.allowSceneActivation = true;



            }
            Debug.Log("loading" + ao.progress);
            yield return null;
        }
        canvas.SetActive(false);



    }
}
