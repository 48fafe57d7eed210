/*
 * Lets the player tap the screen to send the active pet to a point. Releasing the pointer hides
 * the camera's second child and spawns a marker at the touched world position, bound to the active
 * pet. A tutorial object stays visible while this component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class MoveToButton : MonoBehaviour,IPointerUpHandler
{
   public GameObject player;
    public GameObject movingToIcon;


    void OnEnable(){
        
        MainPetControler.script.moveToTutorialPref.SetActive(true);

    }
    void OnDisable(){

        if( MainPetControler.script.moveToTutorialPref!=null){
         MainPetControler.script.moveToTutorialPref.SetActive(false);
        }

    }

    public virtual void OnPointerUp(PointerEventData data)
    {

        Camera.main.transform.GetChild(1).gameObject.SetActive(false);

        
        
    GameObject clone=Instantiate(movingToIcon.gameObject,Camera.main.ScreenToWorldPoint(data.position),Quaternion.identity);

    clone.GetComponent<MoveToChecker>().player=MainPetControler.script.petAtivo;
    clone.transform.position=new Vector3(clone.transform.position.x,clone.transform.position.y,-180);
    clone.SetActive(true);


    }
}
