/*
 * Loads the "world" scene in the background with activation held back. It drives a 0-100 loading
 * bar from the load progress, shows the play button once loading reaches 0.9, and lets the scene
 * open when LoadLevel runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class TextoInicial : MonoBehaviour 
{
	public GameObject[] texts;
	public int index;
    public GameObject brilho;
    
	
	public AsyncOperation op;
    public Slider loadingBar;
    public GameObject buttonPlay;
    public AsyncOperation ao;
  
	void Start () 
    {
        loadingBar.maxValue = 100;
        StartCoroutine(AsynchronousLoad("world"));
       
	}
	
    


    IEnumerator AsynchronousLoad(string scene)
    {
        yield return null;

        ao = SceneManager.LoadSceneAsync(scene);
        

        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");
            loadingBar.value = (progress * 100);
            // Loading completed
            if (ao.progress == 0.9f)
            {
                Debug.Log("Press a key to start");
                
                buttonPlay.gameObject.SetActive(true);
            }
            yield return null;
        }
        
    }
	

    public void LoadLevel()
    {
        // Releasing the hold lets the load pass 0.9 and open the scene, which ends the loop above.
        ao.allowSceneActivation = true;
    }
   
    


}
