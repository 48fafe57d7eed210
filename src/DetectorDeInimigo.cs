/*
 * Trigger that locks onto nearby objects. A "Player"-tagged collider other than the active pet
 * becomes inimigoLocked and shows the marker and the battle button. A "QuizBlock" becomes
 * quizLocked and shows its own button. Update keeps the marker on the locked enemy, and exits
 * clear whichever lock applies.
 */
using UnityEngine;

public class DetectorDeInimigo : MonoBehaviour
{
    public GameObject inimigoLocked;
    public GameObject alvoSprite;
    public GameObject iniciaBattle;
    public GameObject iniciaQuizBlockButton;

    private void OnEnable()
    {
        iniciaBattle.SetActive(false);
    }
    void Update()
    {
        if (inimigoLocked != null)
            alvoSprite.transform.position = inimigoLocked.gameObject.transform.position;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The active pet also carries the "Player" tag, so it is excluded here.
            if (col.gameObject != MainPetControler.script.petAtivo)
            {
                // Any earlier lock is replaced, so the latest enemy to enter is the one fought.
                inimigoLocked = col.gameObject;
                alvoSprite.SetActive(true);
                iniciaBattle.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuizBlock")
        {
            QuizBlockControler.script.quizLocked = col.gameObject;
            iniciaQuizBlockButton.SetActive(true);

        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Only the locked enemy leaving clears the lock.
            if (col.gameObject != MainPetControler.script.petAtivo && col.gameObject == inimigoLocked)
            {
                inimigoLocked = null;
                alvoSprite.SetActive(false);
                iniciaBattle.SetActive(false);
            }
        }
        // Any QuizBlock leaving clears quizLocked and also hides alvoSprite, even while an enemy
        // is still locked.
        if (col.gameObject.tag == "QuizBlock")
        {
            QuizBlockControler.script.quizLocked = null;
            alvoSprite.SetActive(false);
            iniciaQuizBlockButton.SetActive(false);
        }
    }

}
