using UnityEngine;
using UnityEngine.UI;

// A red screen flash, stronger for more damage, fading out in a second.
public class PlayerDamageFlashScript: MonoBehaviour {
	public Image flash;

	public void doDamageFlash(float damage) {
		flash.color = new Color(1, 0, 0, Mathf.Clamp(damage / 50, 0, 1));
	}

	private void Update() {
		flash.color = new Color(1, 0, 0, Mathf.Clamp(flash.color.a - Time.deltaTime, 0, 1));
	}
}
