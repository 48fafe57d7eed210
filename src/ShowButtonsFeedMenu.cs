/*
 * On enable, shows each feed button only if the PlayerPrefs count stored under its food's
 * tipoComida name is above 0; a missing key reads as 0 and hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowButtonsFeedMenu : MonoBehaviour {


	public GameObject[] buttons;
	private void OnEnable() {
		verifica();
	}

	public void verifica()
	{
		foreach (var button in buttons)
		{
			if (PlayerPrefs.GetInt(button.GetComponent<FeedButtonDrag>().meatPref.GetComponent<ItemStats>().tipoComida.ToString()) > 0)
			{
				button.gameObject.SetActive(true);
			}
			else
			{
				button.gameObject.SetActive(false);
			}
		}
	}
}
