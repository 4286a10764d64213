/*
 * Lists every registered tank. The nearest-enemy search skips the tank's own team and dead tanks,
 * and gives null when none is left. An enemy 5 away wins over one 50 away, and on a tie the
 * earlier one in the list stays.
 */
using System.Collections.Generic;
using UnityEngine;

public class TanksManager: MonoBehaviour {
	public static TanksManager instance;
	public enum Team { A, B }
	public List<AbstractTankScript> tanks = new List<AbstractTankScript>();

	private void Awake() {
		instance = this;
	}

	public Transform getPlayerNearestEnemyTransform(AbstractTankScript tank) {
		Transform nearest = null;
		foreach (AbstractTankScript other in tanks) {
			if (other.team != tank.team && other.health > 0 && (nearest == null || Vector3.Distance(other.transform.position, tank.transform.position) < Vector3.Distance(nearest.position, tank.transform.position))) nearest = other.transform;
		}
		return nearest;
	}
}
