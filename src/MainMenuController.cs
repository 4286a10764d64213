/*
 * Keeps a single menu shown: openNextMenu hides the open one, then shows the menu with the given
 * name and records it as open.
 */
using System;
using UnityEngine;

public class MainMenuController: MonoBehaviour {
	public static MainMenuController instance;
	public GameObject[] menus;
	public GameObject openMenu;

	private void Awake() {
		instance = this;
	}

	public void openNextMenu(string name) {
		if (openMenu != null) openMenu.SetActive(false);
		(openMenu = Array.Find(menus, menu => menu.name == name)).SetActive(true);
	}
}
