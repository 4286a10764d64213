using UnityEngine;

public class ProgressBarScript: MonoBehaviour {
	// the bar's width is the fill
	public void setProgressStatus(float percent) {
		transform.localScale = new Vector3(percent / 100, 1, 1);
	}
}
