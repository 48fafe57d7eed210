using UnityEngine;

public class FollowMainPet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(MainPetControler.script.petAtivo != null)
        {
            // Takes the pet's x and y but keeps z at -10, so a camera using this stays in front of
            // the scene.
            this.gameObject.transform.position = new Vector3(MainPetControler.script.petAtivo.gameObject.transform.position.x, MainPetControler.script.petAtivo.gameObject.transform.position.y, -10);
        }
    }
}
