/*
 * Maps a numeric rate onto one of four moods, sets the Image sprite on the same GameObject to
 * match, and returns that mood.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoodIcon : MonoBehaviour {

    public Sprite happySprite;
    public Sprite normalSprite;
    public Sprite sadSprite;
    public Sprite angrySprite;

	
    void Start()
    {
    }

    public moods verificaMood( int rate)
    {
        // The bands are tested from the top down: 90 and above is happy, 60 to 89 is normal, 25 to
        // 59 is sad, and anything lower, including negatives, is angry. A rate of 75 gives normal.
        if (rate >= 90)
        {
            gameObject.GetComponent<Image>().sprite = happySprite;
            return moods.happy;
        }
        else if (rate >= 60 && rate < 90)
        {
            gameObject.GetComponent<Image>().sprite = normalSprite;
            return moods.normal;
        }
        else if(rate >= 25 && rate < 60)
        {
            gameObject.GetComponent<Image>().sprite = sadSprite;
            return moods.sad;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = angrySprite;
            return moods.angry;
        }
    }

    

}
