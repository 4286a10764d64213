using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The enemy's script isn't among the game's files: the smallest tank of team B.
public class EnemyTank: AbstractTankScript {
	protected override void Awake() {
		team = TanksManager.Team.B;
		registerAndGetName();
		base.Awake();
	}
}

// The host's part, as Unity's scenes would do it: the objects with their inspector values.
public static class Scene {
	public static T add<T>(string name) where T: Component, new() => new GameObject(name).AddComponent<T>();
	public static GameObject find(string name) => Engine.scene.First(g => g.name == name);
	public static string text(string name) => find(name).GetComponent<Text>().text;

	// Sets each empty inspector field that holds an object to a new one named after the field.
	static T fill<T>(T inspected) {
		object target = inspected;
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type type = field.FieldType;
			if (field.GetValue(target) != null || !type.IsSubclassOf(typeof(Object))) continue;
			Object value = type == typeof(GameObject) ? new GameObject(field.Name) : type == typeof(Transform) ? new GameObject(field.Name).transform
				: type.IsSubclassOf(typeof(Component)) ? (Object)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(field.Name), null) : (Object)Activator.CreateInstance(type);
			value.name ??= field.Name;
			field.SetValue(target, value);
		}
		return (T)target;
	}

	static GameObject hidden(string name) {
		GameObject hiddenObject = new GameObject(name);
		hiddenObject.SetActive(false);
		return hiddenObject;
	}

	static Vehicle vehicle(string name, int price, float power) => new Vehicle { name = name, price = price, weaponStrength = power, speed = 1 - power, engine = power, armory = power, fireSpeed = 1 - power, fireDistance = power };

	// The home menu on a 16:9 screen, with a fresh engine and a save holding coins.
	public static HomeMenuScript home(int coins) {
		Engine.Reset();
		Registry.selectedVehicle = InputManager.clickedButton = null;
		Registry.coins = coins;
		Screen.width = 1920;
		Screen.height = 1080;
		add<GameManager>("GameManager");
		Vehicle[] vehicles = add<Vehicles>("Vehicles").list = new[] { vehicle("Scout", 0, 0.3f), vehicle("Panzer", 500, 0.6f), vehicle("Titan", 2000, 0.9f) };
		add<Levels>("Levels").groups = vehicles.Select(v => new Levels.Group { vehicleName = v.name, levels = new[] {
			new Level { name = v.name + " strike", description = "Destroy the enemy." },
			new Level { name = "Last stand", description = "Hold out.", gameType = Level.GameType.Survive } } }).ToArray();
		add<TanksManager>("TanksManager");
		fill(add<AudioSource>("SoundEffects").gameObject.AddComponent<SoundEffects>());
		LoadingPageScript page = fill(hidden("Loading").AddComponent<LoadingPageScript>());
		add<MainMenuController>("MainMenu").menus = new[] { hidden("Free"), hidden("Level"), hidden("Battle"), page.gameObject };
		GameUIAnchor anchor = add<GameUIAnchor>("Anchor");
		anchor.right = anchor.refresh = true;
		HomeMenuScript menu = fill(add<HomeMenuScript>("HomeMenu"));
		menu.vehicles = vehicles.Select(v => hidden(v.name)).ToArray();
		menu.progressBars = fill(menu.progressBars);
		return menu;
	}

	// The battle, beside the home menu's managers.
	public static PlayerScript battle() {
		add<TankCameraScript>("Camera");
		fill(add<PanelInfoScript>("Panel"));
		fill(add<GameMenuController>("GameMenu")).aim.gameObject.SetActive(false);
		PlayerScript player = tank(add<RTCTankController>("Player").gameObject.AddComponent<PlayerScript>());
		player.gameObject.AddComponent<Rigidbody>().mass = 1000;
		fill(player.gameObject.AddComponent<PlayerDamageFlashScript>());
		(player.cameraPositions = fill(new TankCameraScript.CameraPositions())).normal.position = new Vector3(0, 3, -6);
		tank(add<EnemyTank>("Enemy")).transform.position = new Vector3(30, 0, 40);
		return player;
	}

	public static T tank<T>(T tank) where T: AbstractTankScript {
		fill(tank).explosion.SetActive(false);
		tank.gun.bulletDamage = tank.bulletDamage;
		return tank;
	}

	// A click on a home menu button; gives the sounds played.
	public static string click(string button, int frames = 1100) {
		var played = find("SoundEffects").GetComponent<AudioSource>().played;
		played.Clear();
		InputManager.clickedButton = "HomeMenu_" + button + "Button";
		Engine.RunFrame(frames);
		return string.Join(" ", played.Select(clip => clip.name));
	}

	// The stick and the look swipe, held for the frames given.
	public static void touch(float pitch, float roll, float lookX = 0, float lookY = 0, int frames = 1) {
		InputManager.pitch = pitch;
		InputManager.roll = roll;
		InputManager.lookDirection = new Vector2 { x = lookX, y = lookY };
		Engine.RunFrame(frames);
	}

	// A bullet of the enemy's gun reaches the player.
	public static void hit(PlayerScript player) {
		find("BTank2").GetComponent<EnemyTank>().gun.shoot = true;
		Engine.RunFrame();
		player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Engine.scene.Last(g => g.tag == "Bullet") });
	}
}
