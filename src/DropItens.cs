using UnityEngine;

public class DropItens : MonoBehaviour {

    //o prefab do item que será dropado.
    public GameObject item;
    //a chance do item ser dropado
    public int rate;


    public void sorteia()
    {
        // The roll is 1 to 100, so a rate of 30 means a 30% chance, 0 never drops and 100 always
        // does.
        int chance = Random.Range(0, 100) + 1;
        if (chance <= rate)
            Instantiate(item, gameObject.transform.position, Quaternion.identity);
    }
}
