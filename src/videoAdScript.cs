/*
 * Button that hides itself whenever Unity Ads reports no ad ready, unless dontNeedWatch or
 * timeControlerPrefab exempts it. playAd shows an ad and grants the prize after a fixed delay
 * through Invoke, not from an ad-completion callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class videoAdScript : MonoBehaviour
{
    public bool dontNeedWatch = false;
    public prizeType prize;
    public bool timeControlerPrefab;

    void OnEnable()
    {
        if (!Advertisement.IsReady() && !dontNeedWatch && !timeControlerPrefab)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, with the same exemptions as OnEnable.
        if (!Advertisement.IsReady() && !dontNeedWatch && !timeControlerPrefab)
        {
            gameObject.SetActive(false);
        }
    }

    public void playAd()
    {
        // While an ad is already showing, nothing happens and no reward is scheduled.
        if (!Advertisement.isShowing)
        {
            if (!dontNeedWatch)
            {
                Advertisement.Show();
                // reward runs 2 seconds after Show (0.5 seconds when dontNeedWatch is set),
                // whether or not the ad has finished.
                Invoke("reward", 2f);
            }
            else
            {
                Advertisement.Show();
                Invoke("reward", 0.5f);
            }
        }

        
    }

    public void reward()
    {
        switch (prize)
        {
            case prizeType.timeWarp:
                Debug.Log("Time Warp worked");
                // Advances diaAtual by 9 and then calls mudaDia, adds 300 to fome, and hides the
                // button.
                TimeControler.script.diaAtual += 9;
                TimeControler.script.mudaDia();
                PlayerStats.script.fome += 300;
                gameObject.SetActive(false);
                break;

            case prizeType.levelUp:
                // Five levelUp calls on the active pet's PlayerStats, then 1000 happiness and 1000
                // love, then the button hides.
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().levelUp();
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().levelUp();
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().levelUp();
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().levelUp();
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().levelUp();
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().adicionaFelicidade(1000);
                MainPetControler.script.petAtivo.GetComponent<PlayerStats>().adicionaAmor(1000);
                gameObject.SetActive(false);
                break;

            // The button stays active here, so it can be pressed again.
            case prizeType.none:

                break;
        }
    }
}
