/*
 * Holds the state every tank shares: gun, team, health, effects and drive controller. Awake
 * records the starting health as maxHealth and passes team on to the gun, so both must be set
 * before it runs.
 */
using UnityEngine;

public abstract class AbstractTankScript: MonoBehaviour {
	public RTCTankGunController gun;
	public int ammoCount = 10;
	public float bulletDamage = 40, bulletSpeed = 100, tankSpeed = 1, health = 100, maxHealth;
	public TanksManager.Team team;
	public ParticleSystem smoke;
	public GameObject explosion;
	public RTCTankController tankController;
	public Rigidbody thisRigidbody;
	public Transform thisTransform;

	protected virtual void Awake() {
		maxHealth = health;
		gun.team = team;
	}

	public void setTags(string tag) {
		gameObject.tag = gun.gameObject.tag = tag;
	}

	public string registerAndGetName() {
		TanksManager.instance.tanks.Add(this);
		// The count covers every registered tank of both teams, so a B tank registered third is
		// named BTank3.
		return gameObject.name = team + "Tank" + TanksManager.instance.tanks.Count;
	}

	public void doExplosion() {
		explosion.SetActive(true);
	}

	public void setSmoke(float amount) {
		// Amounts above zero are scaled by 1000, so 0.5 gives 500; zero or less turns the smoke
		// off.
		smoke.emissionRate = amount > 0 ? amount * 1000 : 0;
	}

	public void baseUpdate() {
		// a destroyed tank no longer drives
		if (health <= 0) tankController.gasInput = tankController.brakeInput = tankController.steerInput = 0;
	}
}
