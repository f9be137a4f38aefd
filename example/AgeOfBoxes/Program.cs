// The start of "Age of Boxes" here: Unity's player is not here, so this program does the engine's part. It builds
// the levels (Levels.Load), plays frames and takes typed commands, one a line; each button calls the scripts'
// public handlers, as its onClick would in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public static void Main(string[] args)
	{
		// Starts at the logo, level 0; "--imgui" anywhere among the arguments switches the battle
		// to the OnGUI controls.
		Start(0, args.Contains("--imgui"));
		Console.WriteLine(Screen());
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") Console.WriteLine(Do(line));
	}

	public static void Start(int level, bool imgui = false)
	{
		// Set before the first load and kept for every later one, since Battle reads it each time
		// the battle is built.
		Levels.Imgui = imgui;
		// Host also runs this loader for loads that Application.LoadLevel requests at a frame's
		// end, so every level prints its buttons.
		Host.LevelLoader = n =>
		{
			Levels.Load(n);
			Console.WriteLine("level " + n + " loaded; buttons: " + string.Join(", ", Buttons().Keys));
		};
		Host.LoadLevel(level);
	}

	// Runs one command and returns what the screen shows after it.
	public static string Do(string line)
	{
		// Splits at the first space: "click Main Camera" gives "click" and "Main Camera", so
		// object names may hold spaces.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string rest = words.Length > 1 ? words[1].Trim() : "";
		if (words[0] == "help")
			return "buttons: " + string.Join(", ", Buttons().Select(b => b.Key + (b.Value.count > 0 ? " 1-" + b.Value.count : b.Value.count < 0 ? " <level>" : "")))
				+ "\ncommands: click <label or object name>, wait <seconds>, help, quit";
		if (words[0] == "wait")
		{
			// Host.Run plays Round(seconds / 0.02) frames, so "wait 1.5" plays 75.
			if (!float.TryParse(rest, out float seconds)) return "wait needs a number of seconds";
			Host.Run(seconds);
		}
		else if (words[0] == "click")
		{
			if (!Click(rest)) return "there is no '" + rest + "' to click";
			// Host.Click already played the clicked frame; this adds one more so that its effects
			// show.
			Host.Frame(Host.FrameTime);
		}
		else
		{
			if (!Buttons().TryGetValue(words[0], out var button)) return "unknown command '" + words[0] + "' (help lists them)";
			bool numbered = float.TryParse(rest, out float number);
			// "unit 2" passes, while "unit 4", "unit 2.5" (2.5 % 1 is not 0) and a bare "unit"
			// fail; count -1 takes any number, such as "sfx -20"; count 0 ignores whatever
			// follows.
			if (button.count != 0 && (!numbered || button.count > 0 && (number < 1 || number > button.count || number % 1 != 0)))
				return words[0] + " needs " + (button.count > 0 ? "a number from 1 to " + button.count : "a number");
			// Without a number this passes 0, which buttons of count 0 ignore.
			button.press(number);
			Host.Frame(Host.FrameTime);
		}
		return Screen();
	}

	// The current level's buttons: count 0 takes no number, count n a number from 1 to n, -1 any number.
	static Dictionary<string, (int count, Action<float> press)> Buttons()
	{
		var buttons = new Dictionary<string, (int, Action<float>)>();
		// In the logo and end levels, and in the IMGUI battle, neither name exists, so only the
		// end buttons (levels 3 and up) are offered.
		GameObject menu = GameObject.Find(Application.loadedLevel == 1 ? "MainMenu" : "MenuHandler");
		if (Application.loadedLevel >= 3)
		{
			buttons["menu"] = (0, n => GameObject.Find("EndMenu").GetComponent<UI_Manager>().NavigateTo(1));
			buttons["exit"] = (0, n => GameObject.Find("EndMenu").GetComponent<UI_Manager>().ExitTheGame());
		}
		if (menu == null) return buttons;
		var options = menu.GetComponent<Options>();
		var ui = menu.GetComponent<UI_Manager>();
		if (Application.loadedLevel == 1)
		{
			Animator panel = GameObject.Find("OptionsPanel").GetComponent<Animator>();
			buttons["play"] = (0, n => menu.GetComponent<LoadLevel>().LevelLoader());
			buttons["options"] = (0, n => ui.EnableBoolInAnimator(panel));
			buttons["back"] = (0, n => ui.DisableBoolInAnimator(panel));
			buttons["feedback"] = (0, n => ui.Feedback());
			buttons["exit"] = (0, n => ui.ExitTheGame());
		}
		else
		{
			var panels = menu.GetComponent<EnableDisablePanels>();
			var stone = menu.GetComponent<CreateUnitsStoneAge>();
			var egypt = menu.GetComponent<CreateUnitsEgyptsAge>();
			var turrets = menu.GetComponent<BuildingTurrets>();
			var towers = menu.GetComponent<BuildingTowers>();
			var camera = menu.GetComponent<CameraMovement>();
			buttons["units"] = (0, n => panels.OpenPanel1());
			buttons["turrets"] = (0, n => panels.OpenPanel2());
			// Pick turns the checked number 1 to 3 into one of the three handlers.
			buttons["unit"] = (3, Pick(stone.CreateStoneAgeMellee, stone.CreateStoneAgeRanged, stone.CreateStoneAgeTank));
			buttons["egypt-unit"] = (3, Pick(egypt.CreateEgyptsAgeMellee, egypt.CreateEgyptsAgeRanged, egypt.CreateEgyptsAgeTank));
			buttons["turret"] = (3, Pick(turrets.BuildTurret1, turrets.BuildTurret2, turrets.BuildTurret3));
			buttons["egypt-turret"] = (3, Pick(turrets.eqyptsTurret1, turrets.eqyptsTurret2, turrets.eqyptsTurret3));
			buttons["sell"] = (0, n => menu.GetComponent<SellTurrets>().IsSelling(true));
			buttons["tower"] = (0, n => towers.BuildTowers());
			// The age button also switches the base's and the towers' geometry to the new age.
			buttons["ageup"] = (0, n =>
			{
				menu.GetComponent<GUI_AgeUpgrade>().GoAgeUp();
				GameObject.Find("Base_Green").GetComponent<BaseGeometrySwitch>().SetBaseGeometry();
				foreach (GameObject tower in towers.Towers) tower.GetComponent<TowerGeometrySwitch>().SetTowerGeometry();
			});
			buttons["special"] = (0, n => menu.GetComponent<SpecialMeteorShower>().CastSpell());
			buttons["left-press"] = (0, n => camera.ButtonPressedLeft());
			buttons["left-release"] = (0, n => camera.ButtonReleasedLeft());
			buttons["right-press"] = (0, n => camera.ButtonPressedRight());
			buttons["right-release"] = (0, n => camera.ButtonReleasedRight());
			buttons["pause"] = (0, n => options.PauseGame());
			buttons["resume"] = (0, n => options.UnpauseGame());
			buttons["menu"] = (0, n => ui.NavigateTo(1));
		}
		// Only flips the toggle's isOn field.
		buttons["speed"] = (0, n => options.speedToggle.isOn = !options.speedToggle.isOn);
		buttons["sfx"] = (-1, options.SetSfxLvl);
		buttons["music"] = (-1, options.SetMusicLvl);
		return buttons;
	}

	/// <summary>
	/// Index n - 1, so n = 2 runs handlers[1]; this relies on Do's range check.
	/// </summary>
	static Action<float> Pick(params Action[] handlers) { return n => handlers[(int)n - 1](); }

	// An OnGUI button by its label, or a scene object aimed at through the camera.
	static bool Click(string target)
	{
		foreach (var drawn in Host.Drawn.Where(d => d.Value == target))
		{
			Rect r = drawn.Key;
			// OnGUI rects count y from the top and the mouse from the bottom, so y is flipped: a
			// rect at y 100 with height 40 is clicked at 720 - 100 - 20 = 600.
			Host.Click(new Vector3(r.x + r.width / 2, UnityEngine.Screen.height - r.y - r.height / 2, 0));
			return true;
		}
		// Without a matching label, a scene object is clicked at the screen point the camera
		// projects it to.
		GameObject thing = GameObject.Find(target);
		if (thing == null || Camera.main == null) return false;
		Host.Click(Camera.main.WorldToScreenPoint(thing.transform.position));
		return true;
	}

	static string Screen()
	{
		var screen = new StringBuilder("level " + Application.loadedLevel);
		// One snapshot of the active objects serves both the listing and the counts below.
		GameObject[] shown = Host.Objects.ToArray();
		foreach (GameObject o in shown)
		{
			Text text = o.GetComponent<Text>();
			Animator animator = o.GetComponent<Animator>();
			if (text != null && text.text != "") screen.Append("\n  " + o.name + ": " + text.text);
			if (animator != null && animator.GetBool("IsDisplayed")) screen.Append("\n  " + o.name + " is displayed");
		}
		if (Host.Drawn.Count > 0) screen.Append("\n  gui: " + string.Join(" | ", Host.Drawn.Select(d => d.Value)));
		if (Application.loadedLevel == 2)
			screen.AppendFormat("\n  standing: {0} green units, {1} red units, {2} green turrets, {3} red turrets",
				shown.Count(o => o.GetComponent<Green_UnitA_Script>() != null), shown.Count(o => o.GetComponent<Red_UnitA_Script>() != null),
				shown.Count(o => o.GetComponent<Green_GunA_Script>() != null), shown.Count(o => o.GetComponent<Red_GunA_Script>() != null));
		if (Application.loadedLevel == 2) screen.Append("\n  camera at x " + Camera.main.transform.position.x.ToString("0.0"));
		Options options = GameObject.Find(Application.loadedLevel == 1 ? "MainMenu" : "MenuHandler")?.GetComponent<Options>();
		if (options != null)
		{
			// GetFloat leaves 0 for a name not yet set, so both volumes print as 0 until a value
			// has been set.
			options.masterMixer.GetFloat("SfxVol", out float sfx);
			options.masterMixer.GetFloat("musicVol", out float music);
			screen.Append("\n  sound: sfx " + sfx + ", music " + music);
		}
		return screen.ToString();
	}
}
