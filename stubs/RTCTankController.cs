// A stand-in for the Realistic Tank Controller asset's controller: it holds the tank's inputs.
using UnityEngine;

public class RTCTankController: MonoBehaviour {
	public float gasInput, brakeInput, steerInput;
}
