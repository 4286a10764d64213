/*
 * Runs the example once and checks its printed lines against patterns, then builds smaller scenes
 * to test the rules behind them. A static initializer redirects Console and invokes the assembly's
 * entry point, so the example shares Engine, PlayerPrefs and Registry state with the tests. fight
 * reaches a battle at a given level, and drive reads the controller inputs after one touch.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

// A test for each job on what the start shows, and the rules it rests on.
public class Jobs {
	static readonly string shown = start();

	static string start() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The single null fills the entry point's args parameter.
		typeof(Scene).Assembly.EntryPoint.Invoke(null, new object[] { null });
		return output.ToString();
	}

	/// <summary>
	/// Goes home, runs a frame, sets the level, enters battle and runs one frame with a centred
	/// stick.
	/// </summary>
	static PlayerScript fight(int level) {
		home(0);
		Engine.RunFrame();
		GameManager.instance.currentLevel = level;
		PlayerScript player = battle();
		touch(0, 0);
		return player;
	}

	static (float, float, float) drive(float pitch, float roll) {
		touch(pitch, roll);
		RTCTankController controller = GameManager.instance.playerScript.tankController;
		return (controller.gasInput, controller.brakeInput, controller.steerInput);
	}

	[Fact]
	public void anchorSitsOnTheScreenEdgeAndFollowsIt() {
		// The anchor moves from 0.889 to 0.500 once the width is set to 1080 after the first
		// click.
		Assert.Matches("Opens: .* anchor x 0.889.*\\s+LeftArrow: .* anchor x 0.500", shown);
	}

	[Fact]
	public void homeOpensOnTheFirstVehicleOfANewSave() {
		Assert.Contains("Opens: Scout [30 70 30 30 70 30] owned, icons levelIconMaterial/battleIconMaterial", shown);
	}

	[Fact]
	public void carouselSwitchesAndWrapsAtBothEnds() {
		Assert.Matches("LeftArrow: Titan .* sounds buttonClick3\\s+.*\\s+RightArrow: Scout .*\\s+RightArrow: Panzer", shown);
	}

	[Fact]
	public void buyingPaysOnlyWhenTheCoinsCoverThePrice() {
		// Titan costs 2000 against 600 coins, so the buy fails and the coins stay; Panzer's 500
		// later leaves 100.
		Assert.Matches("Buy: Titan .* Price: 2000\\$, .* coins 600, .* sounds buttonClickFail", shown);
		Assert.Matches("Buy: Panzer .* owned, icons levelIconMaterial/battleIconMaterial, coins 100", shown);
	}

	[Fact]
	public void menusOpenOnlyForAnOwnedVehicleButFree() {
		// On locked Panzer, both Level and Battle fail and leave no menu open; after the buy,
		// Level opens.
		Assert.Matches("Level: Panzer .* Price: 500\\$.*, menu , .* sounds buttonClickFail\\s+Battle: .*, menu , .* sounds buttonClickFail", shown);
		Assert.Matches("menu Level.*\\s+.*menu Free", shown);
	}

	[Fact]
	public void loadingPageShowsTheCurrentLevel() {
		Assert.Matches("level -1: '' / ''\\s+.*level 0: 'PANZER STRIKE' / 'Destroy the enemy.'", shown);
	}

	[Fact]
	public void playerTankComesIntoPlay() {
		Assert.Matches("Battle starts: tag Player, aim True, HUD health 100% ammo 10 .* camera \\(0.00, 3.00, -6.00\\)", shown);
		Assert.Contains("removed True", shown);
		PlayerScript player = fight(1);
		Assert.Equal((0.5f, 40f, 100f), (player.gun.reloadTime, player.gun.bulletDamage, player.gun.bulletVelocity));
		Engine.RunFrame(52);
		Assert.Equal(0.4, player.smoke.emissionRate, 3);
	}

	[Fact]
	public void pointerFollowsTheNearestLivingEnemy() {
		Assert.Contains("goal (30.00, 0.00, 40.00)", shown);
		fight(0);
		// With the player and the battle's own enemy registered first, this tank is named BTank3,
		// and at (3, 0, 4) it is nearer than the enemy at (30, 0, 40).
		tank(add<EnemyTank>("Near")).transform.position = new Vector3(3, 0, 4);
		Engine.RunFrame(110);
		Assert.Equal(4, GameManager.instance.goalPosition.z);
		// Killing the near tank and moving the other one to team A leaves no enemy, so the goal
		// falls back to zero.
		find("BTank3").GetComponent<EnemyTank>().health = 0;
		find("BTank2").GetComponent<EnemyTank>().team = TanksManager.Team.A;
		Engine.RunFrame(110);
		Assert.Equal(Vector3.zero, GameManager.instance.goalPosition);
	}

	[Fact]
	public void hitHurtsTheTankUntilItExplodesOnce() {
		// Hit damage varies, so health and the hint are matched by ranges, not exact numbers.
		Assert.Matches("hit f:B t:P\\s+Hit by the enemy: .* health [5-7]\\d% ammo 9 speed 5, hint - [3-5]\\d%", shown);
		Assert.Contains("Exploded True, game over DESTROY, paused True", shown);
		PlayerScript player = fight(-1);
		// A hit at 60 lowers health; a hit on a tank already at 0 must not push it below 0.
		player.health = 60;
		hit(player);
		player.health = 0;
		hit(player);
		Assert.Equal(0, player.health);
	}

	[Fact]
	public void stickDrivesByThreeRules() {
		Assert.Contains("gas/brake/steer 1/0/0.15", shown);
		PlayerScript player = fight(0);
		Assert.Equal((-1f, 1f, 0.15f), drive(-1, 0.3f));
		Assert.Equal((1f, 0f, -1f), drive(0.2f, -0.6f));
		Assert.Equal((0f, 0.2f, -0.3f), drive(-0.2f, 0.3f));
		Assert.Equal((player.transform.position, find("Camera").transform.rotation), (Registry.playerCurrentPosition, Registry.cameraRotation));
	}

	[Fact]
	public void lookTurnsTheGunAndPitchesTheCameraUpTo16Degrees() {
		Assert.Contains("yaw 1.2, camera (0.00, 3.00, -6.00) pitch 356.2", shown);
		PlayerScript player = fight(0);
		Transform camera = find("Camera").transform;
		touch(0, 0, 0, 1, 100);
		// A hundred frames of look y 1 leave the pitch at 343.5, 16.5 degrees short of 360; two
		// frames of -1 then bring it back to 345.
		Assert.Equal(343.5, camera.rotation.eulerAngles.x, 3);
		touch(0, 0, 0, -1, 2);
		touch(0, 0);
		Assert.Equal(345, camera.rotation.eulerAngles.x, 3);
		// The gun aims 200 units along the camera's forward direction.
		Assert.Equal(camera.position + camera.forward * 200, player.gun.targetPosition);
	}

	[Fact]
	public void shotFiresOnceAfterTheCooldownWhileAmmoLasts() {
		Assert.Matches("Shoot twice at once: .* ammo 9 .* gun ammo 9", shown);
		PlayerScript player = fight(0);
		player.gun.shoot = true;
		player.doShoot();
		player.gun.shoot = false;
		player.gun.ammo = 0;
		player.doShoot();
		Assert.True(player.isCanShoot && !player.gun.shoot);
	}

	[Fact]
	public void savedVehicleOpensAndIgnoresClicksDuringASlide() {
		HomeMenuScript menu = home(0);
		PlayerPrefs.SetString("vehicle", "Titan");
		Engine.RunFrame();
		Assert.Equal(("Titan", true, null), (menu.vehicleName.text, menu.buyButton.activeSelf, Registry.selectedVehicle));
		// RightArrow wraps from Titan to Scout; the left click comes during the slide and must be
		// ignored, leaving Scout at x 0.
		click("RightArrow", 10);
		click("LeftArrow");
		Assert.Equal(("Scout", 0f), (menu.vehicleName.text, menu.vehicleContainer.localPosition.x));
	}
}
