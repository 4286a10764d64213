/*
 * Sets the object's x to plus or minus half the screen width-to-height ratio (1920x1080 gives
 * ±0.889), once at Start, or also every second when refresh is set.
 */
using UnityEngine;

public class GameUIAnchor: MonoBehaviour {
	public bool right = false;
	public bool left = false;
	public bool refresh = false;

	private float ratio = 1;

	private void Start() {
		if (refresh) {
			doRefresh();
			InvokeRepeating("doRefresh", 1, 1);
		} else {
			doRefresh();
		}
	}

	private void doRefresh() {
		ratio = (float)Screen.width / (float)Screen.height;
		if (right) transform.position = new Vector3(ratio / 2, transform.position.y, transform.position.z);
		// Runs after the right check, so if both flags are set the left position wins.
		if (left) transform.position = new Vector3(-ratio / 2, transform.position.y, transform.position.z);
	}
}
