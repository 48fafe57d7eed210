/*
 * Each physics step, flips the horizontal scale of levelSkillAtual so its sign matches the
 * player's, making it face the same way as the player.
 */
using UnityEngine;

public class CastTimeScript : MonoBehaviour 
{
    public GameObject levelSkillAtual;
	// Use this for initialization
	void Start () 
	{
		
	}
	void FixedUpdate()
	{
		// When the player's x scale is exactly zero, neither branch runs and the current sign is
		// left as it is.
		if (StageManager.script.player.transform.localScale.x < 0f) 
		{
			if (levelSkillAtual.transform.localScale.x > 0f) 
			{
				levelSkillAtual.transform.localScale = new Vector3 (levelSkillAtual.transform.localScale.x*-1f, levelSkillAtual.transform.localScale.y, levelSkillAtual.transform.localScale.z);
			}
		}
		if (StageManager.script.player.transform.localScale.x > 0f) 
		{
			if (levelSkillAtual.transform.localScale.x < 0f) 
			{
				levelSkillAtual.transform.localScale = new Vector3 (levelSkillAtual.transform.localScale.x*-1f, levelSkillAtual.transform.localScale.y, levelSkillAtual.transform.localScale.z);
			}
		}
	}
}
