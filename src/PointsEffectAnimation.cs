/*
 * Holds the Text and flag that PointsManagerPool writes into; its lifecycle methods are empty, and
 * each coroutine only waits 0.1 seconds and ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PointsEffectAnimation : MonoBehaviour {

	public Text texto;
	public bool sobeAutom;

	Vector2 posInicial;

	void Awake() {

	}

	void OnEnable() {
	}

	// Update is called once per frame
	void Update () {
	}

	IEnumerator brilho() {
		yield return new WaitForSeconds(0.1f);
	}

	IEnumerator sobe() {
		yield return new WaitForSeconds(0.1f);
	}

	IEnumerator voltaScale() {
		yield return new WaitForSeconds(0.1f);
	}

}
