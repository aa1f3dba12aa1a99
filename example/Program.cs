// The host's part, as the engine and the level-selection screen would do it: builds the level scene,
// loads it, runs frames and turns typed commands into the level controller's button clicks.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public const float FrameLength = 0.1f;
	const int LevelScene = 1;
	const string Commands = "pause, resume, restart, next, scene, home, mines, rate, kill, hit X, wait S, quit";

	// How many enemies stand under lv1..lv20: the totalenemy that Awake gives each level.
	static readonly int[] Enemies = { 4, 5, 7, 5, 5, 6, 6, 5, 6, 8, 8, 7, 8, 9, 7, 8, 9, 6, 7, 11 };

	public static int Main (string[] args)
	{
		if (args.Length != 1 || !int.TryParse (args [0], out var level)) {
			Console.WriteLine ("usage: dotnet run --project example -- LEVEL   (then one command a line: " + Commands + ")");
			return 2;
		}
		LevelSelectionAttack.LevelNo = level;
		Load ();
		Console.WriteLine (State ());
		for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";) {
			if (!Do (line))
				Console.WriteLine ("unknown command: " + line + "   (commands: " + Commands + ")");
			else if (PlayerLoop.requested != null) {
				Console.WriteLine ("scene asked for: " + PlayerLoop.requested + " (not part of this project)");
				break;
			} else
				Console.WriteLine (State ());
		}
		PlayerPrefs.Save ();
		return 0;
	}

	// Loads the level scene (Awake, then Start) and runs its first frame.
	public static void Load ()
	{
		PlayerLoop.Load (LevelScene, BuildScene);
		PlayerLoop.Frame (FrameLength);
	}

	// Does one command, then runs a frame (for wait, frames for that long) and reloads the level's own
	// scene when it was asked for. False for a command it does not know.
	public static bool Do (string line)
	{
		var game = Gamecontroller2.Instance;
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var seconds = FrameLength;
		switch (words.Length == 0 ? "" : words [0]) {
		case "pause": game.Paused (); break;
		case "resume": game.resume (); break;
		case "restart": game.restart (); break;
		case "next": game.next (); break;
		case "scene": game.scene (); break;
		case "home": game.home (); break;
		case "mines": game.Minetrig (); break;
		case "rate": game.rate (); break;
		case "kill":
			var enemy = GameObject.FindGameObjectWithTag ("Enemy");
			if (enemy != null)
				Object.Destroy (enemy);
			break;
		case "hit" when words.Length == 2 && TryNumber (words [1], out var damage):
			game.healthbar.fillAmount -= damage;
			break;
		case "wait" when words.Length == 2 && TryNumber (words [1], out seconds):
			break;
		default:
			return false;
		}
		for (var frames = Math.Round (seconds / FrameLength); frames > 0; frames--)
			PlayerLoop.Frame (FrameLength);
		if (Equals (PlayerLoop.requested, LevelScene))
			Load ();
		return true;
	}

	static bool TryNumber (string word, out float value)
	{
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// What a player sees: the enemy label, the health bar, the time scale and the panels.
	public static string State ()
	{
		var game = Gamecontroller2.Instance;
		var cleared = game.cleared.activeSelf
			? "on (dmd " + game.totalGold.text + ", cash " + game.TotalCash.text + ", coins " + game.TotalCoin.text + ")"
			: "off";
		return FormattableString.Invariant ($"enemies {game.remaining_enemy.text} | health {game.healthbar.fillAmount} | time scale {Time.timeScale} | cleared {cleared} | failed {On (game.failed)} | paused {On (game.paused)}");
	}

	static string On (GameObject panel)
	{
		return panel.activeSelf ? "on" : "off";
	}

	// The level scene as its scene file holds it, with every field of the controller that it uses wired.
	public static void BuildScene ()
	{
		var game = Add ("GameController").AddComponent<Gamecontroller2> ();
		game.playerTag = Add ("Player");
		game.playerTag.tag = "Player";
		Add ("Click").AddComponent<AudioSource> ();
		game.click = new AudioClip { name = "click" };
		game.M4 = Weapon ("M4", game.playerTag);
		game.ShootGun = Weapon ("ShootGun", game.playerTag);
		game.M5 = Weapon ("M5", game.playerTag);
		game.Ak47 = Weapon ("Ak47", game.playerTag);
		game.Sniper = Weapon ("Sniper", game.playerTag);
		game.MainCam = Add ("MainCam", parent: game.playerTag);
		game.Env = Add ("Env");
		game.Mines = Add ("Mines", false);
		game.Minebtn = Add ("Minebtn");
		game.Radar = Add ("Radar");
		game.FpsUI = Add ("FpsUI");
		game.remaining_enemy = Add ("remaining_enemy", parent: game.FpsUI).AddComponent<Text> ();
		game.Control = Add ("Control");
		game.Heath = Add ("Heath");
		game.healthbar = Add ("healthbar", parent: game.Heath).AddComponent<Image> ();
		game.PauseBtn = Add ("PauseBtn");
		game.Pusebtn = Add ("Pusebtn");
		game.paused = Add ("paused", false);
		game.failed = Add ("failed", false);
		game.cleared = Add ("cleared", false);
		game.totalGold = Add ("totalGold", parent: game.cleared).AddComponent<Text> ();
		game.TotalCash = Add ("TotalCash", parent: game.cleared).AddComponent<Text> ();
		game.TotalCoin = Add ("TotalCoin", parent: game.cleared).AddComponent<Text> ();
		for (var n = 1; n <= Enemies.Length; n++) {
			var level = Add ("lv" + n, false);
			typeof (Gamecontroller2).GetField (level.name).SetValue (game, level);
			for (var i = 0; i < Enemies [n - 1]; i++)
				Add ("Enemy", parent: level).tag = "Enemy";
		}
	}

	static GameObject Add (string name, bool active = true, GameObject parent = null)
	{
		var obj = new GameObject (name);
		obj.SetActive (active);
		obj.transform.parent = parent?.transform;
		return obj;
	}

	static GameObject Weapon (string name, GameObject player)
	{
		var weapon = Add (name, parent: player);
		weapon.AddComponent<WeaponBehavior> ();
		return weapon;
	}
}
