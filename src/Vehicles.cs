/*
 * Holds the vehicle catalogue, and Awake numbers each vehicle's id by its array position. A
 * vehicle priced 0 always counts as owned. buy refuses when the coins fall short; otherwise it
 * pays and marks the vehicle bought, so 600 coins less a price of 500 leaves 100.
 */
using System;
using UnityEngine;

public class Vehicles: MonoBehaviour {
	public static Vehicles instance;
	public Vehicle[] list;

	private void Awake() {
		instance = this;
		for (int i = 0; i < list.Length; i++) list[i].id = i;
	}

	// The first vehicle when no name matches, as on a new save.
	public Vehicle getByName(string name) {
		return Array.Find(list, vehicle => vehicle.name == name) ?? list[0];
	}

	public Vehicle getByIndex(int index) {
		return list[index];
	}
}

[Serializable]
public class Vehicle {
	public int id;
	public string name;
	public int price;
	public float weaponStrength, speed, engine, armory, fireSpeed, fireDistance;

	public bool isBought() {
		return price == 0 || Registry.isBought(name);
	}

	public bool buy() {
		if (Registry.coins < price) return false;
		Registry.coins -= price;
		Registry.setBought(name);
		return true;
	}
}
