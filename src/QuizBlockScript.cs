/*
 * Runs a stamp-stopping minigame for one quiz block: stamps animate until the player presses stop,
 * and the round is won when nine stamps have n equal to 0. A difficulty slider trades stamp speed
 * against the chip prize. A win pays out once, records the block in PlayerPrefs, restores the
 * music and hides the block, and a block already recorded hides itself on load.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizBlockScript : MonoBehaviour {
	public string quizBlockName;
	public GameObject canvasMiniGame;
	public GameObject[] stamps;
	public GameObject errouFundo, acertouFundo;
	public Slider dificultySlider;
	public int prizeChips;
	[HideInInspector] public int prizeChipsInicial;
	[HideInInspector] public float atualDificulty;
	
	public GameObject startAnim, deletedAnimPref;
	public Text chipsText;

	public GameObject stopButton;
	bool pegouPremio;
	public bool apertou;
	// Use this for initialization
	void Awake () {
		atualDificulty = 1f;
		dificultySlider.value = 1f;
		// The value set on this object is scaled by ten once here (5 becomes 50) and kept as the
		// base for difficulty changes.
		prizeChips *= 10;
		prizeChipsInicial = prizeChips;
		
		// Keyed by quizBlockName; a stored 1 means this block was already won, so it stays hidden.
		if (PlayerPrefs.GetInt(quizBlockName) == 1)
		{
			gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {

		// The slider is polled every frame. Since atualDificulty starts at 1, nothing is
		// recalculated until the slider moves away from 1.
		if (atualDificulty != dificultySlider.value)
		{
			atualDificulty = dificultySlider.value;
			setDificulty();
		}
		chipsText.text = prizeChips.ToString();
	}

	private void OnEnable() {
		stopButton.SetActive(false);
		activateStamps();
		dificultySlider.value = 1f;
		startAnim.SetActive(true);
	}


	public void openQuiz()
	{
		canvasMiniGame.SetActive(true);
		apertou = false;
		activateStamps();
		stopButton.SetActive(false);
		// The stop button appears only 3.8 s after the quiz opens.
		Invoke("activateButtonStop", 3.8f);
	}

	public void activateButtonStop()
	{
		stopButton.SetActive(true);
	}

	public void stopStamps()
	{
		// apertou limits each round to one stop; openQuiz resets it.
		if (apertou)
		{
			return;
		}
		foreach (var stamp in stamps)
		{
			stamp.GetComponent<SpriteAnimScript>().enabled = false;
		}
		if (checkStampsPoints())
		{
			Debug.Log("acertou");
		}
		else{
			Debug.Log("errou");
		}
		apertou = true;
	}

	public void activateStamps()
	{
		acertouFundo.SetActive(false);
		errouFundo.SetActive(false);
		foreach (var stamp in stamps)
		{
			stamp.GetComponent<SpriteAnimScript>().enabled = true;
		}
	}

	public bool checkStampsPoints()
	{
		int certos = 0;
		foreach (var stamp in stamps)
		{
			if (stamp.GetComponent<SpriteAnimScript>().n == 0)
			{
				certos++;
			}
		}
		// Exactly nine matching stamps win; any other count shows the failure backdrop.
		if (certos == 9)
		{
			acertouFundo.SetActive(true);
			GameObject anim = Instantiate(QuizBlockControler.script.quizDeletedAnim, Vector3.zero, Quaternion.identity);
			anim.SetActive(true);
			Invoke("desligaBlock", 3f);
			return true;
		}
		errouFundo.SetActive(true);
		return false;
	}

	public void setDificulty()
	{
		// The prize falls as difficulty rises, while stamp speed grows with it. For example, a
		// base of 50 at difficulty 2 pays 25 and doubles each stamp's initial speed.
		prizeChips = Mathf.RoundToInt(prizeChipsInicial / atualDificulty);
		foreach (var stamp in stamps)
		{
			stamp.GetComponent<SpriteAnimScript>().velocidade = stamp.GetComponent<SpriteAnimScript>().velocidadeInicial * atualDificulty;
		}
	}

	public void desligaBlock()
	{
		// Prevents a second payout if this runs again before the block is deactivated.
		if (pegouPremio)
		{
			return;
		}
		pegouPremio = true;
		PlayerPrefs.SetInt(quizBlockName, 1);
		PlayerPrefs.SetInt("quizBlocksDeletados" , (PlayerPrefs.GetInt("quizBlocksDeletados") + 1));
		PlayerPrefs.SetInt ("chips", (PlayerPrefs.GetInt("chips") + prizeChips));
		MainPetControler.script.createChipGainedLabel(prizeChips);
		MainPetControler.script.petAtivo.GetComponent<BattleScript>().detectorInimigo.gameObject.GetComponent<DetectorDeInimigo>().iniciaQuizBlockButton.SetActive(false);
		MainPetControler.script.petAtivo.GetComponent<BattleScript>().detectorInimigo.gameObject.GetComponent<DetectorDeInimigo>().alvoSprite.SetActive(false);
		GameObject anim = Instantiate(deletedAnimPref, gameObject.transform.position, Quaternion.identity);
		QuizBlockControler.script.closeQuizBlockGame();
		anim.SetActive(true);
		gameObject.SetActive(false);
	}

	public void closeQuizBlock()
	{
		QuizBlockControler.script.closeQuizBlockGame();
	}
}
