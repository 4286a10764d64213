/*
 * On each enable, shows the current level's upper-cased name and its description, or blanks both
 * when there is none.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPageScript: MonoBehaviour {
	public Text title;
	public Text description;

	private void OnEnable() {
		Level level = GameManager.instance.getCurrentLevel();
		title.text = level == null ? string.Empty : level.name.ToUpper();
		description.text = level == null ? string.Empty : level.description;
	}
}
