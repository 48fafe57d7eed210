/*
 * Shows the "+quantity" popup for a received item each time its object is enabled. qualItem and
 * quantidade must be set before activation, because OnEnable reads them at once. callAnimation
 * picks the sprite by position in imageList: meat 0, chicken 1, leaf 2, mush 3, potion 4. The list
 * therefore needs at least five sprites in that order, and any other State value leaves the
 * current sprite unchanged.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class GetItemAnimScript : MonoBehaviour {

    public GameObject spriteItem;
    public Text quantText;
    public State qualItem;
    public int quantidade;
    public List<Sprite> imageList = new List<Sprite>();

	void Start () {
		
	}
    private void OnEnable()
    {
        callAnimation();
        
    }
    void Update () {
		
	}

    public void callAnimation(){

       quantText.text = "+" + quantidade.ToString();

        switch(qualItem){

        case State.meat:
                    spriteItem.GetComponent<SpriteRenderer>().sprite = imageList[0];
        break;
        case State.chicken:
                    spriteItem.GetComponent<SpriteRenderer>().sprite = imageList[1];

                        break;
        case State.leaf:
                    spriteItem.GetComponent<SpriteRenderer>().sprite = imageList[2];

                        break;
        case State.mush:
                    spriteItem.GetComponent<SpriteRenderer>().sprite = imageList[3];

                        break;
        case State.potion:
                    spriteItem.GetComponent<SpriteRenderer>().sprite = imageList[4];

                        break;
        }
    }
}
