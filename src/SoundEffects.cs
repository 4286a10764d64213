/*
 * Holds the button clips; playSound plays one on this object's AudioSource, which must be present.
 */
using UnityEngine;

public class SoundEffects: MonoBehaviour {
	public static SoundEffects instance;
	public AudioClip buttonClick, buttonClick2, buttonClick3, buttonClickFail;

	private void Awake() {
		instance = this;
	}

	public void playSound(AudioClip clip) {
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
