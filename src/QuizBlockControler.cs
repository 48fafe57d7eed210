/*
 * Singleton that switches the shared music source to quiz music when a quiz block opens and puts
 * the previous clip back when it closes. openQuizBlockGame must run before closeQuizBlockGame,
 * since only it records somAnterior.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuizBlockControler : MonoBehaviour {

	public static QuizBlockControler script;
	public GameObject quizLocked, quizDeletedAnim;
	public AudioClip quizMusic;
	[HideInInspector] public AudioClip somAnterior;

	// Use this for initialization
	void Awake () {
		script = this;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void openQuizBlockGame()
	{
		quizLocked.GetComponent<QuizBlockScript>().openQuiz();
		somAnterior = MainMusic.script.gameObject.GetComponent<AudioSource>().clip;
		MainMusic.script.gameObject.GetComponent<AudioSource>().clip = quizMusic;
		MainMusic.script.gameObject.GetComponent<AudioSource>().Play();
	}

	public void closeQuizBlockGame()
	{
		MainMusic.script.gameObject.GetComponent<AudioSource>().clip = somAnterior;
		MainMusic.script.gameObject.GetComponent<AudioSource>().Play();
	}
}
