/*
 * Shows one randomly picked child on enable. After half a second, the object named "seleção1"
 * rerolls its pick until the name of its shown child differs from the one picked by its sibling
 * "seleção2", so the two never show the same stat.
 */
using UnityEngine;

public class RandomStatsToChoose : MonoBehaviour {

	public GameObject choosenStat;

	private void OnEnable() {
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
		int i = Random.Range(0,gameObject.transform.childCount);
		gameObject.transform.GetChild(i).gameObject.SetActive(true);
		choosenStat = gameObject.transform.GetChild(i).gameObject;
		Invoke("paridade", 0.5f);
	}

	public void paridade()
	{
		if (gameObject.name == "seleção1")
		{
			GameObject esquerda = transform.parent.transform.Find("seleção2").gameObject;
			TimeControler.script.hideTime();
			// The loop ends only when the names differ, so this object needs at least one child
			// whose name differs from seleção2's pick.
			while (choosenStat.name == esquerda.GetComponent<RandomStatsToChoose>().choosenStat.gameObject.name)
			{
				foreach (Transform child in transform)
				{
					child.gameObject.SetActive(false);
				}
				int i = Random.Range(0,gameObject.transform.childCount);
				gameObject.transform.GetChild(i).gameObject.SetActive(true);
				choosenStat = gameObject.transform.GetChild(i).gameObject;
			}
		}
	}
}
