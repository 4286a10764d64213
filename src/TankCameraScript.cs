/*
 * Each LateUpdate moves the camera to the normal or zoomed point and gives it the player gun's
 * yaw. It keeps its own pitch, which only verticalRotate changes. Nothing moves until setup
 * supplies the points, and from then on GameManager.instance.playerScript must be set.
 */
using System;
using UnityEngine;

// Sits at the tank's current camera point and faces where the gun faces, at its own pitch.
public class TankCameraScript: MonoBehaviour {
	public static TankCameraScript instance;
	public bool isZoomed = false;
	private CameraPositions positions;

	[Serializable]
	public class CameraPositions {
		public Transform normal, zoomed;
	}

	private void Awake() {
		instance = this;
	}

	public void setup(CameraPositions cameraPositions) {
		positions = cameraPositions;
	}

	public Transform getTransform() {
		return transform;
	}

	public void verticalRotate(float angle) {
		// Adds to the pitch and wraps it into 0..360, so 0 turned by -3.8 gives 356.2; roll is
		// dropped.
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + angle, transform.rotation.eulerAngles.y, 0);
	}

	private void LateUpdate() {
		if (positions == null) return;
		transform.position = (isZoomed ? positions.zoomed : positions.normal).position;
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, GameManager.instance.playerScript.gun.transform.rotation.eulerAngles.y, 0);
	}
}
