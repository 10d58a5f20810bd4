// The host's part: the scenes the Unity player would load, built in code with the objects and
// inspector values the scripts reference. Art is blank placeholders (named Sprites, AudioClips, a Shader).
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

public static class Scenes
{
	/// <summary>
	/// Program calls this before Host.Load, so all four builders are registered under their names
	/// before the first scene is named.
	/// </summary>
	public static void Register ()
	{
		Host.Register ("Menu", Menu);
		Host.Register ("InGame", InGame);
		Host.Register ("Runner", Runner);
		Host.Register ("Path", Path);
	}

	/// <summary>
	/// Makes a named object, optionally under a parent. x, y and z are set as the local position,
	/// so under a parent they are an offset from it. Passing active false builds the object hidden,
	/// as the Menu does for the store, the loading screen and the spare carts.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.activeSelf = active;
		return g;
	}

	/// <summary>
	/// Adds a collider of size sx by sy by sz at depth z and lifts the box by half its height so
	/// its base sits on the parent's origin; for example, sy 3 gives y 1.5, so the box spans 0 to
	/// 3.
	/// </summary>
	static GameObject Box (string name, GameObject parent, float z, float sx, float sy, float sz)
	{
		GameObject g = Make (name, parent, 0, sy / 2, z);
		g.AddComponent<Collider> ().size = new Vector3 (sx, sy, sz);
		return g;
	}

	/// <summary>
	/// The text defaults to empty; the booster cost labels pass "0".
	/// </summary>
	static Text Label (string name, GameObject parent, string text = "")
	{
		Text t = Make (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>
	/// A button here is only an object carrying an Image, which the booster strips below read back
	/// with GetComponent&lt;Image&gt;.
	/// </summary>
	static GameObject Button (string name, GameObject parent, bool active = true)
	{
		GameObject g = Make (name, parent, active: active);
		g.AddComponent<Image> ();
		return g;
	}

	/// <summary>
	/// A blank asset of any Object type that carries only its name, so fields that expect art hold
	/// a named object.
	/// </summary>
	static T Art<T> (string name) where T : Object, new()
	{
		T art = new T ();
		art.name = name;
		return art;
	}

	/// <summary>
	/// Numbers the sprites from 0; for example, Frames ("Hint1Frame", 4) gives Hint1Frame0 to
	/// Hint1Frame3.
	/// </summary>
	static Sprite[] Frames (string name, int count)
	{
		Sprite[] frames = new Sprite[count];
		for (int i = 0; i < count; i++)
			frames [i] = Art<Sprite> (name + i);
		return frames;
	}

	/// <summary>
	/// Builds the objects both game scenes share: the ad glue, GSConfig and the audio player. track
	/// is the index into tracks that RAudPlayer plays in its Start, so 0 plays MenuMusic and 1
	/// plays GameMusic.
	/// </summary>
	static void Common (int track)
	{
		GameObject ads = Make ("AdsManager");
		ads.AddComponent<AdsManager> ();
		ads.AddComponent<gameConfigs> ();
		ads.AddComponent<PlusButtonsAPIExample> ();
		Make ("GSConfig").AddComponent<GSConfig> ();
		GameObject audio = Make ("AudioPlayer");
		RAudPlayer player = audio.AddComponent<RAudPlayer> ();
		// The music and each clip source are separate AudioSources, because each Play call
		// replaces its source's clip, so a clip on one source does not cut off another.
		player.music = Make ("Music", audio).AddComponent<AudioSource> ();
		player.source = Make ("Sound", audio).AddComponent<AudioSource> ();
		player.source3 = Make ("Sound3", audio).AddComponent<AudioSource> ();
		player.source4 = Make ("Sound4", audio).AddComponent<AudioSource> ();
		player.source5 = Make ("Sound5", audio).AddComponent<AudioSource> ();
		player.tracks = new AudioClip[] { Art<AudioClip> ("MenuMusic"), Art<AudioClip> ("GameMusic") };
		// Four clips, so the clip index passed to RAudPlayer's clip methods runs from 0 to 3.
		player.clips = new AudioClip[] { Art<AudioClip> ("Clip0"), Art<AudioClip> ("Clip1"), Art<AudioClip> ("Clip2"), Art<AudioClip> ("Clip3") };
		player.sceneTrack = track;
	}

	/// <summary>
	/// Builds the Menu scene: the controller, the shared objects, and the store and upgrade screen
	/// wired into Upgrade's fields. On the first load only, it also builds the objects that outlive
	/// the scene.
	/// </summary>
	static void Menu ()
	{
		Make ("GameController").AddComponent<GameController> ();
		Common (0);
		GameObject canvas = Make ("Canvas");
		Upgrade up = Make ("Upgrade").AddComponent<Upgrade> ();
		// The store and loading screens start hidden, and the upgrade box starts shown.
		up.store = Make ("Store", canvas, active: false);
		up.loading = Make ("Loading", canvas, active: false);
		loadRotater wheel = Make ("LoadingWheel", up.loading).AddComponent<loadRotater> ();
		wheel.loadingTxt = Make ("LoadingText", up.loading).AddComponent<TextMesh> ();
		wheel.bg = Make ("LoadingBg", up.loading);
		wheel.bg.AddComponent<SpriteRenderer> ();
		up.upgrade_box = Make ("UpgradeBox", canvas);
		up.booster_box = Make ("BoosterBox", canvas, active: false);
		// Only Cart1 starts shown; the other three carts are built hidden.
		up.cart1 = Make ("Cart1");
		up.cart2 = Make ("Cart2", active: false);
		up.cart3 = Make ("Cart3", active: false);
		up.cart4 = Make ("Cart4", active: false);
		up.buybtn = Button ("BuyButton", up.upgrade_box);
		up.selectbtn = Button ("SelectButton", up.upgrade_box);
		up.playbtn = Button ("PlayButton", canvas);
		up.coins = Label ("Coins", canvas);
		up.vcost = Label ("CartCost", up.upgrade_box);
		up.status = Label ("CartStatus", up.upgrade_box);
		up.boostbtn = Button ("BoostersTab", canvas);
		up.trollybtn = Button ("CartsTab", canvas);
		up.boosten = Art<Sprite> ("BoostersTabOn");
		up.boostdis = Art<Sprite> ("BoostersTabOff");
		up.trollen = Art<Sprite> ("CartsTabOn");
		up.trolldis = Art<Sprite> ("CartsTabOff");
		up.power_en = Art<Sprite> ("StripOn");
		up.power_dis = Art<Sprite> ("StripOff");
		up.magnetcost = Label ("MagnetCost", up.booster_box, "0");
		up.shieldcost = Label ("ShieldCost", up.booster_box, "0");
		up.springcost = Label ("SpringCost", up.booster_box, "0");
		up.doublercost = Label ("DoublerCost", up.booster_box, "0");
		// Builds four strips per booster, each the Image of a strip button. The loop writes into
		// Upgrade's existing arrays, so each array must already hold at least four slots.
		for (int i = 0; i < 4; i++) {
			up.magnetstrips [i] = Button ("MagnetStrip" + i, up.booster_box).GetComponent<Image> ();
			up.shieldstrips [i] = Button ("ShieldStrip" + i, up.booster_box).GetComponent<Image> ();
			up.springstrips [i] = Button ("SpringStrip" + i, up.booster_box).GetComponent<Image> ();
			up.doublerstrips [i] = Button ("DoublerStrip" + i, up.booster_box).GetComponent<Image> ();
		}
		// Built at the first Menu load and kept across loads, as a first scene never loaded again would hold them.
		if (GameObject.Find ("InAppPurchaseManager"))
			return;
		// DontDestroyOnLoad keeps this object across loads, which is why the Find above sees it on
		// a later Menu load and returns before building these objects twice.
		GameObject shop = Make ("InAppPurchaseManager");
		shop.AddComponent<InAppPurchaseManager> ();
		Object.DontDestroyOnLoad (shop);
		GameObject push = Make ("PushNotificator");
		Object.DontDestroyOnLoad (push);
		push.AddComponent<PushNotificator> ();
		push.AddComponent<PushNotificationsAndroid> ();
		GameObject async = Make ("AsyncLevelLoadingAnim");
		async.AddComponent<AsyncLevelLoadingAnim> ().wheel = Make ("AsyncWheel", async);
	}

	/// <summary>A track piece (a prefab): the four boosters, coins along the lane and, on the traffic pieces 90 to 100, an obstacle.</summary>
	static GameObject Piece (int index)
	{
		GameObject piece = Make ("Piece" + index);
		PieceController pc = piece.AddComponent<PieceController> ();
		// This order matches PieceController.ShowBooster, so booster 1 is the magnet and booster 4
		// is the 2x doubler.
		string[] boosters = { "MagneticBooster", "ShieldBooster", "SpringJump", "2x" };
		for (int i = 0; i < 4; i++)
			pc.boosters [i] = Box (boosters [i], piece, 20, 1, 1, 1);
		pc.coins = new CoinCollector[5];
		for (int i = 0; i < 5; i++)
			pc.coins [i] = Box ("Coin", piece, 50 + i * 25, 1, 1, 1).AddComponent<CoinCollector> ();
		// The obstacle is a 2 by 3 by 2 box at z 170, past the last coin.
		if (index >= 90)
			Box ("CrashObj", piece, 170, 2, 3, 2);
		// The piece is handed to Host.Prefab only after its boosters, coins and obstacle are all
		// attached.
		Host.Prefab (piece);
		return piece;
	}

	/// <summary>
	/// Builds the game scene: the track pieces given to LoopControl, the cart with its parts and
	/// powers, a following camera, four hints, and the save-me and result popups.
	/// </summary>
	static void InGame ()
	{
		Make ("GameController").AddComponent<GameController> ();
		// 101 pieces give indices 0 to 100, which covers the whole obstacle range 90 to 100 in
		// Piece.
		GameObject[] pieces = new GameObject[101];
		for (int i = 0; i < pieces.Length; i++)
			pieces [i] = Piece (i);
		GameObject blast = Make ("Blast");
		Host.Prefab (blast);

		// Box lifts the cart to y 1, half its height of 2. The next two lines put the cart back at
		// the origin and raise the collider's centre by 1 instead, so the collider still spans y 0
		// to 2. This happens before RPlayer is added, because RPlayer's Awake takes its ground
		// height from the position, which is 0 here.
		GameObject cart = Box ("Player", null, 0, 2, 2, 4);
		cart.transform.localPosition = Vector3.zero;
		cart.GetComponent<Collider> ().center = new Vector3 (0, 1, 0);
		cart.AddComponent<Animator> ();
		RPlayer rp = cart.AddComponent<RPlayer> ();
		GameCheck gc = cart.AddComponent<GameCheck> ();
		gc.cart1 = Make ("Cart1", cart);
		gc.cart2 = Make ("Cart2", cart);
		gc.cart3 = Make ("Cart3", cart);
		gc.cart4 = Make ("Cart4", cart);
		gc.handle1 = Make ("Handle1", cart);
		gc.handle2 = Make ("Handle2", cart);
		gc.handle3 = Make ("Handle3", cart);
		gc.handle4 = Make ("Handle4", cart);
		gc.eff1 = Make ("MagnetEffect", cart);
		rp.Rail = Make ("Rail", cart);
		// The InRail box uses the cart's width and length with a height of 1, and sits on the Rail
		// object.
		Box ("InRail", rp.Rail, 0, 2, 1, 4);
		Make ("Wheel1", cart).AddComponent<wheelRotator> ();
		Make ("Wheel2", cart).AddComponent<wheelRotator> ();
		Make ("Tyre1", cart).AddComponent<tireRevolve> ()._x = 10;
		Make ("Tyre2", cart).AddComponent<tireRevolve> ()._x = 10;
		GameObject character = Make ("Character", cart);
		character.AddComponent<Animator> ();
		character.AddComponent<CharacterAnimController> ();
		// Without a collider of its own: a hit on the cart's would pause a shielded cart for good.
		character.AddComponent<CollisionChecker> ();
		// UpgradeController lives on its own object, but all its fields point at children of the
		// cart. The shield and the coin effect start hidden.
		UpgradeController uc = Make ("UpgradeController").AddComponent<UpgradeController> ();
		uc.Shield = Make ("Shield", cart, active: false);
		uc.magnet = Make ("CharMagnet", cart);
		uc.spring = Make ("CharSpring", cart);
		uc.shield = Make ("CharShield", cart);
		uc.power2 = Make ("Char2x", cart);
		uc.coineff = Make ("CoinEffect", cart, active: false);

		// The camera starts 10 above and 20 behind the cart, and CamFollow is given the cart's
		// transform as its target.
		GameObject cam = Make ("MainCamera", null, 0, 10, -20);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CamFollow> ().Target = cart.transform;
		// As a child of the camera, EffPos stays 2 below and 10 ahead of it as the camera moves.
		Make ("EffPos", cam, 0, -2, 10);

		// LoopControl receives the cart's transform, every piece and the blast prefab.
		LoopControl lc = Make ("LoopControl").AddComponent<LoopControl> ();
		lc.player = cart.transform;
		lc.piece = pieces;
		lc.blasteff = blast;
		// The help object holding the four hints is built hidden, 3 up and 5 ahead of the origin.
		lc.help = Make ("Help", null, 0, 3, 5, false);
		GameObject hint = Make ("Hint1", lc.help);
		hint.AddComponent<SpriteRenderer> ();
		type1Script t1 = hint.AddComponent<type1Script> ();
		t1.arrowImg = Make ("Arrow", hint);
		// Hint 1 gets four animation frames and hint 4 gets five.
		t1.type1SpirteList = Frames ("Hint1Frame", 4);
		Make ("Hint2", lc.help).AddComponent<type2script> ();
		hint = Make ("Hint3", lc.help);
		type3Script t3 = hint.AddComponent<type3Script> ();
		t3.type3Spark1 = Make ("Spark1", hint);
		t3.type3Spark2 = Make ("Spark2", hint);
		t3.MGIcon = Make ("MagnetIcon", hint);
		hint = Make ("Hint4", lc.help);
		hint.AddComponent<SpriteRenderer> ();
		hint.AddComponent<type4Script> ().type4SpirteList = Frames ("Hint4Frame", 5);

		GameObject canvas = Make ("Canvas");
		UINavigator nav = Make ("UINavigator").AddComponent<UINavigator> ();
		nav.savepopup = Make ("SaveMe", canvas);
		SaveMe save = nav.savepopup.AddComponent<SaveMe> ();
		save.bxbg = Make ("SaveMeBox", nav.savepopup);
		save._tkeys = Label ("SaveMeKeys", save.bxbg);
		save._timer = Label ("SaveMeTimer", save.bxbg);
		save._keytxt = Label ("SaveMeKeysAsked", save.bxbg);
		nav.crashscreen = Make ("CrashFail", canvas);
		CrashFail fail = nav.crashscreen.AddComponent<CrashFail> ();
		fail.bg = Button ("ResultBg", nav.crashscreen);
		fail.boxbg = Make ("ResultBox", nav.crashscreen);
		fail.charr = Make ("ResultChar", nav.crashscreen);
		fail.charbase = Make ("ResultCharBase", nav.crashscreen);
		fail.homebtn = Button ("HomeButton", fail.boxbg);
		fail.playbtn = Button ("PlayAgainButton", fail.boxbg);
		fail.sharebtn = Button ("ShareButton", fail.boxbg);
		fail.star1 = Make ("Star1", fail.boxbg);
		fail.star2 = Make ("Star2", fail.boxbg);
		fail.star3 = Make ("Star3", fail.boxbg);
		fail._displayscore = Label ("Score", fail.boxbg);
		fail._coinscollected = Label ("CoinsCollected", fail.boxbg);
		// Track 1 selects GameMusic for this scene.
		Common (1);
	}

	/// <summary>
	/// Builds the curved-world runner: four 100-long chunks laid end to end at z 0, 100, 200 and
	/// 300, three cars, and a camera with three image effects.
	/// </summary>
	static void Runner ()
	{
		Make ("SceneManager").AddComponent<Runner_SceneManager> ();
		for (int i = 0; i < 4; i++)
			Box ("Chunk" + i, null, i * 100, 8, 1.2f, 100).AddComponent<Runner_Chunk> ();
		for (int i = 0; i < 3; i++) {
			// All three cars start at z 150, the middle of the second chunk.
			GameObject car = Box ("Car" + i, null, 150, 1, 1, 2);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Runner_Car> ();
		}
		GameObject cam = Make ("MainCamera", null, 0, 5, -10);
		cam.AddComponent<Camera> ();
		// The one placeholder shader is shared by all three effects, and the ramp texture by the
		// colour-correction and grayscale effects.
		Shader shader = Art<Shader> ("ImageEffectShader");
		Texture ramp = Art<Texture> ("Ramp");
		ColorCorrectionEffect color = cam.AddComponent<ColorCorrectionEffect> ();
		color.shader = shader;
		color.textureRamp = ramp;
		cam.AddComponent<EdgeDetectEffect> ().shader = shader;
		GrayscaleEffect gray = cam.AddComponent<GrayscaleEffect> ();
		gray.shader = shader;
		gray.textureRamp = ramp;
	}

	/// <summary>
	/// RTest and CurvePath sit on one object. The control points run P1 (0,0,0), P2 (5,0,10), P3
	/// (10,0,-10), P4 (15,0,0): both ends lie on the x axis while the inner points pull to opposite
	/// sides, giving an S-shaped curve.
	/// </summary>
	static void Path ()
	{
		GameObject path = Make ("Path");
		RTest test = path.AddComponent<RTest> ();
		test.curve = path.AddComponent<CurvePath> ();
		test.p1 = Make ("P1", path, 0, 0, 0).transform;
		test.p2 = Make ("P2", path, 5, 0, 10).transform;
		test.p3 = Make ("P3", path, 10, 0, -10).transform;
		test.p4 = Make ("P4", path, 15, 0, 0).transform;
		Make ("Ball").AddComponent<BallController> ();
	}
}
