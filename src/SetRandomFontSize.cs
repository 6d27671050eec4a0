/*
 * Gives a Text a random font size in minMax and may enable its oscillation and rotation
 * components. It then destroys the object when the player dies or the game is paused or unpaused.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SpaceGravity;

public class SetRandomFontSize : MonoBehaviour {
	public float probOfOcilation;
	public float probOfRotation;
	public OscillateScale oscScale;
	public MonoBehaviour rot;
	public Vector2 minMax;
	public Text text;
	
	private void Start() {
		if (text == null) {
			text = gameObject.GetOrAddComponent<Text>();
		}
		// The cast truncates, so Range(10, 20) returning 14.7 gives size 14.
		text.fontSize = (int)UnityEngine.Random.Range(minMax.x, minMax.y);

		// Random.value is in [0, 1], so a probability of 0.3 enables it about 30% of the time.
		if (UnityEngine.Random.value < probOfOcilation) {
			oscScale.enabled = true;
		}
		if (UnityEngine.Random.value < probOfRotation) {
			rot.enabled = true;
		}

		// OnDestroy unsubscribes both, so the manager keeps no handler of a destroyed text.
		GameManagerSpacy.gameManager.playerDeath += OnPlayerDeathPause;
		GameManagerSpacy.gameManager.pauseGame += OnPlayerPause;
	}

	private void OnDestroy() {
		GameManagerSpacy.gameManager.playerDeath -= OnPlayerDeathPause;
		GameManagerSpacy.gameManager.pauseGame -= OnPlayerPause;
	}

	/// <summary>
	/// The paused flag is ignored; both pausing and unpausing destroy the text.
	/// </summary>
	public void OnPlayerPause(bool paused) {
		// Unity's overloaded null check is false once this component has been destroyed.
		if (this != null && this.gameObject != null) {
			OnPlayerDeathPause();
		}
	}

	public void OnPlayerDeathPause() {
		if (this != null && this.gameObject != null) {
			Destroy(this.gameObject);
		}
	}
}
