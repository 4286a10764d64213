/*
 * Copies the static HUD values each frame. The health fill's width is health over max clamped to
 * 0..1, so 50/100 gives 0.5, and speed is shown truncated.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelInfoScript: MonoBehaviour {
	public static float healthBar, maxHealth, speed;
	public static string ammoBar;
	public Transform healthBarFill;
	public Text ammoText, speedText;

	private void Update() {
		healthBarFill.localScale = new Vector3(Mathf.Clamp(healthBar / maxHealth, 0, 1), 1, 1);
		ammoText.text = ammoBar;
		speedText.text = ((int)speed).ToString();
	}
}
