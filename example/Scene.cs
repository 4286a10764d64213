using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The enemy's own script isn't among the game's files: the smallest tank that joins team B.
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

	static GameObject hidden(string name) {
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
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
		SoundEffects sounds = add<AudioSource>("SoundEffects").gameObject.AddComponent<SoundEffects>();
		foreach (FieldInfo field in typeof(SoundEffects).GetFields().Where(f => f.FieldType == typeof(AudioClip))) field.SetValue(sounds, new AudioClip { name = field.Name });
		LoadingPageScript page = hidden("Loading").AddComponent<LoadingPageScript>();
		page.title = add<Text>("Title");
		page.description = add<Text>("Description");
		add<MainMenuController>("MainMenu").menus = new[] { hidden("Free"), hidden("Level"), hidden("Battle"), page.gameObject };
		GameUIAnchor anchor = add<GameUIAnchor>("Anchor");
		anchor.right = anchor.refresh = true;

		HomeMenuScript menu = add<HomeMenuScript>("HomeMenu");
		menu.vehicleName = add<TextMesh>("VehicleName");
		menu.vehicleContainer = new GameObject("VehicleContainer").transform;
		menu.vehicles = vehicles.Select(v => hidden(v.name)).ToArray();
		object bars = menu.progressBars;
		foreach (FieldInfo field in bars.GetType().GetFields()) field.SetValue(bars, add<ProgressBarScript>(field.Name));
		menu.progressBars = (HomeMenuScript.HomeProgressBar)bars;
		menu.lockIcon = new GameObject("LockIcon");
		menu.buyButton = new GameObject("BuyButton");
		menu.priceText = add<TextMesh>("Price");
		menu.inactiveIconMaterial = new Material { name = "inactive" };
		menu.levelIconMaterial = new Material { name = "level" };
		menu.battleIconMaterial = new Material { name = "battle" };
		menu.levelButtonRenderer = add<Renderer>("LevelButton");
		menu.battleButtonRenderer = add<Renderer>("BattleButton");
		return menu;
	}

	// The battle, beside the home menu's managers: the player's tank, an enemy, camera, HUD, menu.
	public static PlayerScript battle() {
		add<TankCameraScript>("Camera");
		PanelInfoScript panel = add<PanelInfoScript>("Panel");
		panel.healthBarFill = new GameObject("Health").transform;
		panel.ammoText = add<Text>("Ammo");
		panel.speedText = add<Text>("Km/h");
		GameMenuController gameMenu = add<GameMenuController>("GameMenu");
		gameMenu.aim = add<Image>("Aim");
		gameMenu.aim.gameObject.SetActive(false);
		gameMenu.damageHint = add<Text>("Hint");

		PlayerScript player = tank<PlayerScript>("Player", Vector3.zero);
		player.gameObject.AddComponent<RTCTankController>();
		player.gameObject.AddComponent<Rigidbody>().mass = 1000;
		player.gameObject.AddComponent<PlayerDamageFlashScript>().flash = add<Image>("Flash");
		player.cameraPositions = new TankCameraScript.CameraPositions { normal = new GameObject("CameraPoint").transform, zoomed = new GameObject("ZoomPoint").transform };
		player.cameraPositions.normal.position = new Vector3(0, 3, -6);
		player.aimSprite = new Sprite();
		tank<EnemyTank>("Enemy", new Vector3(30, 0, 40));
		return player;
	}

	public static T tank<T>(string name, Vector3 position) where T: AbstractTankScript, new() {
		T tank = add<T>(name);
		tank.gun = add<RTCTankGunController>(name + "Gun");
		tank.gun.bulletDamage = tank.bulletDamage;
		tank.transform.position = tank.gun.transform.position = position;
		tank.smoke = add<ParticleSystem>(name + "Smoke");
		tank.explosion = hidden(name + "Explosion");
		return tank;
	}

	// A bullet of the enemy's gun reaches the player.
	public static void hit(PlayerScript player) {
		find("BTank2").GetComponent<EnemyTank>().gun.shoot = true;
		Engine.RunFrame();
		player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Engine.scene.Last(g => g.tag == "Bullet") });
	}
}
