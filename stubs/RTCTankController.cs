// A stand-in for the Realistic Tank Controller asset's controller (third-party, not available
// here): it holds the inputs that the tank drives by.
using UnityEngine;

public class RTCTankController: MonoBehaviour {
	public float gasInput;
	public float brakeInput;
	public float steerInput;
}
