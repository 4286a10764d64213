// The start: does the host's part (scene, frames, touches, hits) and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using static Scene;

HomeMenuScript menu = home(600);
Engine.RunFrame();
showHome("Opens");
Screen.width = 1080;
Engine.RunFrame(60);
Console.WriteLine($"Right anchor x, a second after 16:9 turns 1:1: {find("Anchor").transform.position.x:F3}");
foreach (string button in new[] { "LeftArrow", "Buy", "RightArrow", "RightArrow", "Level", "Buy", "Level", "Free" }) {
	InputManager.clickedButton = "HomeMenu_" + button + "Button";
	Engine.RunFrame(1100);
	showHome(button);
}
GameManager.instance.currentLevel = 0;
MainMenuController.instance.openNextMenu("Loading");
Console.WriteLine($"Loading page: {text("Title")} / {text("Description")}");

PlayerScript player = battle();
Engine.RunFrame();
Console.WriteLine($"{player.gameObject.name}, tag {player.gameObject.tag}, aim shown {find("Aim").activeSelf}, camera at {TankCameraScript.instance.transform.position}");
showTank("Battle starts");
InputManager.pitch = 1;
InputManager.roll = 0.3f;
InputManager.lookDirection = new Vector2 { x = 0.5f, y = 0.5f };
Engine.RunFrame(10);
showTank("Stick forward and right, look right and up, 10 frames");
InputManager.pitch = InputManager.roll = 0;
InputManager.lookDirection = new Vector2();
player.doShoot();
player.doShoot();
Engine.RunFrame();
showTank("Shoot twice at once");
hit(player);
Engine.RunFrame(2);
showTank("Hit by the enemy");
while (player.health > 0) hit(player);
Engine.RunFrame();
showTank("Hit until destroyed");
Console.WriteLine($"Exploded {find("PlayerExplosion").activeSelf}, game over {GameManager.instance.deathReason}, paused {TimerUtil.paused}");

void showHome(string step) {
	AudioSource sounds = find("SoundEffects").GetComponent<AudioSource>();
	Console.WriteLine($"{step}: {menu.vehicleName.text} [{string.Join(" ", Engine.scene.Where(g => g.GetComponent<ProgressBarScript>() != null).Select(g => g.transform.localScale.x * 100).Select(p => p.ToString("F0")))}] " +
		$"{(menu.lockIcon.activeSelf ? "locked, " + menu.priceText.text : "owned")}, icons {menu.levelButtonRenderer.material.name}/{menu.battleButtonRenderer.material.name}, " +
		$"coins {Registry.coins}, menu {MainMenuController.instance.openMenu?.name}, anchor x {find("Anchor").transform.position.x:F3}, sounds {string.Join(" ", sounds.played.Select(c => c.name))}");
	sounds.played.Clear();
}

void showTank(string step) {
	RTCTankController c = player.tankController;
	Console.WriteLine($"{step}: HUD health {find("Health").transform.localScale.x * 100:F0}% ammo {text("Ammo")} speed {text("Km/h")}, hint {(find("Hint").activeSelf ? text("Hint") : "")}, goal {GameManager.instance.goalPosition}, " +
		$"gun ammo {player.gun.ammo} yaw {player.gun.transform.rotation.eulerAngles.y:F1}, camera pitch {TankCameraScript.instance.transform.rotation.eulerAngles.x:F1}, gas/brake/steer {c.gasInput}/{c.brakeInput}/{c.steerInput}, smoke {player.smoke.emissionRate:F0}");
}
