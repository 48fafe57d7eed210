/*
 * Hides this goblin at start about half the time, and drops a coin at its position each time a
 * skill-tagged collider enters its trigger.
 */
using UnityEngine;

public class GoblinTesouro : MonoBehaviour
{
    public GameObject coinPref;
    void Start()
    {
        // The range gives 0..99, and 51..99 pass, so 49 in 100 goblins are hidden.
        if (UnityEngine.Random.Range(0, 100) > 50)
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
        if (col.tag == "skill")
        {
            GameObject clone = Instantiate(coinPref,gameObject.transform.position,Quaternion.identity);
            clone.SetActive(true);
        }
    }
}
