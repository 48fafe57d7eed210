/*
 * Each time it is enabled, sets this Image's sprite to the pet's hated food, or to its favourite
 * food when isLikeDisplay is set. It reads PlayerStats.script, which must already be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodDisplay : MonoBehaviour
{

    public Sprite meatSprite;
    public Sprite leafSprite;
    public Sprite chickenSprite;
    public Sprite mushSprite;

    //se essa var é desativada, quer dizer q essa imagem sera a display de comida odiada
    public bool isLikeDisplay;

    void OnEnable()
    {
        UpdateDisplay();
    }
    
    void Update()
    {
        
    }

    private void UpdateDisplay()
    {
        if (!isLikeDisplay)
        {
            // Matching is done on the enum value's name as a string. Only the lowercase names
            // meat, chicken, mush and leaf pick a sprite; any other name leaves the current sprite
            // in place.
            switch (PlayerStats.script.comidaOdiada.ToString())
            {
                case "meat":
                    gameObject.GetComponent<Image>().sprite = meatSprite;
                    break;
                case "chicken":
                    gameObject.GetComponent<Image>().sprite = chickenSprite;
                    break;
                case "mush":
                    gameObject.GetComponent<Image>().sprite = mushSprite;
                    break;
                case "leaf":
                    gameObject.GetComponent<Image>().sprite = leafSprite;
                    break;
            }
        }
        else
        {
            // Uses the same name-to-sprite mapping as above, applied to the favourite food.
            switch (PlayerStats.script.comidaFavorita.ToString())
            {
                case "meat":
                    gameObject.GetComponent<Image>().sprite = meatSprite;
                    break;
                case "chicken":
                    gameObject.GetComponent<Image>().sprite = chickenSprite;
                    break;
                case "mush":
                    gameObject.GetComponent<Image>().sprite = mushSprite;
                    break;
                case "leaf":
                    gameObject.GetComponent<Image>().sprite = leafSprite;
                    break;
            }
        }
    }
}
