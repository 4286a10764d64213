// A stand-in for the bridge to the phone's native analytics: it logs each event.
using System;

public static class NativeController {
	public static void trackEvent(string name) => Console.WriteLine("trackEvent: " + name);
}
