/*
 * Marks the player's place on a room map. It makes sure a dungeon manager exists, hides every
 * room's "position" child and then shows the one in the room indexed by the number of completed
 * dungeons.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public GameObject[] rooms;
    public GameObject DungManager; 
    // Use this for initialization
    void Start ()
    {
        if(DungeonManager.script==null)
        {
            // A manager prefab is created when none is registered, because the lines after read
            // DungeonManager.script.
            Instantiate(DungManager);
        }
        desligaPosicao();
        setaPosicao(DungeonManager.script.dungeonsCompletadas);

        Debug.Log(DungeonManager.script.dungeonsCompletadas);
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void desligaPosicao()
    {
        foreach(GameObject room in rooms)
        {
            room.gameObject.transform.Find("position").gameObject.SetActive(false);
        }
    }

    public void setaPosicao(int dungeonsCompletadas)
    {
        // Two completed dungeons select rooms[2], the third room; the count must be below
        // rooms.Length.
        rooms[dungeonsCompletadas].transform.Find("position").gameObject.SetActive(true);
    }
}
