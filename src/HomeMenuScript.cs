/*
 * Runs a vehicle selection menu. Arrow clicks start a three-step slide, driven from FixedUpdate:
 * the container moves out, the active vehicle is swapped on the opposite side, and the container
 * slides back to x 0. updateParams fills the stat bars, lock icon, price and button materials from
 * the current vehicle, and saves the vehicle as selected if it is bought. Level and Battle open
 * only for bought vehicles.
 */
using System;
using UnityEngine;

public class HomeMenuScript: MonoBehaviour {
	public TextMesh vehicleName;
	public Transform vehicleContainer;
	public float vehicleStepDistance = 1.5f;
	public float selectLerpSpeed = 0.01f;

	/// <summary>
	/// Indexed by GameManager.instance.currentVehicle, which is a Vehicles id, so the array order
	/// must match those ids.
	/// </summary>
	public GameObject[] vehicles;
	public HomeProgressBar progressBars;
	public GameObject lockIcon;
	public GameObject buyButton;
	public TextMesh priceText;

	public Material inactiveIconMaterial;
	public Material levelIconMaterial;
	public Material battleIconMaterial;
	public Renderer levelButtonRenderer;
	public Renderer battleButtonRenderer;

	/// <summary>
	/// Only x is changed later, so y and z keep the container's starting values.
	/// </summary>
	private Vector3 lerpDestination = Vector3.zero;
	/// <summary>
	/// Set to 1 by the right arrow and -1 by the left. It picks the side the container slides out
	/// to and whether the index goes up or down.
	/// </summary>
	private int lerpDirection = 1;
	private bool isLerp = false;
	/// <summary>
	/// 0 = idle or sliding out, 1 = sliding back in; arrow clicks are ignored while a slide runs.
	/// </summary>
	private int lerpStep = 0;
	private bool isLocked = false;

	[Serializable]
	public struct HomeProgressBar {
		public ProgressBarScript weaponProgress;
		public ProgressBarScript speedProgress;
		public ProgressBarScript engineProgress;
		public ProgressBarScript armoryProgress;
		public ProgressBarScript fireSpeedProgress;
		public ProgressBarScript fireDistanceProgress;
	}

	private void Start() {
		if (TimerUtil.paused) TimerUtil.release();
		GameManager.instance.currentVehicle = Vehicles.instance.getByName(Registry.getSelectedOrSavedVehicle()).id;
		vehicles[GameManager.instance.currentVehicle].SetActive(true);		
		lerpDestination = vehicleContainer.localPosition;
		updateParams();
	}
	
	private void Update() {
		// Each case clears clickedButton so the same click is not handled again next frame. The
		// arrow sound plays even when a click is ignored mid-slide.
		switch (InputManager.clickedButton) {
			case "HomeMenu_RightArrowButton": InputManager.clickedButton = null; if (lerpStep == 0 && !isLerp) {lerpDirection = 1; nextVehicle();} SoundEffects.instance.playSound(SoundEffects.instance.buttonClick3); break;
			case "HomeMenu_LeftArrowButton": InputManager.clickedButton = null; if (lerpStep == 0 && !isLerp) {lerpDirection = -1; nextVehicle();} SoundEffects.instance.playSound(SoundEffects.instance.buttonClick3); break;
			// A failed purchase plays the fail sound and then buttonClick2 as well.
			case "HomeMenu_BuyButton": InputManager.clickedButton = null; Vehicle vehicle = Vehicles.instance.getByIndex(GameManager.instance.currentVehicle); if (vehicle.buy()) updateParams(); else SoundEffects.instance.playSound(SoundEffects.instance.buttonClickFail); SoundEffects.instance.playSound(SoundEffects.instance.buttonClick2); break;
			case "HomeMenu_FreeButton": InputManager.clickedButton = null; MainMenuController.instance.openNextMenu("Free"); SoundEffects.instance.playSound(SoundEffects.instance.buttonClick); break;
			case "HomeMenu_LevelButton": InputManager.clickedButton = null; if (!isLocked) { MainMenuController.instance.openNextMenu("Level"); SoundEffects.instance.playSound(SoundEffects.instance.buttonClick); } else SoundEffects.instance.playSound(SoundEffects.instance.buttonClickFail); break;
			case "HomeMenu_BattleButton": InputManager.clickedButton = null; if (!isLocked) { MainMenuController.instance.openNextMenu("Battle"); SoundEffects.instance.playSound(SoundEffects.instance.buttonClick); } else SoundEffects.instance.playSound(SoundEffects.instance.buttonClickFail); break;
		}
	}

	private void FixedUpdate() {
		if (isLerp) {
			// Each physics step covers the fraction selectLerpSpeed of the remaining gap. With 1.5
			// and 0.01, the gap shrinks by 0.99 each step and drops below 0.01 after about 499
			// steps.
			vehicleContainer.localPosition = Vector3.Lerp(vehicleContainer.localPosition, lerpDestination, selectLerpSpeed);
			if (Vector3.Distance(vehicleContainer.localPosition, lerpDestination) < 0.01f) {
				isLerp = false;
				// Advancing before the call moves the slide from step 0 to 1, then from 1 to 2.
				lerpStep += 1;
				nextVehicle();
			}
		}
	}

	private void nextVehicle() {
		switch (lerpStep) {
			case 0: 
				// The right arrow with the default step distance targets x = 1.5.
				lerpDestination.x = vehicleStepDistance * lerpDirection;
				isLerp = true;
				break;
			case 1:
				vehicles[GameManager.instance.currentVehicle].SetActive(false);
				// Wraps around. With four vehicles, right from index 3 goes to 0 and left from 0
				// goes to 3.
				if (lerpDirection == 1) GameManager.instance.currentVehicle = GameManager.instance.currentVehicle < vehicles.Length - 1 ? GameManager.instance.currentVehicle + 1 : 0; else GameManager.instance.currentVehicle = GameManager.instance.currentVehicle > 0 ? GameManager.instance.currentVehicle - 1 : vehicles.Length - 1;
				// Mirrors the target, so a vehicle leaving at +1.5 is replaced by one entering
				// from -1.5.
				lerpDestination.x *= -1;
				vehicleContainer.localPosition = lerpDestination;
				vehicles[GameManager.instance.currentVehicle].SetActive(true);
				updateParams();
				lerpDestination.x = 0;
				isLerp = true;
				break;
			case 2:
				// Snaps off the leftover gap below 0.01. Resetting lerpStep to 0 lets arrow clicks
				// through again.
				vehicleContainer.localPosition = lerpDestination;
				lerpStep = 0;
				break;
		}
	}

	private void updateParams() {
		Vehicle vehicle = Vehicles.instance.getByIndex(GameManager.instance.currentVehicle);
		Levels.instance.setGroup(vehicle.name);
		// Stats are scaled by 100, so 0.75 shows as 75.
		progressBars.weaponProgress.setProgressStatus(vehicle.weaponStrength * 100f);
		progressBars.speedProgress.setProgressStatus(vehicle.speed * 100f);
		progressBars.engineProgress.setProgressStatus(vehicle.engine * 100f);
		progressBars.armoryProgress.setProgressStatus(vehicle.armory * 100f);
		progressBars.fireSpeedProgress.setProgressStatus(vehicle.fireSpeed * 100f);
		progressBars.fireDistanceProgress.setProgressStatus(vehicle.fireDistance * 100f);
		vehicleName.text = vehicle.name;
		isLocked = !vehicle.isBought();
		lockIcon.SetActive(isLocked);
		buyButton.SetActive(isLocked);
		// Only bought vehicles are saved as selected, so browsing past a locked one keeps the
		// saved choice.
		if (isLocked) priceText.text = "Price: " + vehicle.price + "$"; else Registry.setSelectedVehicle(vehicle.name);
		battleButtonRenderer.material = isLocked ? inactiveIconMaterial : battleIconMaterial;
		levelButtonRenderer.material = isLocked ? inactiveIconMaterial : levelIconMaterial;
	}
}
