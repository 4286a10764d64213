/*
 * Pausing stops game time by setting timeScale to 0; release sets it back to 1.
 */
using UnityEngine;

public static class TimerUtil {
	public static bool paused;

	public static void pause() {
		paused = true;
		Time.timeScale = 0;
	}

	public static void release() {
		paused = false;
		Time.timeScale = 1;
	}
}
