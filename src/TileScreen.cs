/*
 * Title screen. Start begins loading the intro scene in the background with activation held back,
 * so entraIntro only has to release it. Other buttons load stageSelect directly or open external
 * pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TileScreen : MonoBehaviour
{
    AsyncOperation syncOp;
    public Scene world;
    public Scene intro;
    public GameObject bg;
    // Use this for initialization

    void Awake()
    {

    }
    void Start()
    {
        // Resets the volume pref to 1 each time this screen starts.
        PlayerPrefs.SetFloat("volume", 1);
        syncOp = SceneManager.LoadSceneAsync("intro");
        syncOp.allowSceneActivation = false;
        // bg is tinted white only when savedGame is 1.
        if (PlayerPrefs.GetInt("savedGame") == 1)
        {
            bg.GetComponent<SpriteRenderer>().color = Color.white;
        }

    }

    public void entraIntro()
    {
        
        syncOp.allowSceneActivation = true;
        
    }

    public void entraStageAutomatico()
    {
        SceneManager.LoadScene("stageSelect");
    }

    public void enterTwitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public void enterForum()
    {
        Application.OpenURL("http://forum.example/");
    }
}
