// A stand-in for the bridge to the phone's native analytics, which isn't rebuilt here: it logs
// each event.
using UnityEngine;

public static class NativeController {
	public static void trackEvent(string name) => Debug.Log("trackEvent: " + name);
}
