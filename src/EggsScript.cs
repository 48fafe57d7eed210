using UnityEngine;

public class EggsScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The key uses the object's name, which stays the same between sessions.
        if (PlayerPrefs.GetInt("eggs" + gameObject.name) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("eggs" + gameObject.name, 1);
            PlayerPrefs.SetInt("eggs", PlayerPrefs.GetInt("eggs") + 1);
            gameObject.SetActive(false);
        }
    }
}
