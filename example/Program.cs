// The start: plays the host (scene, frames, touches, hits) and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using static Scene;

HomeMenuScript menu = home(600);
// Each button is clicked in turn and one line is printed per click; the tests match these lines in
// order.
foreach (string button in new[] { "Opens", "LeftArrow", "Buy", "RightArrow", "RightArrow", "Level", "Battle", "Buy", "Level", "Free" }) {
	string sounds = click(button);
	// Every object with a ProgressBarScript prints its x scale as a percentage, in scene order, so
	// a scale of 0.3 prints 30.
	string bars = string.Join(" ", Engine.scene.Where(g => g.GetComponent<ProgressBarScript>() != null).Select(g => $"{g.transform.localScale.x * 100:F0}"));
	Console.WriteLine($"{button}: {menu.vehicleName.text} [{bars}] {(menu.lockIcon.activeSelf ? menu.priceText.text : "owned")}, icons {menu.levelButtonRenderer.material.name}/{menu.battleButtonRenderer.material.name}, " +
		$"coins {Registry.coins}, menu {MainMenuController.instance.openMenu?.name}, anchor x {find("Anchor").transform.position.x:F3}, sounds {sounds}");
	// This is set only after the first line is printed, so that line shows the anchor at the
	// starting width and every later click runs at 1080.
	Screen.width = 1080;
}
for (int level = -1; level < 1; level++) {
	GameManager.instance.currentLevel = level;
	MainMenuController.instance.openNextMenu("Loading");
	Console.WriteLine($"Loading page, level {level}: '{text("title")}' / '{text("description")}'");
}

PlayerScript player = battle();
Transform camera = find("Camera").transform;
show("Battle starts", 0, 0);
show("Stick and look, 10 frames", 1, 0.3f, 0.5f, 0.5f, 10);
player.doShoot();
player.doShoot();
show("Shoot twice at once", 0, 0);
hit(player);
show("Hit by the enemy", 0, 0, frames: 2);
while (player.health > 0) hit(player);
show("Hit until destroyed", 0, 0);
player.removePalyer();
Console.WriteLine($"Exploded {player.explosion.activeSelf}, game over {GameManager.instance.deathReason}, paused {TimerUtil.paused}, removed {!Engine.scene.Contains(player.gameObject)}");

// Runs the given frames with this stick and look input, then prints the HUD, gun, camera and drive
// state. Adding 0 to brakeInput turns a negative zero into 0, so it prints as 0.
void show(string step, float pitch, float roll, float lookX = 0, float lookY = 0, int frames = 1) {
	touch(pitch, roll, lookX, lookY, frames);
	RTCTankController c = player.tankController;
	Console.WriteLine($"{step}: tag {player.gameObject.tag}, aim {find("aim").activeSelf}, HUD health {find("healthBarFill").transform.localScale.x * 100:F0}% ammo {text("ammoText")} speed {text("speedText")}, " +
		$"hint {(find("damageHint").activeSelf ? text("damageHint") : "")}, goal {GameManager.instance.goalPosition}, gun ammo {player.gun.ammo} yaw {player.gun.transform.rotation.eulerAngles.y:F1}, " +
		$"camera {camera.position} pitch {camera.rotation.eulerAngles.x:F1}, gas/brake/steer {c.gasInput}/{c.brakeInput + 0}/{c.steerInput}, smoke {player.smoke.emissionRate:F0}");
}
