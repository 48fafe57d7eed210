using UnityEngine;

public class DungeonManager : MonoBehaviour 
{
	public static DungeonManager script;
	public int dungeonsCompletadas;
	public int dificuldade;
	// Use this for initialization
	void Awake () 
	{
		// Keeps the first instance across scenes and destroys later copies, so dungeon progress
		// survives reloads.
		if (script == null) 
		{
			script = this;
		}
		else 
		{
			Destroy (this.gameObject);
		}
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
