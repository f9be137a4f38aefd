// The engine's part of "Age of Boxes": Unity's scenes are not here, so this loader builds the levels that the
// scripts load, with the objects, names and prefabs that they look up, as plain boxes (no art).
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Levels
{
	/// <summary>
	/// Layer numbers, used both as GameObject layers and as single bits in masks: 1 &lt;&lt;
	/// SpotLayer is 4096 and 1 &lt;&lt; TurretLayer is 8192, and green units aim at (1 &lt;&lt;
	/// RedLayer) | (1 &lt;&lt; RedBaseLayer), which is 512 + 2048 = 2560.
	/// </summary>
	public const int GreenLayer = 8, RedLayer = 9, GreenBaseLayer = 10, RedBaseLayer = 11, SpotLayer = 12, TurretLayer = 13;
	// The battle's controls are the older OnGUI scripts on the GameManager instead of the MenuHandler's buttons.
	public static bool Imgui;
	/// <summary>
	/// Battle sets this before it calls Unit, which hands it to every health bar's
	/// CameraFacingBillboard, so the camera must be built first.
	/// </summary>
	static Camera mainCamera;
	/// <summary>
	/// Static, so the one mixer outlives level loads: every Options that AddOptions makes shares
	/// it, and values set in the menu are still there in the battle.
	/// </summary>
	static AudioMixer masterMixer = new AudioMixer();

	/// <summary>
	/// Index 0 is the logo, 1 the menu and 2 the battle; any other index, 3 and up or negative,
	/// goes to End, which picks its text from the index.
	/// </summary>
	public static void Load(int level)
	{
		if (level == 0) Logo();
		else if (level == 1) Menu();
		else if (level == 2) Battle();
		else End(level);
	}

	static void Logo()
	{
		Make("Logo").AddComponent<LogoLoader>();
		Label("Title", "Age of Boxes");
		GameObject loading = Make("LoadingBar");
		loading.AddComponent<PlayerHealth>().healthBar = Make("Bar", 0, 0, loading.transform);
	}

	static void Menu()
	{
		GameObject menu = Make("MainMenu");
		// Game's play button calls LevelLoader on this component, and 2 is the battle's index in
		// Load.
		menu.AddComponent<LoadLevel>().SceneToLoad = 2;
		menu.AddComponent<UI_Manager>();
		AddOptions(menu);
		Label("Title", "Age of Boxes");
		// Game finds this Animator by name for its options and back buttons, and Screen reports it
		// while its IsDisplayed bool is true.
		Make("OptionsPanel").AddComponent<Animator>();
		GameObject panel = Make("MenuPanel");
		panel.AddComponent<RectTransform>();
		panel.AddComponent<PositionMenuPanelOnStart>();
	}

	static void End(int level)
	{
		Label("Result", level == 3 ? "The green base fell." : level == 4 ? "The red base fell." : "The next age is not in this game yet.");
		// Game's end-screen menu and exit buttons look this object up by the name EndMenu.
		Make("EndMenu").AddComponent<UI_Manager>();
	}

	static void Battle()
	{
		// The MainCamera tag is what Camera.main searches for; the y of 3 given here is replaced
		// on the next line by a position with z -10.
		GameObject cameraObject = Make("Main Camera", 0, 3, null, "MainCamera");
		cameraObject.transform.position = new Vector3(0, 3, -10);
		mainCamera = cameraObject.AddComponent<Camera>();
		// Half the 720-pixel screen height covers 8 world units, so 360 / 8 = 45 pixels per unit
		// when clicks are turned into points.
		mainCamera.orthographicSize = 8;

		// The towers wake before the scripts that hide them, since their geometry switches find the GameManager in Awake.
		GameObject[] towers = Enumerable.Range(0, 5).Select(i => Make("Tower" + i, -14, 1 + 2 * i)).ToArray();
		// Tower0 to Tower4 stand at x -14 and y 1 + 2i, that is 1, 3, 5, 7 and 9; each switch gets
		// the three-slot array from Ages.
		foreach (GameObject tower in towers) tower.AddComponent<TowerGeometrySwitch>().Towers = Ages(tower);
		// RedTower1 to RedTower4 stand at x 14 and y 2, 4, 6, 8; they go to the red AI below, not
		// to a shop.
		GameObject[] redTowers = Enumerable.Range(1, 4).Select(i => Make("RedTower" + i, 14, 2 * i)).ToArray();
		foreach (GameObject tower in redTowers) tower.AddComponent<CompTowerGeoSwitch>().myTowers = Ages(tower);

		// Centred at y -0.5 with height 1, so its top face is at y 0.
		Box(Make("Ground", 0, -0.5f, null, "ground"), 40, 1, 4);
		// The box spans x -17 to 17 and y -3 to 11 around its centre (0, 4).
		Box(Make("Boundary", 0, 4), 34, 14, 6).gameObject.AddComponent<DestroyByBoundry>();

		GameObject gameManager = Make("GameManager");
		var manager = gameManager.AddComponent<GameManagerScript>();
		// These labels start empty; Screen prints only Text that is not empty, so they show once
		// something writes to them.
		manager.Tgold = Label("GoldText", "");
		manager.Texp = Label("ExpText", "");
		var messages = gameManager.AddComponent<TextOutPutManager>();
		messages.textPanel = Make("MessagePanel");
		// The message text is a child of MessagePanel, so deactivating the panel takes the text
		// out of Host.Objects as well.
		messages.MessageOutput = Label("MessageText", "", messages.textPanel.transform);

		GameObject greenSpawn = Make("Spawnpoint_Green", -10, 0.5f);
		// The green spawn turns to face +x and the red one -x, the same facings that Unit gives
		// each side's units.
		greenSpawn.transform.rotation = Quaternion.Euler(0, 90, 0);
		Box(greenSpawn, 1, 1, 1).gameObject.AddComponent<Green_trigger_Check>();
		GameObject redSpawn = Make("Spawnpoint_Red", 10, 0.5f);
		redSpawn.transform.rotation = Quaternion.Euler(0, -90, 0);
		Box(redSpawn, 1, 1, 1).gameObject.AddComponent<RedSpawnCheck>();

		// Tag and layer feed the opponent masks built in Unit: green units aim at layer 11, red
		// units at layer 10.
		GameObject greenBase = Make("Base_Green", -12, 2, null, "green_base", GreenBaseLayer);
		Box(greenBase, 2, 4, 2);
		var greenBaseScript = greenBase.AddComponent<Green_Base_Script>();
		greenBaseScript.HpText = Label("GreenBaseHP", "");
		greenBaseScript.HpBar = Make("GreenHpBar", -12, 5);
		// Only the green base gets BaseGeometrySwitch; Game's ageup button finds Base_Green by
		// name and calls SetBaseGeometry on it.
		greenBase.AddComponent<BaseGeometrySwitch>().Bases = Ages(greenBase);
		GameObject redBase = Make("Base_Red", 12, 2, null, "red_base", RedBaseLayer);
		Box(redBase, 2, 4, 2);
		var redBaseScript = redBase.AddComponent<Red_Base_Script>();
		redBaseScript.HpText = Label("RedBaseHP", "");
		redBaseScript.HpBar = Make("RedHpBar", 12, 5);
		// The red base's geometry sits on a Geometry child of a separate StoneAgeComputerBase
		// object placed at the red base's spot (12, 2).
		GameObject computerBase = Make("Geometry", 0, 0, Make("StoneAgeComputerBase", 12, 2).transform);
		computerBase.AddComponent<CompBaseGeoSwitch>().Bases = Ages(computerBase);

		// Four spots at x -12 and y 4.5, 5.5, 6.5, 7.5, tagged TurretSpotOpen on SpotLayer, the
		// layer that the build masks of 4096 select.
		GameObject[] spots = Enumerable.Range(1, 4).Select(i => Make("TurretSpot" + i, -12, 3.5f + i, null, "TurretSpotOpen", SpotLayer)).ToArray();
		foreach (GameObject spot in spots)
		{
			Box(spot, 0.9f, 0.9f, 1);
			// The renderer is added switched off, so the spot keeps its collider but draws
			// nothing.
			spot.AddComponent<MeshRenderer>().enabled = false;
		}

		// Each age is listed as melee, ranged, tank, stone age first; the Take(3) and Skip(3)
		// below rely on this order.
		GameObject[] greenUnits = { Unit("StoneMelee", true, false), Unit("StoneRanged", true, true), Unit("StoneTank", true, false),
			Unit("EgyptMelee", true, false), Unit("EgyptRanged", true, true), Unit("EgyptTank", true, false) };
		GameObject[] redUnits = { Unit("RedStoneMelee", false, false), Unit("RedStoneRanged", false, true), Unit("RedStoneTank", false, false),
			Unit("RedEgyptMelee", false, false), Unit("RedEgyptRanged", false, true), Unit("RedEgyptTank", false, false) };
		// Indices 0 to 2 are the stone-age turrets and 3 to 5 the Egypt ones, matching
		// turretPrices 200 to 700 by index.
		GameObject[] turrets = new[] { "FlintStoneGun", "BambooGun", "BoneGun", "SandGun", "SphinxGun", "PyramidGun" }.Select(n => Turret(n, true)).ToArray();

		GameObject meteorHolder = Make("MeteorHolder");
		var shower = meteorHolder.AddComponent<MeteorShowerScript>();
		// Range(2, 9) yields x = 2 through 10, so nine spawn points at y 12 are made as children
		// of the holder.
		shower.MeteorSpawns = Enumerable.Range(2, 9).Select(x => Make("MeteorSpawn", x, 12, meteorHolder.transform).transform).ToArray();
		GameObject meteor = Make("Meteor");
		Box(meteor, 1, 1, 1);
		meteor.AddComponent<Rigidbody>();
		meteor.AddComponent<MeteorScript>().myOpponent = MeteorScript.opponent.RedUnits;
		// The meteor is built like a scene object, then made a prefab, so it never wakes and is
		// only a template for the shower.
		shower.Meteor = Host.MakePrefab(meteor);

		GameObject computer = Make("Red_AI");
		var ai = computer.AddComponent<Red_AI_Script>();
		ai.Spawnpoint_R = redSpawn.transform;
		ai.RedUnits = redUnits;
		ai.BuildSpots = new[] { Make("RedBuildSpot", 12, 4.5f).transform };
		ai.Towers = redTowers;
		// Three red turret prefabs, whose spawn points Turret turns round.
		ai.Turrets = new[] { "RedFlintStoneGun", "RedBambooGun", "RedBoneGun" }.Select(n => Turret(n, false)).ToArray();
		ai.thesound = computer.AddComponent<AudioSource>();
		// AudioSource.Play does nothing here, so the clip is only held.
		ai.ageupgrade = new AudioClip();

		// The panel texts below repeat these prices, so a change to one needs the same change to
		// the other; Egypt units get their own prices further down.
		int[] unitPrices = { 100, 150, 300 }, turretPrices = { 200, 300, 400, 500, 600, 700 }, towerPrices = { 0, 500, 1000, 2000, 4000 };
		// The IMGUI branch returns before MenuHandler exists, so Game.Buttons finds no menu in the
		// battle and only click and wait work there.
		if (Imgui)
		{
			var units = gameManager.AddComponent<GUI_Units>();
			units.Spawnpoint_Green = greenSpawn.transform;
			units.Unit = greenUnits.Take(3).ToArray();
			units.UnitPrice = unitPrices;
			var build = gameManager.AddComponent<GUI_TurretBuild>();
			build.TurretBuildMask = 1 << SpotLayer;
			// The first build slot is its own Green_GunA prefab rather than turrets[0]; the other
			// two share the menu's prefabs.
			build.Turrets = new[] { Turret("Green_GunA", true), turrets[1], turrets[2] };
			build.TurretPrice = turretPrices.Take(3).ToArray();
			build.TurretBuildSpots = spots;
			var sell = gameManager.AddComponent<GUI_TurretSell>();
			sell.TurretSellMask = 1 << TurretLayer;
			sell.TurretBuildMask = 1 << SpotLayer;
			var towerShop = gameManager.AddComponent<GUI_TowerBuy>();
			towerShop.Towers = towers;
			towerShop.TowerPrices = towerPrices;
			gameManager.AddComponent<GUI_Special>().MeteorHolder = meteorHolder;
			return;
		}
		// Game.Buttons and Game.Screen look this object up by the name MenuHandler.
		GameObject menu = Make("MenuHandler");
		var turretShop = menu.AddComponent<BuildingTurrets>();
		turretShop.TurretBuildMask = 1 << SpotLayer;
		turretShop.Turrets = turrets;
		turretShop.TurretPrice = turretPrices;
		turretShop.TurretBuildSpots = spots;
		var seller = menu.AddComponent<SellTurrets>();
		seller.TurretSellMask = 1 << TurretLayer;
		seller.TurretBuildMask = 1 << SpotLayer;
		var panels = menu.AddComponent<EnableDisablePanels>();
		// Each panel starts inactive (see Panel), and its text lists the choices that Game offers
		// as buttons.
		panels.StoneAgeUnitsPanel = Panel("StoneAgeUnitsPanel", "unit 1-3: melee 100 $, ranged 150 $, tank 300 $");
		panels.StoneAgeTurretsPanel = Panel("StoneAgeTurretsPanel", "turret 1-3: 200 $, 300 $, 400 $; sell");
		panels.EqyptsUnitsPanel = Panel("EqyptsUnitsPanel", "egypt-unit 1-3: melee 200 $, ranged 300 $, tank 600 $");
		panels.EqyptsTurretsPanel = Panel("EqyptsTurretsPanel", "egypt-turret 1-3: 500 $, 600 $, 700 $; sell");
		var stone = menu.AddComponent<CreateUnitsStoneAge>();
		stone.Spawnpoint_Green = greenSpawn.transform;
		stone.Unit = greenUnits.Take(3).ToArray();
		stone.UnitPrice = unitPrices;
		var egypt = menu.AddComponent<CreateUnitsEgyptsAge>();
		egypt.Spawnpoint_Green = greenSpawn.transform;
		// Skip(3) leaves the three Egypt units, priced 200, 300 and 600.
		egypt.Unit = greenUnits.Skip(3).ToArray();
		egypt.UnitPrice = new[] { 200, 300, 600 };
		var ageUp = menu.AddComponent<GUI_AgeUpgrade>();
		ageUp.thesound = menu.AddComponent<AudioSource>();
		ageUp.ageupgrade = new AudioClip();
		var towerBuilder = menu.AddComponent<BuildingTowers>();
		towerBuilder.Towers = towers;
		towerBuilder.TowerPrices = towerPrices;
		towerBuilder.priceText = Label("TowerPriceText", "");
		var spell = menu.AddComponent<SpecialMeteorShower>();
		spell.showTime = Label("SpellTimeText", "");
		spell.MeteorHolder = meteorHolder;
		menu.AddComponent<CameraMovement>();
		AddOptions(menu);
		menu.AddComponent<UI_Manager>();
	}

	static void AddOptions(GameObject holder)
	{
		var options = holder.AddComponent<Options>();
		options.masterMixer = masterMixer;
		options.speedToggle = Make("SpeedToggle").AddComponent<Toggle>();
	}

	// A unit walks along its forward: green ones toward red (+x), red ones toward green.
	static GameObject Unit(string name, bool green, bool ranged)
	{
		// The tag and layer decide which masks see the unit: red masks include layer 8, green ones
		// layer 9.
		GameObject unit = Make(name, 0, 0.5f, null, green ? "green" : "red", green ? GreenLayer : RedLayer);
		unit.transform.rotation = Quaternion.Euler(0, green ? 90 : -90, 0);
		Box(unit, 0.8f, 0.8f, 0.8f);
		// Placed 0.6 along the unit's local -z, opposite the muzzle.
		GameObject feeler = Make("Feeler", 0, 0, unit.transform, green ? "green_feeler" : "red_feeler");
		feeler.transform.localPosition = new Vector3(0, 0, -0.6f);
		Box(feeler, 0.6f, 0.6f, 0.6f);
		// Floats 0.7 above the unit's centre and needs mainCamera already set by Battle.
		GameObject healthBar = Make("HealthBar", 0, 0.7f, unit.transform);
		healthBar.AddComponent<CameraFacingBillboard>().mainCamera = mainCamera;
		unit.AddComponent<AudioSource>();
		unit.AddComponent<Animator>();
		// Made at the root, not under the unit, so it becomes a prefab of its own; the name prefix
		// keeps each unit's bullet apart.
		GameObject bullet = Make(name + "Bullet", 0, 0, null, "Bullet");
		Box(bullet, 0.3f, 0.3f, 0.3f);
		GameObject muzzle = Make("BulletSpawnPoint", 0, 0, unit.transform);
		// 0.6 along the unit's forward, just past the 0.8 box's half-width of 0.4.
		muzzle.transform.localPosition = new Vector3(0, 0, 0.6f);
		if (green)
		{
			var soldier = unit.AddComponent<Green_UnitA_Script>();
			soldier.HealthBar = healthBar;
			// With RedLayer 9 and RedBaseLayer 11 this is 512 + 2048 = 2560.
			soldier.Opponents = (1 << RedLayer) | (1 << RedBaseLayer);
			soldier.UnitType = ranged ? Green_UnitA_Script.UnitTypes.Ranged : Green_UnitA_Script.UnitTypes.Mellee;
			// Green_Bullet_ScriptA flies along its right.
			muzzle.transform.localRotation = Quaternion.Euler(0, -90, 0);
			bullet.AddComponent<Green_Bullet_ScriptA>();
			soldier.Bullet = Host.MakePrefab(bullet);
			soldier.BulletSpawnPoint = muzzle.transform;
		}
		else
		{
			var soldier = unit.AddComponent<Red_UnitA_Script>();
			soldier.HealthBar = healthBar;
			// With GreenLayer 8 and GreenBaseLayer 10 this is 256 + 1024 = 1280.
			soldier.Opponents = (1 << GreenLayer) | (1 << GreenBaseLayer);
			soldier.UnitType = ranged ? Red_UnitA_Script.UnitTypes.Ranged : Red_UnitA_Script.UnitTypes.Mellee;
			// Red_Bullet_ScriptA flies along its forward.
			bullet.AddComponent<Red_Bullet_ScriptA>();
			soldier.Bullet = Host.MakePrefab(bullet);
			soldier.BulletSpawnPoint = muzzle.transform;
		}
		// Takes the unit with its feeler, health bar and muzzle out of the scene; the bullet is
		// not in this tree and was made a prefab before.
		return Host.MakePrefab(unit);
	}

	// A turret's bullet flies along its right; the gun turns about z toward targets on the green turret's right,
	// so the red turret's spawn point is turned round to shoot to its left.
	static GameObject Turret(string name, bool green)
	{
		GameObject turret = Make(name, 0, 0, null, "Untagged", TurretLayer);
		Box(turret, 0.9f, 0.9f, 1.2f);
		// A second collider serves as the range: for green, centre (4, -3.5) and size 8 by 9 cover
		// x 0 to 8 and y -8 to 1 around the turret; red mirrors it to x -8 to 0.
		Collider range = turret.AddComponent<Collider>();
		range.center = new Vector3(green ? 4 : -4, -3.5f, 0);
		range.size = new Vector3(8, 9, 1);
		turret.AddComponent<AudioSource>();
		GameObject gunBase = Make("GunBase", 0, 0, turret.transform);
		// Under GunBase, 0.6 toward the side the turret shoots at.
		GameObject muzzle = Make("BulletSpawnPoint", green ? 0.6f : -0.6f, 0, gunBase.transform);
		GameObject bullet = Make(name + "Bullet", 0, 0, null, "Bullet");
		Box(bullet, 0.3f, 0.3f, 0.3f);
		if (green)
		{
			bullet.AddComponent<GreenTurret_BulletA_Script>();
			var gun = turret.AddComponent<Green_GunA_Script>();
			gun.GunBase = gunBase.transform;
			gun.BulletSpawnPoint = muzzle.transform;
			gun.Bullet = Host.MakePrefab(bullet);
		}
		else
		{
			muzzle.transform.localRotation = Quaternion.Euler(0, 180, 0);
			bullet.AddComponent<RedTurret_BulletA_Script>();
			var gun = turret.AddComponent<Red_GunA_Script>();
			gun.GunBase = gunBase.transform;
			gun.BulletSpawnPoint = muzzle.transform;
			gun.Bullet = Host.MakePrefab(bullet);
		}
		return Host.MakePrefab(turret);
	}

	// Index 0 is left empty: the geometry switches start at age 1.
	static GameObject[] Ages(GameObject holder)
	{
		return new[] { null, Make("StoneAge", 0, 0, holder.transform), Make("EgyptsAge", 0, 0, holder.transform) };
	}

	static GameObject Panel(string name, string buttons)
	{
		GameObject panel = Label(name, buttons).gameObject;
		// Inactive objects are left out of Host.Objects, so Screen shows a panel's text only after
		// it has been opened.
		panel.SetActive(false);
		return panel;
	}

	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		var made = new GameObject(name) { tag = tag, layer = layer };
		// The parent is set before localPosition, so x and y are relative to it; z is always 0.
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	static Collider Box(GameObject holder, float width, float height, float depth)
	{
		// Only the size is set, so the box stays centred on its holder.
		Collider box = holder.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		return box;
	}

	static Text Label(string name, string text, Transform parent = null)
	{
		Text label = Make(name, 0, 0, parent).AddComponent<Text>();
		// Screen skips labels whose text is empty.
		label.text = text;
		return label;
	}
}
