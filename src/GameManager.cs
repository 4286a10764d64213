using UnityEngine;

public class GameManager: MonoBehaviour {
	public static GameManager instance;
	// the camera's field of view when zoomed (60 otherwise)
	public static float zoom = 30;
	public enum DeathReason { DESTROY }

	public int currentVehicle;
	// the level menu's choice in the current vehicle's levels, -1 for none
	public int currentLevel = -1;
	public PlayerScript playerScript;
	public Vector3 goalPosition;
	public DeathReason? deathReason;

	private void Awake() {
		instance = this;
	}

	public Level getCurrentLevel() {
		Level[] group = Levels.instance.group;
		return group != null && currentLevel >= 0 && currentLevel < group.Length ? group[currentLevel] : null;
	}

	public void doDeathAction(DeathReason reason) {
		deathReason = reason;
		TimerUtil.pause();
	}
}
