
/*
 * Drives the game through its Menu, InGame, Runner and Path scenes and checks one behaviour per
 * fact. Game.Start loads a scene and seeds values from the key and value pairs after its name.
 * Game.Click invokes a named method on a named object, and Host.Run and Host.Frame advance
 * simulated time. The assertions then read texts, active flags, sprites, static fields,
 * PlayerPrefs and the text collected in Game.Log. Static fields such as GameController._totalkeys
 * carry the game's shared state between the scenes a test passes through.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the example's scenes as the program joins them.</summary>
public class JobTests
{
	/// <summary>
	/// Looked up on every access rather than cached, so it finds the Player of whichever scene
	/// Game.Start or Game.Restart has just loaded.
	/// </summary>
	static Transform Player { get { return GameObject.Find ("Player").transform; } }

	[Fact]
	public void Job01_BrowseCarts ()
	{
		Game.Start ("Menu");
		Assert.Equal ("FREE", Game.Text ("CartCost"));
		// Five forward clicks from the free first cart land on Cart4, with Cart3 hidden. Its cost
		// of 150 exceeds the starting balance, so the status reads Not Enough Money while the buy
		// button still shows.
		for (int i = 0; i < 5; i++)
			Game.Click ("Upgrade", "OnNextVehicle");
		Assert.True (Game.Active ("Cart4"));
		Assert.False (Game.Active ("Cart3"));
		Assert.Equal ("150", Game.Text ("CartCost"));
		Assert.Equal ("Not Enough Money", Game.Text ("CartStatus"));
		Assert.True (Game.Active ("BuyButton"));
		// One step back shows Cart3 at 100. Four more bring the view back to Cart1, which is free
		// and owned, so Select replaces Buy.
		Game.Click ("Upgrade", "OnPrevVehicle");
		Assert.Equal ("100", Game.Text ("CartCost"));
		for (int i = 0; i < 4; i++)
			Game.Click ("Upgrade", "OnPrevVehicle");
		Assert.True (Game.Active ("Cart1"));
		Assert.False (Game.Active ("Cart2"));
		Assert.Equal ("FREE", Game.Text ("CartCost"));
		Assert.Equal ("Available", Game.Text ("CartStatus"));
		Assert.True (Game.Active ("SelectButton"));
		Assert.Contains ("Sound Sound: Clip0", Game.Log);
	}

	[Fact]
	public void Job02_BuyCart ()
	{
		// Seeds 60 coins and buys Cart2. The 10 left, both on screen and in RushCoins, means the
		// cart cost 50, and RailCart2 set to 1 marks it owned.
		Game.Start ("Menu", "RushCoins", 60);
		Game.Click ("Upgrade", "OnNextVehicle");
		Assert.Equal ("Ready to Buy", Game.Text ("CartStatus"));
		Game.Click ("Upgrade", "OnBuyClick");
		Assert.Equal ("10", Game.Text ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RailCart2"));
		Assert.Equal (10, PlayerPrefs.GetInt ("RushCoins"));
		Assert.True (Game.Active ("SelectButton"));
		Assert.False (Game.Active ("BuyButton"));
		Assert.False (Game.Active ("Store"));

		// Cart3 costs more than the 10 left, so Buy opens the store and changes neither the
		// balance nor RailCart3.
		Game.Click ("Upgrade", "OnNextVehicle");
		Game.Click ("Upgrade", "OnBuyClick");
		Assert.True (Game.Active ("Store"));
		Assert.Equal (10, GameController._totalkeys);
		Assert.Equal (0, PlayerPrefs.GetInt ("RailCart3"));
	}

	[Fact]
	public void Job03_SelectCart ()
	{
		// Seeding RailCart2 as owned lets Select record cart 2, show Loading and stop the music.
		// InGame is loaded only after a frame, with just cart and handle 2 active.
		Game.Start ("Menu", "RailCart2", 1);
		Game.Click ("Upgrade", "OnNextVehicle");
		Game.Click ("Upgrade", "OnSelectClick");
		Assert.Equal (2, UpgradeController.currentCart);
		Assert.True (Game.Active ("Loading"));
		Assert.False (Game.Find<AudioSource> ("Music").isPlaying);
		Host.Frame ();
		Assert.Equal ("InGame", Application.loadedLevelName);
		Assert.True (Game.Active ("Cart2") && Game.Active ("Handle2"));
		Assert.False (Game.Active ("Cart1") || Game.Active ("Handle1"));

		// On a fresh start Cart2 is not owned, so selecting it leaves the scene on Menu and
		// currentCart at 1.
		Game.Start ("Menu");
		Game.Click ("Upgrade", "OnNextVehicle");
		Game.Click ("Upgrade", "OnSelectClick");
		Host.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, UpgradeController.currentCart);
	}

	[Fact]
	public void Job04_PowerUpLevels ()
	{
		Game.Start ("Menu", "RushCoins", 20);
		Game.Click ("Upgrade", "OnBoostersClick");
		// Two level clicks on a 20-coin balance ask 10 and light only the first strip. Buying
		// takes those 10 and raises the magnet time to 15 seconds.
		Game.Click ("Upgrade", "MagneticIncClick");
		Game.Click ("Upgrade", "MagneticIncClick");
		Assert.Equal ("10", Game.Text ("MagnetCost"));
		Assert.Equal ("StripOn", Game.Find<Image> ("MagnetStrip1").sprite.name);
		Assert.Null (Game.Find<Image> ("MagnetStrip2").sprite);
		Game.Click ("Upgrade", "BuyMagnet");
		Assert.Equal ("10", Game.Text ("Coins"));
		Assert.Equal (10, PlayerPrefs.GetInt ("RushCoins"));
		Assert.Equal (15, Upgrade._magnetictimer);
		for (int i = 0; i < 2; i++)
			Game.Click ("Upgrade", "MagneticIncClick");
		// With 10 coins left this purchase opens the store and leaves the balance unchanged. One
		// more level click then shows a cost of 0, and the first strip is off.
		Game.Click ("Upgrade", "BuyMagnet");
		Assert.True (Game.Active ("Store"));
		Assert.Equal (10, GameController._totalkeys);
		Game.Click ("Upgrade", "MagneticIncClick");
		Assert.Equal ("0", Game.Text ("MagnetCost"));
		Assert.Equal ("StripOff", Game.Find<Image> ("MagnetStrip0").sprite.name);

		// The bought level makes the next magnet last 15 s in the game.
		Game.Click ("Upgrade", "OnPlayClick");
		// The short run lets InGame start so PieceAhead finds a piece. Booster 1 on it puts a
		// magnet in the cart's path.
		Host.Run (0.1f);
		PieceAhead ().ShowBooster (1);
		Assert.True (Game.RunUntil (() => CoinCollector._magnetic, 10));
		// Still on after 14 s and off by 15.1 s, so the bought level, not the default, set the
		// duration.
		Host.Run (14);
		Assert.True (CoinCollector._magnetic);
		Host.Run (1.1f);
		Assert.False (CoinCollector._magnetic);
		Assert.Equal (5, Upgrade._magnetictimer);
	}

	[Fact]
	public void Job05_TabsAndPanels ()
	{
		Game.Start ("Menu");
		// The Boosters tab hides the cart box and shows Play. The tab being shown uses its Off
		// sprite while the other uses On.
		Game.Click ("Upgrade", "OnBoostersClick");
		Assert.True (Game.Active ("BoosterBox") && Game.Active ("PlayButton"));
		Assert.False (Game.Active ("UpgradeBox") || Game.Active ("Cart1"));
		Assert.Equal ("BoostersTabOff", Game.Find<Image> ("BoostersTab").sprite.name);
		Assert.Equal ("CartsTabOn", Game.Find<Image> ("CartsTab").sprite.name);
		Game.Click ("Upgrade", "OnUpgradeBoxClick");
		Assert.True (Game.Active ("UpgradeBox") && Game.Active ("Cart1"));
		Assert.False (Game.Active ("BoosterBox") || Game.Active ("PlayButton"));
		Assert.Equal ("CartsTabOff", Game.Find<Image> ("CartsTab").sprite.name);
		// ShowStore and OnStoreButtonClick open the store and StoreClose hides it at once, while
		// HomeClick needs a frame before the store is hidden.
		Game.Click ("Upgrade", "ShowStore");
		Assert.True (Game.Active ("Store"));
		Game.Click ("Upgrade", "StoreClose");
		Assert.False (Game.Active ("Store"));
		Game.Click ("Upgrade", "OnStoreButtonClick");
		Assert.True (Game.Active ("Store"));
		Game.Click ("Upgrade", "HomeClick");
		Host.Frame ();
		Assert.False (Game.Active ("Store"));
		// The scene switch shows only after a frame.
		Game.Click ("Upgrade", "OnPlayClick");
		Host.Frame ();
		Assert.Equal ("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void Job06_KeysKept ()
	{
		// A fresh start holds 10 coins. A level-one magnet costs 5, and the remaining 5 survive a
		// Menu reload and reach InGame as _totalkeys.
		Game.Start ("Menu");
		Assert.Equal ("10", Game.Text ("Coins"));
		Assert.Equal (10, PlayerPrefs.GetInt ("RushCoins"));
		Game.Click ("Upgrade", "MagneticIncClick");
		Game.Click ("Upgrade", "BuyMagnet");
		Game.Restart ("Menu");
		Assert.Equal ("5", Game.Text ("Coins"));
		Game.Restart ("InGame");
		Assert.Equal (5, GameController._totalkeys);
	}

	[Fact]
	public void Job07_Track ()
	{
		Game.Start ("InGame");
		// With nothing saved the run uses theme order 1.
		Assert.Contains ("GOT ORDER THEME:1", Game.Log);
		// When the piece id reaches 3, the first three clones stand 182 units apart along z, in
		// the order 22, 21, 23.
		Assert.True (Game.RunUntil (() => LoopControl.obj.id == 3, 5));
		Assert.Equal (182f, GameObject.Find ("Piece22(Clone)").transform.position.z);
		Assert.Equal (364f, GameObject.Find ("Piece21(Clone)").transform.position.z);
		Assert.Equal (546f, GameObject.Find ("Piece23(Clone)").transform.position.z);
		Host.Run (1.1f);
		Assert.Contains ("Ad shown: InGame", Game.Log);
		// By piece 7 the vertical speed has risen to 1.2 and the first piece is no longer active.
		Assert.True (Game.RunUntil (() => LoopControl.obj.id == 7, 60));
		Assert.Equal (1.2f, RPlayer.vspeed);
		Assert.False (Game.Active ("Piece22(Clone)"));
		// At piece 12 an achievement unlock is logged, and exactly one collider of the four
		// booster kinds is in the scene.
		Assert.True (Game.RunUntil (() => LoopControl.obj.id == 12, 60));
		Assert.Contains ("YOUR_ACHIEVEMENT_ID_1 unlocked", Game.Log);
		int shown = 0;
		foreach (Collider c in Object.FindObjectsOfType<Collider> ())
			if (c.name == "MagneticBooster" || c.name == "ShieldBooster" || c.name == "SpringJump" || c.name == "2x")
				shown++;
		Assert.Equal (1, shown);
		// Past the end of the order the track starts the order again.
		int[] order = (int[])typeof(LoopControl).GetField ("pieceorder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (LoopControl.obj);
		LoopControl.obj.id = order.Length - 1;
		Assert.True (Game.RunUntil (() => LoopControl.obj.id == order.Length + 1, 10));
		Assert.DoesNotContain ("Exception", Game.Log);
	}

	[Fact]
	public void Job08_Run ()
	{
		Game.Start ("InGame");
		// The cart starts near standstill. After 2.1 s its speed is 0.9, it is past z 30, the
		// camera trails it by 19 to 26 units and the wheels have turned.
		Assert.True (RPlayer.vspeed < 0.1f);
		Transform cam = GameObject.Find ("MainCamera").transform;
		Host.Run (2.1f);
		Assert.Equal (0.9f, RPlayer.vspeed, 2);
		Assert.True (Player.position.z > 30);
		Assert.True (LoopControl.distanceTravelled > 0.5f);
		Assert.InRange (cam.position.z - Player.position.z, -26, -19);
		Assert.True (GameObject.Find ("Wheel1").transform.eulerAngles.x > 0);
		Assert.True (GameObject.Find ("Tyre1").transform.eulerAngles.x > 0);
		// Setting GamePaused directly freezes both position and distance for a full second.
		GameController.GamePaused = true;
		float z = Player.position.z, distance = LoopControl.distanceTravelled;
		Host.Run (1);
		Assert.Equal (z, Player.position.z);
		Assert.Equal (distance, LoopControl.distanceTravelled);
	}

	[Fact]
	public void Job09_Coins ()
	{
		Game.Start ("InGame");
		// The coin just collected is the one whose local x scale has dropped below 1.
		Assert.True (Game.RunUntil (() => GameController._coinscollected == 1, 20));
		CoinCollector hit = null;
		foreach (CoinCollector c in Object.FindObjectsOfType<CoinCollector> ())
			if (c.transform.localScale.x < 1)
				hit = c;
		// Within one second it rises more than 5 units. After 2.1 s it is back at full scale in
		// its original local spot.
		Vector3 local = hit.transform.localPosition;
		Host.Run (1);
		Assert.True (hit.transform.localPosition.y > local.y + 5);
		Host.Run (1.1f);
		Assert.Equal (1, hit.transform.localScale.x);
		Assert.Equal (local, hit.transform.localPosition);

		// With power2on set, the next pickup adds 2 instead of 1.
		Upgrade.power2on = true;
		int count = GameController._coinscollected;
		Assert.True (Game.RunUntil (() => GameController._coinscollected > count, 5));
		Assert.Equal (count + 2, GameController._coinscollected);

		Upgrade.power2on = false;
		// Picks a full-size coin 5 to 19 units ahead, then pauses the cart so only the magnet can
		// bring coins in.
		CoinCollector near = null;
		Assert.True (Game.RunUntil (() => {
			foreach (CoinCollector c in Object.FindObjectsOfType<CoinCollector> ())
				if (c.transform.localScale.x == 1 && c.transform.position.z > Player.position.z + 5 && c.transform.position.z < Player.position.z + 19)
					near = c;
			return near != null;
		}, 10));
		GameController.GamePaused = true;
		CoinCollector._magnetic = true;
		count = GameController._coinscollected;
		float away = Vector3.Distance (near.transform.position, Player.position);
		// One paused frame with _magnetic set already raises the count, and within 0.1 s the
		// chosen coin is over a unit closer.
		Host.Frame ();
		Assert.True (GameController._coinscollected > count);
		Host.Run (0.1f);
		Assert.True (Vector3.Distance (near.transform.position, Player.position) < away - 1);
		// Pulled to the cart, it flies off from InRail without a second count.
		count = GameController._coinscollected;
		Host.Run (1);
		Assert.True (near.transform.localScale.x < 1);
		Assert.Equal (count, GameController._coinscollected);
	}

	/// <summary>The nearest piece whose boosters are still ahead of the cart.</summary>
	static PieceController PieceAhead ()
	{
		// Returns null when no piece qualifies.
		PieceController next = null;
		foreach (PieceController p in Object.FindObjectsOfType<PieceController> ())
			if (p.transform.position.z + 20 > Player.position.z + 10 && (next == null || p.transform.position.z < next.transform.position.z))
				next = p;
		return next;
	}

	[Fact]
	public void Job10_Boosters ()
	{
		Game.Start ("InGame");
		// Each booster index maps to a power, as the flag waited on shows: 1 magnet, 4 double
		// coins, 3 spring jump, 2 shield. Each lasts about 5 s, within the 5.1 s limit.
		PieceAhead ().ShowBooster (1);
		Assert.True (Game.RunUntil (() => CoinCollector._magnetic, 10));
		Assert.True (Game.Active ("MagnetEffect") && Game.Active ("CharMagnet"));
		Assert.Contains ("Sound Sound3: Clip0", Game.Log);
		Assert.True (Game.RunUntil (() => !CoinCollector._magnetic, 5.1f));
		Assert.False (Game.Active ("CharMagnet"));

		PieceAhead ().ShowBooster (4);
		Assert.True (Game.RunUntil (() => Upgrade.power2on, 10));
		Assert.True (Game.Active ("Char2x"));
		Assert.True (Game.RunUntil (() => !Upgrade.power2on, 5.1f));

		PieceAhead ().ShowBooster (3);
		Assert.True (Game.RunUntil (() => RPlayer.springjump, 10));
		// One frame after the spring jump starts, VehicleUp reads 1.
		Host.Frame ();
		Assert.Equal (1, RPlayer.VehicleUp);
		Assert.True (Game.RunUntil (() => !RPlayer.springjump, 5.1f));

		PieceAhead ().ShowBooster (2);
		Assert.True (Game.RunUntil (() => Game.Active ("Shield"), 10));
		// _wantcheck stays false while the shield shows and turns true once it is gone, and the
		// shield timer then reads 5.
		Assert.False (GameCheck._wantcheck);
		Assert.True (Game.RunUntil (() => !Game.Active ("Shield"), 5.1f));
		Assert.True (GameCheck._wantcheck);
		Assert.Equal (5, Upgrade._shieldtimer);
	}

	[Fact]
	public void Job11_Crash ()
	{
		// Game.Crash sets up a crash. It leaves the game paused, the Player animator with the
		// Exited trigger and a Clip2 sound in the log.
		Game.Crash ();
		Assert.True (GameController.GamePaused);
		Assert.Contains ("Exited", Game.Find<Animator> ("Player").triggers);
		Assert.Contains ("Sound Sound: Clip2", Game.Log);
		Host.Run (0.2f);
		// By 0.2 s the blast clone is parented to the camera at EffPos's local position and the
		// rail is hidden. SaveMe appears only between 0.2 and 1.1 s.
		Transform blast = GameObject.Find ("Blast(Clone)").transform;
		Assert.Equal ("MainCamera", blast.parent.name);
		Assert.Equal (GameObject.Find ("EffPos").transform.localPosition, blast.localPosition);
		Assert.False (Game.Active ("Rail"));
		Assert.False (Game.Active ("SaveMe"));
		Host.Run (0.9f);
		Assert.True (Game.Active ("SaveMe"));
	}

	[Fact]
	public void Job12_SaveMe ()
	{
		Game.Crash ();
		// The first save asks 1 key with a timer of 7. Paying it resumes play with 9 keys, a
		// shield and the rail. The cart moves over 10 units in half a second, and the shield is
		// gone within 3.1 s.
		Host.Run (1.1f);
		Assert.Equal ("7", Game.Text ("SaveMeTimer"));
		Assert.Equal ("1", Game.Text ("SaveMeKeysAsked"));
		Game.Click ("SaveMe", "OnGetKeysClick");
		Assert.False (Game.Active ("SaveMe"));
		Assert.False (GameController.GamePaused || GameCheck.crashed);
		Assert.Equal (9, GameController._totalkeys);
		Assert.True (Game.Active ("Shield") && Game.Active ("Rail"));
		float z = Player.position.z;
		Host.Run (0.5f);
		Assert.True (Player.position.z > z + 10);
		Host.Run (2.6f);
		Assert.False (Game.Active ("Shield"));

		// The next crash asks 2 keys. With only 1 the click leaves the popup open, and when the
		// timer reaches 0 the crash screen replaces it.
		Assert.True (Game.RunUntil (() => GameCheck.crashed, 60));
		Host.Run (1.1f);
		Assert.Equal ("2", Game.Text ("SaveMeKeysAsked"));
		GameController._totalkeys = 1;
		Game.Click ("SaveMe", "OnGetKeysClick");
		Assert.True (Game.Active ("SaveMe"));
		Text timer = Game.Find<Text> ("SaveMeTimer");
		Host.Run (7);
		Assert.Equal ("0", timer.text);
		Assert.False (Game.Active ("SaveMe"));
		Assert.True (Game.Active ("CrashFail"));
	}

	[Fact]
	public void Job13_ResultScreen ()
	{
		Game.Crash ();
		Host.Run (1.1f);
		Game.Click ("SaveMe", "CloseClick");
		Assert.True (Game.Active ("CrashFail"));
		// The score is the rounded distance times 10: 37.6 rounds to 38 and shows 380. The same
		// text must appear in the score service log line.
		Assert.Equal ((Mathf.RoundToInt (LoopControl.distanceTravelled) * 10).ToString (), Game.Text ("Score"));
		Assert.Contains ("PlayGameServices: score " + Game.Text ("Score"), Game.Log);
		// The crash screen adds keys to the starting 10 and writes the total to RushCoins.
		Assert.True (GameController._totalkeys > 10);
		Assert.Equal (GameController._totalkeys, PlayerPrefs.GetInt ("RushCoins"));
		// The coin count and the level-complete ad both appear only after the 2.5 s wait.
		Host.Run (2.5f);
		Assert.Equal (GameController._coinscollected.ToString (), Game.Text ("CoinsCollected"));
		Assert.Contains ("Ad shown: LevelComplete", Game.Log);
		Game.Click ("CrashFail", "OnShareClick");
		Assert.Contains ("Share: ", Game.Log);
		// Play again unpauses and resets the distance after a frame. ShowCrash is then called
		// directly to reach the home button.
		Game.Click ("CrashFail", "OnPlayClick");
		Host.Frame ();
		Assert.False (GameController.GamePaused);
		Assert.Equal (0, LoopControl.distanceTravelled);
		Game.Click ("UINavigator", "ShowCrash");
		Game.Click ("CrashFail", "OnHomeClick");
		Host.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job14_TouchHandlers ()
	{
		Game.Start ("InGame");
		// Each handler fires one animator trigger, in click order. Some trigger names differ from
		// their method names, such as LeftJumpChar firing LeftJump.
		Game.Click ("Player", "LeftTrackShift");
		Game.Click ("Player", "RightTrackShift");
		Game.Click ("Player", "CrashExit");
		Assert.Equal (new[] { "LeftShift", "RightShift", "Exited" }, Game.Find<Animator> ("Player").triggers);
		foreach (string m in new[] { "HideChar", "LeftJumpChar", "RightJumpChar", "RailJump", "LookBack" })
			Game.Click ("Character", m);
		Assert.Equal (new[] { "HideChar", "LeftJump", "RightJump", "RailJump", "LookBack" }, Game.Find<Animator> ("Character").triggers);
		Transform cam = GameObject.Find ("MainCamera").transform;
		// The camera is moved to x 10 so the shake shows: after half a second x differs from 10
		// but stays within 2 of it.
		cam.position = new Vector3 (10, cam.position.y, cam.position.z);
		Game.Click ("MainCamera", "CrashShake");
		Host.Run (0.5f);
		Assert.NotEqual (10, cam.position.x);
		Assert.InRange (cam.position.x, 8, 12);
		Assert.Contains ("running:", Game.Log);
		// Once the shake is over the camera follows the cart again.
		Host.Run (10.5f);
		Assert.InRange (cam.position.z - Player.position.z, -26, -19);
	}

	[Fact]
	public void Job15_TutorialHints ()
	{
		Game.Start ("InGame");
		// First-run help shows after one frame, and by 1.3 s the hint sprites, arrow and scales
		// have changed. It goes away once the piece id reaches 6.
		Host.Frame ();
		Assert.True (Game.Active ("Help"));
		Host.Run (1.3f);
		Assert.Equal ("Hint1Frame1", Game.Find<SpriteRenderer> ("Hint1").sprite.name);
		Assert.NotEqual (0, GameObject.Find ("Arrow").transform.position.x);
		Assert.True (GameObject.Find ("Hint2").transform.localScale.y < 1);
		Assert.NotNull (Game.Find<SpriteRenderer> ("Hint4").sprite);
		Assert.True (Game.RunUntil (() => LoopControl.obj.id >= 6, 30));
		Host.Frame ();
		Assert.False (Game.Active ("Help"));

		// A saved subwayfirsthelp of 2 keeps the help from showing.
		Game.Start ("InGame", "subwayfirsthelp", 2);
		Host.Run (1);
		Assert.False (Game.Active ("Help"));
	}

	[Fact]
	public void Job16_LoadingVisuals ()
	{
		Game.Start ("Menu");
		// Activating the loading object directly starts its animation. The dots go 1, 2 by 1.2 s,
		// 3 by 1.7 s and back to 1 by 2.2 s, while the background fades in.
		Game.Find<Upgrade> ("Upgrade").loading.SetActive (true);
		Assert.Equal ("Loading.", Game.Find<TextMesh> ("LoadingText").text);
		Assert.Equal (0, Game.Find<SpriteRenderer> ("LoadingBg").color.a);
		Host.Run (1.2f);
		Assert.Equal ("Loading..", Game.Find<TextMesh> ("LoadingText").text);
		Host.Run (0.5f);
		Assert.Equal ("Loading...", Game.Find<TextMesh> ("LoadingText").text);
		Assert.True (Game.Find<SpriteRenderer> ("LoadingBg").color.a > 0.2f);
		Host.Run (0.5f);
		Assert.Equal ("Loading.", Game.Find<TextMesh> ("LoadingText").text);
		Assert.True (GameObject.Find ("LoadingWheel").transform.eulerAngles.z < -100);

		// Going home and pressing Play shows AsyncWheel, which hideme turns off.
		Game.Click ("Upgrade", "HomeClick");
		Host.Frame ();
		Game.Click ("Upgrade", "OnPlayClick");
		Host.Frame ();
		Assert.True (Game.Active ("AsyncWheel"));
		Game.Click ("AsyncLevelLoadingAnim", "hideme");
		Assert.False (Game.Active ("AsyncWheel"));
	}

	[Fact]
	public void Job17_InAppPurchases ()
	{
		Game.Start ("Menu");
		Game.Click ("Upgrade", "HomeClick");
		Host.Frame ();
		// Two SKUs, 0 and 5, are marked owned. Nothing is applied by 4.8 s. By 5.1 s exactly one
		// log line equals the billing-supported event, both purchases have been applied, and the
		// owned list is empty.
		GoogleIAB.owned.Add (InAppPurchaseManager.allSkus [0]);
		GoogleIAB.owned.Add (InAppPurchaseManager.allSkus [5]);
		Host.Run (4.8f);
		Assert.Equal (10, GameController._totalkeys);
		Host.Run (0.3f);
		Assert.Single (Game.Log.Split ('\n'), "Kestrel billingSupportedEvent");
		// An SKU that is not owned is stored as n/a. The owned ones add 1000 keys, unlock
		// RailCart5 and record no-ads.
		Assert.Equal ("n/a", PlayerPrefs.GetString (InAppPurchaseManager.allSkus [1]));
		Assert.Equal (1010, GameController._totalkeys);
		Assert.Equal (1010, PlayerPrefs.GetInt ("RushCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RailCart5"));
		Assert.Equal ("true", PlayerPrefs.GetString (gameConfigs.NoAdsDone));
		Assert.Empty (GoogleIAB.owned);
	}

	[Fact]
	public void Job18_AdsAndRateUs ()
	{
		Game.Start ("Menu");
		// The menu and in-game ads are logged at once. The level-complete ad is logged only after
		// a delay, by 1.4 s.
		Game.Click ("AdsManager", "MenuAd");
		Game.Click ("AdsManager", "IngameAd");
		Game.Click ("AdsManager", "LevelCompAd");
		Game.Click ("AdsManager", "LevelFailAd");
		Assert.Contains ("Ad shown: Menu", Game.Log);
		Assert.Contains ("Ad shown: InGame", Game.Log);
		Assert.DoesNotContain ("LevelComplete", Game.Log);
		Host.Run (1.4f);
		Assert.Contains ("Ad shown: LevelComplete", Game.Log);
		Assert.Contains ("Ad shown: LevelFail", Game.Log);
		Game.Click ("AdsManager", "loadAdmobNow");
		Game.Click ("AdsManager", "rateMeURL");
		Assert.Contains ("Ad loaded", Game.Log);
		Assert.Contains ("OpenURL market://details?id=com.calvivia.subwayrush", Game.Log);
	}

	[Fact]
	public void Job19_PlayGames ()
	{
		Game.Start ("Menu");
		// Program.Main reads click commands from standard input in the same object, method and
		// argument form Game.Click takes.
		System.Console.SetIn (new StringReader ("click AdsManager PushLeaderBoardScore 120\nclick AdsManager UnlockAchivement ACH_1\n"));
		Program.Main (new string[0]);
		Assert.Contains ("score 120", Game.Log);
		Assert.Contains ("achievement ACH_1 unlocked", Game.Log);
		// ShowLeaderBoard signs in first when needed. Authenticate toggles: the first call signs
		// out and the next signs in again.
		Game.Click ("AdsManager", "ShowLeaderBoard");
		Assert.EndsWith ("signed in\nPlayGameServices: leaderboard YOUR_LEADERBOARD_ID\n", Game.Log);
		Game.Click ("AdsManager", "Authenticate");
		Assert.False (Prime31.PlayGameServices.isSignedIn ());
		Game.Click ("AdsManager", "Authenticate");
		Assert.EndsWith ("signed in\n", Game.Log);
		Game.Click ("AdsManager", "Authenticate");
		Game.Click ("AdsManager", "ShowAchievements");
		Assert.EndsWith ("signed in\nPlayGameServices: achievements\n", Game.Log);
		Game.Click ("AdsManager", "Authenticate");
		GSConfig.ShowLeaderBoard ();
		GSConfig.ShowAchievements ();
		Assert.EndsWith ("signed in\nPlayGameServices: leaderboard YOUR_LEADERBOARD_ID\nPlayGameServices: achievements\n", Game.Log);
		GSConfig.CheckAchievments (3);
		// After ForMobile is cleared, CheckAchievments(4) unlocks achievement 4 but not 5.
		gameConfigs.ForMobile = false;
		GSConfig.CheckAchievments (4);
		Assert.Contains ("YOUR_ACHIEVEMENT_ID_4 unlocked", Game.Log);
		Assert.DoesNotContain ("YOUR_ACHIEVEMENT_ID_5", Game.Log);
		Game.Click ("AdsManager", "HideGplus");
		Assert.Contains ("Google+ buttons hidden", Game.Log);
	}

	[Fact]
	public void Job20_FacebookShare ()
	{
		Game.Start ("Menu");
		// Sharing logs in, posts the feed, reports the click and leaves the time scale at 1.
		Game.Click ("AdsManager", "ShareFBMatch3");
		Assert.True (FB.IsLoggedIn);
		Assert.Contains ("FB: feed to local-user", Game.Log);
		Assert.Contains ("Clicks: FBSHAREDone", Game.Log);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Job21_PushNotifications ()
	{
		Game.Start ("Menu");
		Game.Click ("Upgrade", "HomeClick");
		// After the home screen and 0.1 s, the push tag holds 32 characters and exactly one log
		// line reports a token.
		Host.Run (0.1f);
		Assert.Equal (32, PushNotificator.PushTag.Length);
		Assert.Single (Game.Log.Split ('\n'), "Received token: ");
		// An argument of 20 schedules five notifications, the first at 20. An argument of 10
		// clears the list, which is the same list object the test holds.
		Game.Click ("PushNotificator", "ShowLocalNotificationNew", 20);
		List<string> scheduled = Game.Find<PushNotificationsAndroid> ("PushNotificator").scheduled;
		Assert.Equal (5, scheduled.Count);
		Assert.StartsWith ("20: Your lives", scheduled [0]);
		Assert.StartsWith ("1036800: ", scheduled [4]);
		Game.Click ("PushNotificator", "ShowLocalNotificationNew", 10);
		Assert.Empty (scheduled);
	}

	static Material MaterialOf (ImageEffectBase effect)
	{
		// m_Material is private to the base class, so it is read through reflection. It is null
		// while no material has been made.
		return (Material)typeof(ImageEffectBase).GetField ("m_Material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (effect);
	}

	[Fact]
	public void Job22_ImageEffects ()
	{
		Game.Start ("Runner");
		GameObject cam = GameObject.Find ("MainCamera");
		Assert.Equal (0.04f, MaterialOf (cam.GetComponent<EdgeDetectEffect> ()).GetFloat ("_Treshold"), 5);
		Assert.Equal ("Ramp", MaterialOf (cam.GetComponent<ColorCorrectionEffect> ()).GetTexture ("_RampTex").name);
		Assert.Equal (0, MaterialOf (cam.GetComponent<GrayscaleEffect> ()).GetFloat ("_RampOffset"));
		Assert.Equal (Color.black, cam.GetComponent<Camera> ().targetTexture.pixels [0]);

		// An EdgeDetectEffect added at runtime, with nothing assigned, disables itself within 0.1
		// s and makes no material.
		EdgeDetectEffect bare = cam.AddComponent<EdgeDetectEffect> ();
		Host.Run (0.1f);
		Assert.False (bare.enabled);
		Assert.Null (MaterialOf (bare));
	}

	[Fact]
	public void Job23_Path ()
	{
		Game.Start ("Path");
		// The path starts at the origin with its sixth point at x 7.5.
		Assert.Equal (Vector3.zero, RTest.patharray [0]);
		Assert.Equal (7.5f, RTest.patharray [5].x, 3);
		Transform ball = GameObject.Find ("Ball").transform;
		Host.Run (10);
		Vector3 before = ball.position;
		Assert.True (Vector3.Distance (before, Vector3.zero) > 3);
		// A click turns the ball back along the path: 1.5 to 2.51 units in half a second, and it
		// keeps moving afterwards.
		Game.Click ("Ball", "OnMouseDown");
		Host.Run (0.5f);
		float back = Vector3.Distance (before, ball.position);
		Assert.True (back > 1.5f && back <= 2.51f);
		Vector3 turned = ball.position;
		Host.Run (1);
		Assert.True (Vector3.Distance (turned, ball.position) > 0.4f);
		// The path ends at the last control point, and the ball stops there.
		Host.Run (60);
		Assert.True (Vector3.Distance (new Vector3 (15, 0, 0), ball.position) <= 0.01f);
		Assert.DoesNotContain ("Exception", Game.Log);

		// On a path away from the origin a click near its first point goes back to that point.
		Game.Start ("Path");
		// Every point and the ball move 20 units along z, so the first point is no longer the
		// origin.
		for (int i = 0; i < RTest.patharray.Count; i++)
			RTest.patharray [i] += new Vector3 (0, 0, 20);
		ball = GameObject.Find ("Ball").transform;
		ball.position += new Vector3 (0, 0, 20);
		Host.Run (1);
		Game.Click ("Ball", "OnMouseDown");
		Host.Run (0.5f);
		Assert.True (Vector3.Distance (RTest.patharray [0], ball.position) < 0.5f);
	}

	[Fact]
	public void Job24_CurvedWorldRunner ()
	{
		Game.Start ("Runner");
		// Spawned cars sit within 3.5 of the centre line, 140 to 240 ahead, at speeds from 2 to 6.
		foreach (Runner_Car car in Object.FindObjectsOfType<Runner_Car> ()) {
			Assert.InRange (car.transform.position.x, -3.5f, 3.5f);
			Assert.InRange (car.transform.position.z, 140, 240);
			Assert.InRange (car.speed, 2, 6);
		}
		Transform chunk = GameObject.Find ("Chunk1").transform;
		Host.Run (1);
		// Chunk1 stands at z 90 after one second. Chunk0 is deactivated within 11 s, and all cars
		// are removed within 30.
		Assert.Equal (90, chunk.position.z, 0);
		Assert.True (Game.RunUntil (() => !Game.Active ("Chunk0"), 11));
		Assert.True (Game.Active ("Chunk1"));
		Assert.True (Game.RunUntil (() => Object.FindObjectsOfType<Runner_Car> ().Length == 0, 30));
		Assert.Contains ("Removed Car0", Game.Log);
	}
}
