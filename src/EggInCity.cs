/*
 * Hides this object when enabled unless the PlayerPrefs integer saved under its name is above
 * zero.
 */
using UnityEngine;

public class EggInCity : MonoBehaviour
{
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt(this.gameObject.name) <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
