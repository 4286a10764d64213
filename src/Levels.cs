/*
 * Keeps each vehicle's list of levels. setGroup makes group the levels of the first group with
 * that vehicle name, or null when no group matches.
 */
using System;
using UnityEngine;

public class Levels: MonoBehaviour {
	public static Levels instance;
	public Group[] groups;
	// the current vehicle's levels
	public Level[] group;

	[Serializable]
	public class Group {
		public string vehicleName;
		public Level[] levels;
	}

	private void Awake() {
		instance = this;
	}

	public void setGroup(string vehicleName) {
		group = Array.Find(groups, g => g.vehicleName == vehicleName)?.levels;
	}
}

[Serializable]
public class Level {
	public enum GameType { Destroy, Survive, Biathlon }
	public string name;
	public string description;
	public GameType gameType;
}
