/*
 * Holds game-wide state. The selected vehicle is kept in memory and also under "vehicle" in
 * PlayerPrefs; reading it prefers the in-memory name, then the saved one, and otherwise gives
 * null. Coins and bought flags live only in PlayerPrefs, and a flag is 1 under "bought " plus the
 * name.
 */
using UnityEngine;

public static class Registry {
	public static string selectedVehicle;
	public static Vector3 playerCurrentPosition;
	public static Quaternion cameraRotation;

	public static string getSelectedOrSavedVehicle() {
		return selectedVehicle ?? PlayerPrefs.GetString("vehicle", null);
	}

	public static void setSelectedVehicle(string name) {
		PlayerPrefs.SetString("vehicle", selectedVehicle = name);
	}

	public static int coins {
		get { return PlayerPrefs.GetInt("coins"); }
		set { PlayerPrefs.SetInt("coins", value); }
	}

	public static bool isBought(string vehicleName) {
		return PlayerPrefs.GetInt("bought " + vehicleName) == 1;
	}

	public static void setBought(string vehicleName) {
		PlayerPrefs.SetInt("bought " + vehicleName, 1);
	}
}
