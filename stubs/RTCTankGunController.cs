// A stand-in for the Realistic Tank Controller asset's gun: it turns, and fires when shoot is set.
using UnityEngine;

/// <summary>
/// Each frame with shoot set, it clears the flag, spends one ammo and spawns a tagged bullet.
/// </summary>
public class RTCTankGunController: MonoBehaviour {
	public float reloadTime, bulletDamage, bulletVelocity, rotationOfTheGun, rotationSpeed;
	public int ammo;
	public bool shoot;
	public Vector3 targetPosition;
	public TanksManager.Team team;

	public void RotateGun() {
		Vector3 angles = transform.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(angles.x, angles.y + rotationOfTheGun * rotationSpeed * Time.deltaTime, angles.z);
	}

	private void Update() {
		if (!shoot) return;
		shoot = false;
		ammo--;
		RTCTankBullet bullet = new GameObject("Bullet") { tag = "Bullet" }.AddComponent<RTCTankBullet>();
		bullet.transform.rotation = transform.rotation;
		bullet.damage = bulletDamage;
		bullet.ownerTeam = team;
		bullet.gameObject.AddComponent<Rigidbody>().velocity = transform.forward * bulletVelocity;
	}
}
