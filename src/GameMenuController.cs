/*
 * Shows the aim sprite and a damage hint. showDamageHint sets a hide time one second of game time
 * ahead, and Update shows the hint only until that time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenuController: MonoBehaviour {
	public static GameMenuController instance;
	public Image aim;
	public Text damageHint;
	private float hideHintTime;

	private void Awake() {
		instance = this;
	}

	private void Update() {
		damageHint.gameObject.SetActive(Time.time < hideHintTime);
	}

	public void addAim(Sprite sprite) {
		aim.sprite = sprite;
		aim.gameObject.SetActive(true);
	}

	public void showDamageHint(string text, Color color) {
		damageHint.text = text;
		damageHint.color = color;
		hideHintTime = Time.time + 1;
	}
}
