using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test drives the level as the example does: LevelNo set, scene loaded, commands typed.
public class LevelTests
{
	const string Interstitial = "ad: ShowLevelPauseCompleteQuitAds levelcomplete";

	readonly StringWriter log = new StringWriter ();

	public LevelTests ()
	{
		Console.SetOut (log);
		// The flag is static; left true by one test, it would keep the health bar full in later
		// ones.
		FPSPlayer.check = false;
	}

	static Gamecontroller2 Load (int level)
	{
		LevelSelectionAttack.LevelNo = level;
		// Program.Load clears the scene, builds and wakes it and runs one frame, so Instance is
		// read only after that frame.
		Program.Load ();
		return Gamecontroller2.Instance;
	}

	static void Do (params string[] commands)
	{
		// The command is the assertion message, so a rejected command names itself.
		foreach (var command in commands)
			Assert.True (Program.Do (command), command);
	}

	static void Kill (int enemies)
	{
		// Each kill destroys the first active Enemy and runs one frame.
		Do (Enumerable.Repeat ("kill", enemies).ToArray ());
	}

	// Which of lv1..lv20 are on.
	static bool[] LevelsOn (Gamecontroller2 game)
	{
		// Reads the public fields lv1..lv20 that BuildScene wires, checking each object's own
		// active flag.
		return Enumerable.Range (1, 20).Select (n => ((GameObject) typeof (Gamecontroller2).GetField ("lv" + n).GetValue (game)).activeSelf).ToArray ();
	}

	static void LockAll ()
	{
		// Keys lv11..lv30 are the unlock keys of levels 1..20, as Unlocked reads them.
		for (var n = 11; n <= 30; n++)
			PlayerPrefs.SetInt ("lv" + n, 0);
	}

	// The levels whose unlock key, "lv" + (N + 10), is 1.
	static int[] Unlocked ()
	{
		return Enumerable.Range (1, 20).Where (n => PlayerPrefs.GetInt ("lv" + (n + 10)) == 1).ToArray ();
	}

	int Count (string line)
	{
		// TrimEnd strips a trailing carriage return where the newline is two characters.
		return log.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	}

	static void AssertHud (Gamecontroller2 game, bool on)
	{
		foreach (var part in new[] { game.Radar, game.FpsUI, game.Control, game.Heath, game.Pusebtn })
			Assert.Equal (on, part.activeSelf);
	}

	[Fact]
	public void LevelStartPlacesThePlayerAndTurnsOnOnlyThatLevel ()
	{
		var game = Load (3);

		Assert.True (game.Env.activeSelf);
		Assert.Equal (new Vector3 (5600, 8507, 3118), game.playerTag.transform.position);
		Assert.Equal (266, game.playerTag.transform.rotation.eulerAngles.y);
		Assert.Equal (Enumerable.Range (1, 20).Select (n => n == 3), LevelsOn (game));
		// Enemies[2] in Program's table is 7; the label has two spaces before the slash.
		Assert.Equal ("7  / 7", game.remaining_enemy.text);
	}

	[Fact]
	public void GameStartResetsFlagsAndReadsSavedBalancesAndWeapons ()
	{
		foreach (var key in new[] { "M4", "Sgun", "M5", "Ak47", "Sniper" })
			PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.SetInt ("allcoins", 1000);
		PlayerPrefs.SetInt ("allcash", 2000);
		PlayerPrefs.SetInt ("alldmd", 300);
		Gamecontroller2.clear = true;
		Gamecontroller2.lvlfailled = true;
		// A stopped clock left by an earlier end of level; loading is expected to set it back to
		// 1.
		Time.timeScale = 0;

		var game = Load (1);

		Assert.False (Gamecontroller2.clear);
		Assert.False (game.failed.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ((1000, 2000, 300), (Gamecontroller2.SaveCoins, Gamecontroller2.SaveCash, Gamecontroller2.SaveDmd));
		foreach (var weapon in new[] { game.M4, game.ShootGun, game.M5, game.Ak47, game.Sniper })
			Assert.True (weapon.GetComponent<WeaponBehavior> ().haveWeapon);
		Assert.Equal (1, game.healthbar.fillAmount);
		Assert.Equal (1, Count ("ad: ShowAdmobSmallBannerTopLeft"));
	}

	[Fact]
	public void EnemyCounterFollowsDestroyedAndSwitchedOffEnemies ()
	{
		var game = Load (1);
		Assert.Equal ("4  / 4", game.remaining_enemy.text);

		Do ("kill");
		Assert.Equal ("3  / 4", game.remaining_enemy.text);

		GameObject.FindGameObjectWithTag ("Enemy").SetActive (false);
		// Switching an enemy off is only counted on a later frame; 0.1 seconds rounds to one
		// frame.
		Do ("wait 0.1");
		Assert.Equal ("2  / 4", game.remaining_enemy.text);
	}

	[Fact]
	public void WinPaysTheRewardTwoSecondsAfterTheLastEnemyAndStopsTime ()
	{
		LockAll ();
		var game = Load (1);
		var (coins, cash, dmd) = (PlayerPrefs.GetInt ("allcoins"), PlayerPrefs.GetInt ("allcash"), PlayerPrefs.GetInt ("alldmd"));

		// The unlock key is set as soon as the last enemy goes, well before the reward.
		Kill (4);
		Assert.Equal (new[] { 1 }, Unlocked ());
		// Nineteen frames stay short of the two seconds and two more pass them, so the payment
		// falls between these waits.
		Do ("wait 1.9");
		Assert.False (game.cleared.activeSelf);
		Assert.Equal (coins, PlayerPrefs.GetInt ("allcoins"));

		Do ("wait 0.2");
		Assert.True (game.cleared.activeSelf);
		Assert.False (game.failed.activeSelf);
		Assert.False (game.paused.activeSelf);
		Assert.False (game.MainCam.activeSelf);
		AssertHud (game, false);
		Assert.Equal ((coins + 3500, cash + 4000, dmd + 2000), (PlayerPrefs.GetInt ("allcoins"), PlayerPrefs.GetInt ("allcash"), PlayerPrefs.GetInt ("alldmd")));
		Assert.Equal (((dmd + 2000).ToString (), (cash + 4000).ToString (), (coins + 3500).ToString ()), (game.totalGold.text, game.TotalCash.text, game.TotalCoin.text));
		Assert.Equal (1, Time.timeScale);

		// Time stops a further second after the payment, with one interstitial.
		Do ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Count (Interstitial));
		Assert.Equal (coins + 3500, PlayerPrefs.GetInt ("allcoins"));
		Assert.Equal (new[] { 1 }, Unlocked ());
	}

	[Fact]
	public void LossShowsTheFailedPanelAndStopsTime ()
	{
		var game = Load (1);

		// hit 1 takes the bar from 1 to 0; wait 2 runs twenty frames.
		Do ("hit 1", "wait 2");

		Assert.True (game.failed.activeSelf);
		Assert.False (game.cleared.activeSelf);
		Assert.False (game.paused.activeSelf);
		AssertHud (game, false);
		Assert.Equal (1, Count (Interstitial));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeASecondLaterAndResumeFreesIt ()
	{
		var game = Load (1);
		var player = GameObject.FindGameObjectWithTag ("Player");

		Do ("pause");
		Assert.True (game.paused.activeSelf);
		Assert.False (game.PauseBtn.activeSelf);
		AssertHud (game, false);
		Assert.Equal (1, Time.timeScale);
		Do ("wait 1");
		Assert.Equal (0, Time.timeScale);

		player.SetActive (false);
		Do ("resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (game.paused.activeSelf);
		Assert.True (game.PauseBtn.activeSelf);
		Assert.True (player.activeSelf);
		AssertHud (game, true);
		Assert.Equal (1, Count (Interstitial));
		Assert.Equal (3, Count ("sound: click"));

		// Resume within the second cancels the pending stop.
		Do ("pause", "wait 0.5", "resume", "wait 1");
		// Half a second plus a full second passes the first pause's one-second mark, so the stop
		// was dropped, not just delayed.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RestartLoadsTheLevelAnewWithTheEarnedBalances ()
	{
		var game = Load (1);
		Kill (4);
		// Four seconds pass both the payment and the stop that follows, so restart begins with
		// time stopped.
		Do ("wait 4");
		var coins = PlayerPrefs.GetInt ("allcoins");

		Do ("restart");

		var again = Gamecontroller2.Instance;
		Assert.NotSame (game, again);
		Assert.Equal ("4  / 4", again.remaining_enemy.text);
		Assert.False (again.cleared.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, again.healthbar.fillAmount);
		// The coins earned were saved to PlayerPrefs and read back by the new load.
		Assert.Equal (coins, Gamecontroller2.SaveCoins);
		Assert.Equal (1, Count ("sound: click"));
	}

	[Fact]
	public void LeaveButtonsAskForTheirScenes ()
	{
		Load (1);
		Do ("next");
		// A scene requested by name is never the level's build index, so Do does not reload and
		// the request stays set.
		Assert.Equal ("Level-Selection-Attacking", PlayerLoop.requested);

		Load (1);
		Do ("scene");
		Assert.Equal ("Scenes", PlayerLoop.requested);

		Load (1);
		Do ("pause", "wait 1", "home");
		Assert.Equal ("Loading", PlayerLoop.requested);
		// Home is expected to free time again before asking for its scene.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void MinesButtonTurnsOnTheMinesAndHidesItself ()
	{
		var game = Load (1);

		Do ("mines");

		Assert.True (game.Mines.activeSelf);
		Assert.False (game.Minebtn.activeSelf);
	}

	[Fact]
	public void RateOpensTheStorePage ()
	{
		Load (1);

		Do ("rate");

		Assert.Equal (1, Count ("sound: click"));
		Assert.Equal (1, Count ("open URL: https://play.google.com/store/apps/details?id=com.example.shootergame"));
	}

	[Fact]
	public void LevelsOutsideOneToTwentyAndLevelTwentyUnlockNothing ()
	{
		var game = Load (25);
		// No lv25 field exists, so no level object is switched on and no enemy is counted.
		Assert.DoesNotContain (true, LevelsOn (game));
		Assert.Equal ("0  / 0", game.remaining_enemy.text);

		LockAll ();
		game = Load (20);
		// Level 20 holds 11 enemies in Program's table.
		Kill (11);
		Do ("wait 4");
		Assert.True (game.cleared.activeSelf);
		Assert.Empty (Unlocked ());
	}

	[Fact]
	public void WeaponKeyOtherThanOneLeavesTheWeaponUnowned ()
	{
		// Only a stored 1 means the weapon is owned.
		PlayerPrefs.SetInt ("Sgun", 2);

		var game = Load (1);

		Assert.False (game.ShootGun.GetComponent<WeaponBehavior> ().haveWeapon);
	}

	[Fact]
	public void NoLossWhileCheckedOrWhenTheLastEnemyFallsAsThePlayerDies ()
	{
		FPSPlayer.check = true;
		var game = Load (1);
		Do ("hit 1", "wait 2");
		Assert.False (game.failed.activeSelf);
		Assert.Equal (1, game.healthbar.fillAmount);

		FPSPlayer.check = false;
		game = Load (1);
		Kill (3);
		// Health is zeroed without a frame, so the last kill's frame sees both no enemies and an
		// empty bar.
		game.healthbar.fillAmount = 0;
		Do ("kill", "wait 4");
		Assert.False (game.failed.activeSelf);
		Assert.False (game.cleared.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void OneInterstitialPerSceneLoadAcrossPauseAndLoss ()
	{
		var game = Load (1);

		// The loss comes after the pause, and the interstitial still appears only once.
		Do ("pause", "hit 1", "wait 0.5");

		Assert.True (game.failed.activeSelf);
		Assert.Equal (1, Count (Interstitial));
	}
}
