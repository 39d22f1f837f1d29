// The scenes and prefabs, built in code as the scripts expect them; placeholder art for the rest.
using UnityEngine;

/// <summary>
/// Builds both scenes and every prefab the game scripts load, in code: each builder creates
/// objects, places them at a depth, gives them boxes, sprites and script components, and fills the
/// scripts' public fields with the objects they use. Prefab and Sound register objects by name with
/// Resources.Add, so later Resources.Load calls by that name depend on build order: MainMenu
/// registers "Audio_ClickSelect" and "Fader", which GameScene only loads, and within GameScene
/// Tiles, Survival and Combat must run before the builders that load their prefabs. String tables
/// drive SetField and Loot through reflection, so a field name that a script lacks throws at build
/// time.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets the world position on a root object; Part reuses it before attaching a parent.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// The continue screen's offer of coin bundles, before its panel: a "BundlesPanel" of its own, run
	// by BuyController through BuyEventManager, with its confirmation before it.
	static GameObject BuyBundles(GameObject click)
	{
		// Registered as "BuyBundles" but named "BundlesPanel", the same name as the equip panel's
		// sub-panel, so scripts that look up the name find either.
		GameObject offer = Resources.Add("BuyBundles", new GameObject("BundlesPanel"));
		offer.transform.position = new Vector3(0f, 0f, 2f);
		string[] bundles = { "Bundle1", "Bundle2", "Bundle3", "Bundle4", "Exit" };
		// Buttons land at x -2, -1, 0, 1 and 2 (i = 4 puts "Exit" at x 2), all at y 1 and at the
		// offer's z of 2.
		for (int i = 0; i < bundles.Length; i++)
			Button(bundles[i], offer, -2f + i, 1f);
		GameObject confirm = Resources.Add("BuyBundleConfirm", new GameObject("BundleConfirm"));
		confirm.transform.position = new Vector3(0f, 0f, 1f);
		Button("YesBundle", confirm, -0.5f, -2f);
		Button("NoBundle", confirm, 0.5f, -2f);
		// The controller gets the click sound and the confirmation; the handler points at the
		// controller, and the manager at the handler, the same manager-handler-controller chain
		// that MainMenu and EquipPanel build.
		BuyController buy = offer.AddComponent<BuyController>();
		buy.m_goAClick = click;
		buy.m_goBundleConfirm = confirm;
		BuyEventHandler handler = offer.AddComponent<BuyEventHandler>();
		handler.m_scScene = buy;
		offer.AddComponent<BuyEventManager>().IEH = handler;
		return offer;
	}

	/// <summary>
	/// The coordinates are set while the object has no parent, so they are world coordinates;
	/// callers pass absolute depths such as the parent's z.
	/// </summary>
	static GameObject Part(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = Obj(name, x, y, z);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The object is created at the origin, so children placed with Part keep world and local
	/// coordinates equal until the prefab is spawned elsewhere.
	/// </summary>
	static GameObject Prefab(string name)
	{
		return Resources.Add(name, new GameObject(name));
	}

	/// <summary>
	/// Only an AudioSource is added; no clip is assigned here.
	/// </summary>
	static GameObject Sound(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// Every box starts 0.2 deep; callers that must span several depth layers overwrite size
	/// afterwards, as the manhole, crow and rat do.
	/// </summary>
	static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 0.2f);
		return box;
	}

	/// <summary>
	/// At z -10 looking toward the menu at z 0; an orthographic size of 1 shows 2 units of height,
	/// from y -1 to 1.
	/// </summary>
	static void Camera(string name)
	{
		GameObject cam = Obj(name, 0f, 0f, -10f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 1f;
	}

	public static void MainMenu()
	{
		Camera("Main Camera");

		// Registered here and only loaded by GameScene, so GameScene needs MainMenu to have been
		// built first, as Host.Start does.
		GameObject fader = Prefab("Fader");
		fader.AddComponent<tk2dSprite>();
		fader.AddComponent<Fader>();

		// At z -1 it is nearer the camera than the buttons at z 0, and its 4 by 2 box matches the
		// 2-unit view height, so while active it takes the clicks meant for the buttons; it starts
		// inactive and is handed to the controller's ads component.
		GameObject block = Obj("Block", 0f, 0f, -1f);
		block.AddComponent<tk2dSprite>();
		Box(block, 4f, 2f);
		block.SetActive(false);

		GameObject controller = Obj("SceneController", 0f, 0f, 0f);
		MenuSceneController menu = controller.AddComponent<MenuSceneController>();
		ChartBoostScript ads = controller.AddComponent<ChartBoostScript>();
		ads.m_goBlock = block;
		menu.m_csCBS = ads;
		// Registers the click sound that EquipPanel (just below) and GameScene load by name, so
		// this line must come before the EquipPanel call.
		menu.m_aGameMusic = Sound("Audio_MusicIntro");
		menu.m_aClick = Sound("Audio_ClickSelect");
		menu.m_goAScream = Sound("Audio_Scream");
		menu.m_goFader = fader;
		// GameScene calls EquipPanel again, so each scene gets its own copy of the panel and its
		// sub-panels.
		menu.m_goEquipPanel = EquipPanel();

		GameObject input = Obj("InputManager", 0f, 0f, 0f);
		// The input manager gets the handler and the handler gets the menu controller, the chain
		// through which presses reach the scene.
		MainMenuInputEventHandler handler = input.AddComponent<MainMenuInputEventHandler>();
		handler.m_scScene = menu;
		input.AddComponent<MainMenuInputManager>().IEH = handler;

		string[] buttons = { "Play", "Equip", "MoreGames", "FreeGames" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// y = 0.2 - 0.3 i gives Play 0.2, Equip -0.1, MoreGames -0.4 and FreeGames -0.7; the
			// 0.25-high boxes leave 0.05 gaps, and Host.Press projects each centre through the
			// camera to click it.
			GameObject button = Obj(buttons[i], 0f, 0.2f - 0.3f * i, 0f);
			Box(button, 0.6f, 0.25f);
			button.AddComponent<tk2dSprite>().SetSprite(buttons[i]);
			button.AddComponent<MenuButtons>();
		}

		// Placed at y 0.6, above Play, with the sprite named like the object.
		GameObject title = Obj("Title", 0f, 0.6f, 0f);
		title.AddComponent<tk2dSprite>().SetSprite("Title");
		title.AddComponent<MenuTitle>();
	}

	// The world lies at z 15 (player, borders, zombies) before the tiles at z 19, seen by "Main Camera"
	// from z 0; the HUD lies at z 5 (buttons) and 12 (labels and icons), seen by the UI "Camera".
	public static void GameScene()
	{
		GameObject mainCam = Obj("Main Camera", 0f, 0f, 0f);
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>().orthographicSize = 1f;
		MainCameraScript follow = mainCam.AddComponent<MainCameraScript>();
		// The box's centre is offset to z 15, the plane of the player and borders, while the
		// camera itself stays at z 0.
		Box(mainCam, 1f, 1f).center = new Vector3(0f, 0f, 15f);
		// No orthographic size is set on the UI camera; it is passed to the input manager as
		// UI_Camera below.
		GameObject uiCam = Obj("Camera", 0f, 0f, -10f);
		Camera ui = uiCam.AddComponent<Camera>();

		// Loaded, not built: it is the object MainMenu registered, shared here by the player, the
		// scrolling text and the continue screen.
		GameObject click = Resources.Load<GameObject>("Audio_ClickSelect");
		// Each of these sounds is one prefab handed to several scripts (scene controller, player
		// and feet), so changing one changes it for all.
		GameObject pickUp = Sound("Audio_ItemPickUp"), coins = Sound("Audio_CoinsPickUp"), keys = Sound("Audio_KeysPickUp");
		GameObject medi = Sound("Audio_MediUse"), manhole = Sound("Audio_ManholeOpen"), gate = Sound("Audio_GateClose");
		GameObject fadeOut = Prefab("FadeOut");
		fadeOut.AddComponent<tk2dSprite>();
		fadeOut.AddComponent<FaderOut>();

		// A scene object rather than a prefab, starting at volume 0; it becomes the player's step
		// sound.
		GameObject step = Obj("Audio_Step", 0f, 0f, 0f);
		step.AddComponent<AudioSource>().volume = 0f;
		Obj("Audio_TunnelWind", 0f, 0f, 0f).AddComponent<AudioSource>();
		Obj("Audio_WildernessAmbient", 0f, 0f, 0f).AddComponent<AudioSource>();

		GameObject controller = Obj("SceneController", 0f, 0f, 0f);
		SceneController scene = controller.AddComponent<SceneController>();
		// The fader MainMenu registered; the fade-out next to it is built here.
		scene.m_goFader = Resources.Load<GameObject>("Fader");
		scene.m_goFadeOut = fadeOut;
		scene.m_goAMusic = Sound("Audio_GameMusic");
		scene.m_goAItemPickUp = pickUp;
		scene.m_goADoorClosed = Sound("Audio_DoorClose");
		scene.m_goAGateClosed = gate;
		scene.m_goAManholeOpen = manhole;
		scene.m_goALockPickBroken = Sound("Audio_LockPickBroken");
		scene.m_goEquipPanel = EquipPanel();
		// Labels and icons stand at z 12 behind the buttons at z 5, so a press over both reaches
		// the button first.
		scene.m_tkmMoney = Label("Money", -4f, 4.3f);
		scene.m_tkmKey = Label("KeysLabel", -2.8f, 4.3f);
		scene.m_tkmLockPick = Label("LockPicks", -1.6f, 4.3f);
		scene.m_tkmMediKits = Label("MediKits", 8.2f, 1.7f);
		scene.m_tkmPistolBullets = Label("PistolBullets", 3f, 3.4f);
		scene.m_tkmRifleBullets = Label("RifleBullets", 4f, 3.4f);
		scene.m_tkmShotgunBullets = Label("ShotgunBullets", 5f, 3.4f);
		scene.m_goHealthBar = Icon("HealthBar", -6.5f, 4.3f);
		scene.m_goHearthRate = Icon("HeartRate", -8.2f, 4.3f);
		// The heart-rate icon alone among the icons also gets a sprite animator.
		scene.m_goHearthRate.AddComponent<tk2dSpriteAnimator>();
		scene.m_goPistolHealth = Icon("PistolHealth", 3f, 3.8f);
		scene.m_goRifleHealth = Icon("RifleHealth", 4f, 3.8f);
		scene.m_goShotgunHealth = Icon("ShotgunHealth", 5f, 3.8f);
		scene.m_goCrowBarIcon = Icon("CrowBarIcon", -0.4f, 4.3f);
		scene.m_goBoltCutterIcon = Icon("BoltCutterIcon", 0.6f, 4.3f);

		GameObject msg = Prefab("Message");
		msg.AddComponent<tk2dSprite>();
		msg.AddComponent<Message>();
		scene.m_goMessage = msg;

		// The joystick's box is 0.26 square; its safe zone shares its x and y but is moved back to
		// z 6, so the 3 by 2.8 zone catches presses only where no button at z 5 lies.
		GameObject joy = Button("Joy", -7f, -3.5f, 0.26f, 0.26f);
		Button("JoySafeZone", -7f, -3.5f, 3f, 2.8f).transform.position = new Vector3(-7f, -3.5f, 6f);
		Button("Shoot", 7.5f, -3.5f, 1.2f, 1.2f);
		Button("Reload", 5.8f, -4f, 0.8f, 0.8f);
		Button("Knife", 2f, 4.3f, 0.8f, 0.6f);
		scene.m_goPistol = Button("Pistol", 3f, 4.3f, 0.8f, 0.6f);
		scene.m_goRifle = Button("Rifle", 4f, 4.3f, 0.8f, 0.6f);
		scene.m_goShotgun = Button("Shotgun", 5f, 4.3f, 0.8f, 0.6f);
		Button("Pack", 8.2f, 4.3f, 0.8f, 0.8f);
		scene.m_goTent = Button("Rest", 8.2f, 3.2f, 0.8f, 0.8f);
		Button("MedKit", 8.2f, 2.2f, 0.8f, 0.8f);
		scene.m_goBomb = Button("Bomb", 4.5f, -4.2f, 0.8f, 0.8f);
		scene.m_goRepair = Button("Repair", 3.2f, -4.2f, 0.8f, 0.8f);

		// Player, borders and zombies share z 15; the feet and camp collider below are created at
		// that depth too.
		GameObject body = Obj("Player", 0f, -0.03136481f, 15f);
		BoxCollider box = Box(body, 0.3f, 1f);
		// The door triggers lie at y 0.48: the player reaches them by walking up (from y 0.025), not
		// where he stands, so an interior's exit door is not taken as he comes in on it.
		box.center = new Vector3(0f, -0.05f, 0f);
		box.isTrigger = true;
		body.AddComponent<tk2dSprite>();
		body.AddComponent<tk2dSpriteAnimator>();
		Player player = body.AddComponent<Player>();
		// The feet sit 0.28 below the body and carry the pickup and medkit sounds that Player also
		// holds.
		GameObject feet = Obj("PlayerFeet", 0f, -0.28f, 15f);
		feet.transform.parent = body.transform;
		Box(feet, 0.2f, 0.2f).isTrigger = true;
		PlayerFeet pf = feet.AddComponent<PlayerFeet>();
		pf.m_goItemPickUp = pickUp;
		pf.m_goCoinsPickUp = coins;
		pf.m_goKeysPickUp = keys;
		pf.m_goAMediUse = medi;
		// A 0.3 by 0.6 trigger at the body's origin, shorter than the body's 1-unit box.
		GameObject camp = Obj("CampCollider", 0f, 0f, 15f);
		camp.transform.parent = body.transform;
		Box(camp, 0.3f, 0.6f).isTrigger = true;
		camp.AddComponent<CampCollider>();
		player.m_goCampCollider = camp;
		player.m_goAStep = step;
		player.m_goFadeOut = fadeOut;
		player.m_goItemPickUp = pickUp;
		player.m_goCoinsPickUp = coins;
		player.m_goKeysPickUp = keys;
		player.m_goAMediUse = medi;
		player.m_goAManholeOpen = manhole;
		player.m_goAGateClosed = gate;
		player.m_goAClick = click;
		player.m_goAPistol = Sound("Audio_Pistol");
		player.m_goARifle = Sound("Audio_Rifle");
		player.m_goAShotgun = Sound("Audio_Shotgun");
		player.m_goAKnife = Sound("Audio_Knife");
		player.m_goAHit = Sound("Audio_Hit");
		player.m_goDead = Sound("Audio_Dead");
		player.m_goAWpnSwitch = Sound("Audio_WpnSwitch");
		player.m_goAPistolReload = Sound("Audio_PistolReload");
		player.m_goARifleReload = Sound("Audio_RifleReload");
		player.m_goAShotgunReload = Sound("Audio_ShotgunReload");
		player.m_goADoorOpen = Sound("Audio_DoorOpen");
		player.m_goADoorLocked = Sound("Audio_DoorLocked");
		player.m_goAGateOpen = Sound("Audio_GateOpen");
		player.m_goACamp = Sound("Audio_Camp");
		player.m_goAManholeClose = Sound("Audio_ManholeClose");
		// The main camera follows this body.
		follow.m_goPlayer = body;

		GameObject handler = Obj("Handler", 0f, 0f, 0f);
		// The handler acts on the player and knows the joystick; the manager takes presses from
		// the UI camera and passes them to the handler.
		InputEventHandler ieh = handler.AddComponent<InputEventHandler>();
		ieh.m_csplayer = player;
		ieh.m_goJoystick = joy;
		InputEventManager iem = handler.AddComponent<InputEventManager>();
		iem.IEH = ieh;
		iem.UI_Camera = ui;

		GameObject generator = Obj("BgGenerator", 0f, 0f, 0f);
		BgGenerator bg = generator.AddComponent<BgGenerator>();
		// The chained assignment gives one object to both scripts; x ±2.734375 is 1.5 tile widths
		// of 1.822917, the outer edges of the three start tiles centred at -1.82, 0 and 1.82.
		bg.m_goBorderLeft = scene.m_goBorderL = Border("BorderLeft", -2.734375f, generator);
		bg.m_BorderRight = scene.m_goBorderR = Border("BorderRight", 2.734375f, generator);

		GameObject start = Prefab("TheStart");
		StartGenerator sg = start.AddComponent<StartGenerator>();
		// The left, door and right tiles sit one tile width apart; only the middle one is flagged
		// as the start's door tile.
		sg.m_goLeft = StartTile(start, -1.822917f);
		sg.m_goDoor = StartTile(start, 0f);
		sg.m_goRight = StartTile(start, 1.822917f);
		sg.m_goDoor.GetComponent<BgImage>().m_bTheStart = true;

		// ScrollingText, Skip and TextBG are built as scene objects and then parented to the
		// "Text" prefab in one chained assignment; Skip at z 5 is nearer than the text at 6 and
		// its backdrop at 8.
		GameObject text = Prefab("Text");
		GameObject scroll = Obj("ScrollingText", 0f, -3f, 6f);
		scroll.AddComponent<tk2dSprite>();
		scroll.AddComponent<ScrollingText>().m_goAClick = click;
		GameObject skip = Button("Skip", 0f, -4.4f, 1.6f, 0.5f);
		GameObject textBG = Obj("TextBG", 0f, 0f, 8f);
		textBG.AddComponent<tk2dSprite>();
		scroll.transform.parent = skip.transform.parent = textBG.transform.parent = text.transform;
		// Order matters: Tiles registers the items and "Rat" that Loot and Interior load, Survival
		// sets scene.m_goNPC and registers "Explosion", Combat sets scene.m_goZombie, and Doors
		// reads both fields.
		Tiles(sg);
		Survival(scene, player);
		Combat(scene, player);
		Doors(scene, player);
	}

	static tk2dTextMesh Label(string name, float x, float y)
	{
		// z 12 is the HUD's label layer.
		return Obj(name, x, y, 12f).AddComponent<tk2dTextMesh>();
	}

	static GameObject Icon(string name, float x, float y)
	{
		GameObject go = Obj(name, x, y, 12f);
		go.AddComponent<tk2dSprite>();
		return go;
	}

	static GameObject Button(string name, float x, float y, float width, float height)
	{
		// z 5 is the HUD's button layer; the sprite takes the object's name.
		GameObject go = Obj(name, x, y, 5f);
		go.AddComponent<tk2dSprite>().SetSprite(name);
		Box(go, width, height);
		return go;
	}

	static GameObject Border(string name, float x, GameObject generator)
	{
		// A child of the generator at y 0.1 and z 15, the player's plane, with a 0.1 by 2 trigger.
		GameObject go = Part(generator, name, x, 0.1f, 15f);
		Box(go, 0.1f, 2f).isTrigger = true;
		return go;
	}

	// A tile of the start room, tagged "BG" like the level tiles.
	static GameObject StartTile(GameObject start, float x)
	{
		// Loot and the rat are given to these tiles later by Tiles, because the item and rat
		// prefabs are not yet registered when this runs.
		GameObject go = Part(start, "StartTile", x, 0.1f, 19f);
		go.tag = "BG";
		go.AddComponent<tk2dSprite>();
		go.AddComponent<BgImage>();
		go.AddComponent<SetRat>();
		return go;
	}

	// Issue 9: the key and lock-pick panels, the interiors, manholes and door numbers.
	static void Doors(SceneController scene, Player player)
	{
		// The door, gate and manhole sounds stand in GameScene already.
		GameObject click = player.m_goAClick, doorClosed = scene.m_goADoorClosed, gateClosed = scene.m_goAGateClosed;

		// Both lock panels stand at z 4, before the HUD buttons at z 5.
		GameObject keyPanel = Prefab("KeyPanel");
		keyPanel.transform.position = new Vector3(0f, 0f, 4f);
		Part(keyPanel, "KeyPanelSceneController", 0f, 0f, 4f).AddComponent<KeyPanelSceneController>().m_goAClick = click;
		string[] keyButtons = { "UseKey", "UseLockPick", "ExitKeyPanel" };
		// Buttons at x -0.6, 0 and 0.6, y -0.3, each 0.4 by 0.2 at the panel's depth.
		for (int i = 0; i < keyButtons.Length; i++)
			Button(keyButtons[i], keyPanel, -0.6f + 0.6f * i, -0.3f);
		player.m_goKeyPanel = keyPanel;

		GameObject lockPanel = Prefab("LockPickPanel");
		lockPanel.transform.position = new Vector3(0f, 0f, 4f);
		LockSceneController lockScene = Part(lockPanel, "LockPickController", 0f, 0f, 4f).AddComponent<LockSceneController>();
		lockScene.m_goAClick = click;
		lockScene.m_goAItemPickUp = scene.m_goAItemPickUp;
		GameObject[] tumblers = new GameObject[5];
		// The tumblers run right to left about 0.17 apart, so Tumbler1 is the rightmost at 0.453,
		// the x where the pick starts below it.
		float[] xs = { 0.453f, 0.283f, 0.118f, -0.051f, -0.22f };
		for (int i = 0; i < 5; i++)
		{
			tumblers[i] = Part(lockPanel, "Tumbler" + (i + 1), xs[i], -0.1f, 4f);
			tumblers[i].AddComponent<tk2dSprite>().SetSprite("Lock_Tumbler");
			Tumbler tumbler = tumblers[i].AddComponent<Tumbler>();
			tumbler.m_goAClick = click;
			// The reset sound is the gate-closed sound built in GameScene.
			tumbler.m_goAReset = gateClosed;
		}
		lockScene.m_goTumbler1 = tumblers[0];
		lockScene.m_goTumbler2 = tumblers[1];
		lockScene.m_goTumbler3 = tumblers[2];
		lockScene.m_goTumbler4 = tumblers[3];
		lockScene.m_goTumbler5 = tumblers[4];
		GameObject pick = Part(lockPanel, "Pick", 0.453f, -0.29f, 4f);
		pick.AddComponent<tk2dSprite>().SetSprite("Lock_Pick");
		// Registers "Audio_KeysDrop" as the pick's broken sound.
		pick.AddComponent<Pick>().m_goABroken = Sound("Audio_KeysDrop");
		lockScene.m_goPick = pick;
		Button("SafeSpriteLockPick", lockPanel, 0f, -0.5f);
		Button("ExitLockPanel", lockPanel, 0.8f, 0.5f);
		// Both counters stand on the left, 0.2 apart, at the panel's depth.
		lockScene.m_tkmLockPick = Part(lockPanel, "LockPicksLabel", -0.8f, 0.5f, 4f).AddComponent<tk2dTextMesh>();
		lockScene.m_tkmLocksLeft = Part(lockPanel, "LocksLeftLabel", -0.8f, 0.3f, 4f).AddComponent<tk2dTextMesh>();
		player.m_goLockPickPanel = lockPanel;

		// Each interior's generator stands on a child named as NPC.WalkToDoor finds it.
		string[] sets = { "Storage StorageGenerator", "MarketASet MarketGenerator", "LobbySet LobbyGenerator",
			"HotelRoomASet RoomGenerator", "CaveSet CaveGenerator" };
		foreach (string set in sets)
		{
			// Each entry splits into the set prefab's name and the generator's type name; the
			// generator is added by type name and its fields filled by SetField because the types
			// differ.
			string[] w = set.Split(' ');
			// room[0]'s parent is the set prefab, so the generator becomes the set's child at its
			// origin.
			GameObject[] room = Interior(w[0], 3);
			Component generator = Part(room[0].transform.parent.gameObject, w[1], 0f, 0f, 0f).AddComponent(w[1]);
			SetField(generator, "m_goLeft", room[0]);
			SetField(generator, "m_goDoor", room[1]);
			SetField(generator, "m_goRight", room[2]);
			SetField(generator, "m_goNPC", scene.m_goNPC);
			// The cave's generator gets no door-closed sound, and only the lobby and hotel room
			// get the zombie prefab.
			if (w[1] != "CaveGenerator")
				SetField(generator, "m_goADoorClosed", doorClosed);
			if (w[1] == "LobbyGenerator" || w[1] == "RoomGenerator")
				SetField(generator, "m_goZombie", scene.m_goZombie);
		}

		// Five tiles at x -3.65, -1.82, 0, 1.82 and 3.65; the middle one, index 2, is the entry
		// and the other four the pipes.
		GameObject[] tiles = Interior("Sewer", 5);
		SewerGenerator sewer = Part(tiles[0].transform.parent.gameObject, "SewerGenerator", 0f, 0f, 0f).AddComponent<SewerGenerator>();
		sewer.m_goEnter = tiles[2];
		sewer.m_Pipes = new[] { tiles[0], tiles[1], tiles[3], tiles[4] };
		foreach (GameObject tile in tiles)
			tile.GetComponent<BgImage>().sewer = true;
		sewer.m_goNPC = scene.m_goNPC;
	}

	static void Button(string name, GameObject panel, float x, float y)
	{
		// The button takes the panel's depth and a 0.4 by 0.2 box.
		GameObject button = Part(panel, name, x, y, panel.transform.position.z);
		button.AddComponent<tk2dSprite>().SetSprite(name);
		Box(button, 0.4f, 0.2f);
	}

	// An interior: a row of tiles one tile width apart around the set, which the scene spawns at the
	// player (z 18), and its own borders half a tile beyond them, as the street's borders are off.
	static GameObject[] Interior(string name, int count)
	{
		// The set prefab stays at the origin, so its children's coordinates are relative to it
		// when the scene spawns it.
		GameObject set = Prefab(name);
		foreach (string border in new[] { "BorderLeft", "BorderRight" })
		{
			// Borders at ±0.9114585 × count: for 3 tiles ±2.734, for the sewer's 5 ±4.557; z -3
			// puts them at 15, the player's plane, when the set is spawned at z 18.
			GameObject go = Part(set, border, (border == "BorderLeft" ? -0.9114585f : 0.9114585f) * count, 0f, -3f);
			Box(go, 0.1f, 2f).isTrigger = true;
		}
		GameObject[] tiles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Integer division centres the row: for count 3, i - 1 gives -1.82, 0 and 1.82; tile z
			// 1 lands at 19 when spawned at 18, the level tiles' depth.
			tiles[i] = Part(set, name + "Tile" + i, 1.822917f * (i - count / 2), 0f, 1f);
			tiles[i].tag = "BG";
			tiles[i].AddComponent<tk2dSprite>();
			// Loot and the "Rat" load need Tiles to have run first, which GameScene's call order
			// ensures.
			Loot(tiles[i].AddComponent<BgImage>());
			tiles[i].AddComponent<SetRat>().m_goRat = Resources.Load<GameObject>("Rat");
		}
		return tiles;
	}

	// The items that BgImage drops, named as PlayerFeet and Player.PickItem match their copies;
	// "Field=Name" where BgImage's field is named otherwise.
	static readonly string[] s_items = { "AmmoBox", "Bottle", "CanGoods", "Medicine", "MedicineKit=MediKit",
		"Paper", "Pistol", "Rifle", "Shotgun", "Wallet", "Coins", "Cash", "CashRoll", "Key",
		"RifleBullets=RifleClip", "PistolBullets=PistolClip", "ShotgunBullets=ShotgunClip", "LockPick", "Rope",
		"Wood", "Lighter", "Needle", "Apple", "Soda", "Pizza", "Bomb", "Chemicals", "Electronics", "Tools",
		"CrowBar", "BoltCutter", "SnackBar", "News1", "News2", "News3", "News4", "News5", "News6", "News7",
		"News8", "News9" };

	// Issue 7, job 3: the items, crows, rats, the leaf and the level tiles that BgGenerator loads.
	static void Tiles(StartGenerator sg)
	{
		foreach (string item in s_items)
		{
			// IndexOf returns -1 when there is no '=', so the whole entry is kept: "Apple" gives
			// "Apple", "MedicineKit=MediKit" gives "MediKit".
			string name = item.Substring(item.IndexOf('=') + 1);
			GameObject go = Prefab(name);
			go.tag = "Item";
			go.AddComponent<tk2dSprite>().SetSprite(name);
			Box(go, 0.2f, 0.2f).isTrigger = true;
		}

		GameObject manhole = Prefab("Manhole");
		manhole.tag = "Manhole";
		manhole.AddComponent<tk2dSprite>().SetSprite("Manhole_Closed");
		manhole.AddComponent<Manhole>();
		// Like a door's trigger, it reaches from the tiles (z 19) to the player (z 15): his feet find
		// it as he walks down onto it.
		BoxCollider hole = Box(manhole, 0.3f, 0.1f);
		// Box's 0.2 depth is replaced by 2, centred 4 nearer than the manhole: spawned at z 19,
		// the box spans 14 to 16 and so holds the player's z 15.
		hole.size = new Vector3(0.3f, 0.1f, 2f);
		hole.center = new Vector3(0f, 0f, -4f);
		hole.isTrigger = true;
		GameObject number = Prefab("Number");
		number.tag = "Number";
		number.AddComponent<tk2dSprite>();
		number.AddComponent<Number>();

		GameObject crow = Prefab("Crow");
		crow.tag = "Crow";
		crow.AddComponent<tk2dSpriteAnimator>();
		// The crow's box is 10 deep, and the rat's below 2 deep, so each spans several depth
		// layers.
		Box(crow, 0.6f, 2f).size = new Vector3(0.6f, 2f, 10f);
		crow.AddComponent<Crows>().m_goACrow = Sound("Audio_Crows");

		GameObject rat = Prefab("Rat");
		rat.tag = "Rat";
		rat.AddComponent<tk2dSpriteAnimator>();
		Box(rat, 0.3f, 0.6f).size = new Vector3(0.3f, 0.6f, 2f);
		rat.AddComponent<Rats>().m_goARat = Sound("Audio_Rats");

		GameObject leaf = Prefab("Leaf");
		// The leaf prefab stands at y 1.1 and z 14, one layer before the world.
		leaf.transform.position = new Vector3(0f, 1.1f, 14f);
		leaf.AddComponent<tk2dSpriteAnimator>();
		leaf.AddComponent<Leaf>();

		string[] tiles = { "Alley", "AlleyDoor", "RoofTop", "CityA", "CityADoor", "RoadA", "PathA", "RailRoadA",
			"TramsRoadA", "Hall", "HallB", "HallC" };
		foreach (string name in tiles)
		{
			// The first tile of a row stays where the prefab is: the player's start points sit
			// 1.2 inside it on either side (and on the rooftop's door tile at index 5).
			GameObject go = Prefab(name);
			go.transform.position = new Vector3(-3.865f, 0.1f, 19f);
			go.tag = "BG";
			go.AddComponent<tk2dSprite>();
			BgImage bg = go.AddComponent<BgImage>();
			Loot(bg);
			// True for RoadA, RailRoadA, TramsRoadA and PathA, false for the other eight tiles.
			bg.m_bIsRoad = name.Contains("Road") || name == "PathA";
			go.AddComponent<SetCrow>().m_goCrow = crow;
			go.AddComponent<SetRat>().m_goRat = rat;
		}

		// The start tiles were built before the items and "Rat" existed, so they get them only
		// now.
		foreach (GameObject go in new[] { sg.m_goLeft, sg.m_goDoor, sg.m_goRight })
		{
			Loot(go.GetComponent<BgImage>());
			go.GetComponent<SetRat>().m_goRat = rat;
		}
	}

	/// <summary>Gives a tile's BgImage the items, manhole and door number that it drops.</summary>
	static void Loot(BgImage bg)
	{
		foreach (string item in s_items)
		{
			// The field is "m_go" and the part before '=', the prefab the part after:
			// "MedicineKit=MediKit" sets m_goMedicineKit to "MediKit"; without '=' both parts are
			// the same word.
			string[] w = item.Split('=');
			// GetField returns null for a field BgImage lacks, so a wrong table entry throws here.
			typeof(BgImage).GetField("m_go" + w[0]).SetValue(bg, Resources.Load<GameObject>(w[w.Length - 1]));
		}
		// Loaded by name, so the manhole and number prefabs must be registered before any tile
		// gets its loot; Tiles registers them first.
		bg.m_goManhole = Resources.Load<GameObject>("Manhole");
		bg.m_goNumber = Resources.Load<GameObject>("Number");
	}

	// ---- The equip panel (shop, crafting, options, stats, bundles) and its sub-panels ----

	// Button slots left and right of the menu's buttons, which stand in the middle column.
	static Vector3 ShopSlot(int i)
	{
		// i % 8 picks the column and i / 8 the row, 0.35 apart: slot 21 is x 0.9, y 0.1; slot 26
		// is x -0.9, y -0.25.
		float[] xs = { -1.6f, -1.25f, -0.9f, -0.55f, 0.55f, 0.9f, 1.25f, 1.6f };
		return new Vector3(xs[i % 8], 0.8f - 0.35f * (i / 8), 0f);
	}

	static GameObject ShopPart(GameObject parent, string name, Vector3 at)
	{
		// x and y are world values; only z is offset from the parent, so a positive z puts the
		// part behind its parent.
		GameObject go = Part(parent, name, at.x, at.y, parent.transform.position.z + at.z);
		go.AddComponent<tk2dSprite>().SetSprite(name);
		return go;
	}

	static GameObject ShopButton(GameObject parent, string name, Vector3 at)
	{
		GameObject go = ShopPart(parent, name, at);
		Box(go, 0.3f, 0.3f);
		return go;
	}

	static tk2dTextMesh ShopLabel(GameObject parent, string name, Vector3 at)
	{
		// A label shares its button's slot and depth, so it is drawn over the button.
		return Part(parent, name, at.x, at.y, parent.transform.position.z).AddComponent<tk2dTextMesh>();
	}

	// A sub-panel at depth z (6 for panels, 4 for pop-ups over them) with its buttons in the slots
	// from the first on; pop-ups take slots that no other pop-up or panel button takes. Its backdrop,
	// just behind its buttons, takes the clicks that would reach the panel under it.
	static GameObject SubPanel(string name, float z, int first, params string[] buttons)
	{
		// Sub-panels are registered prefabs at x, y 0 and the given depth.
		GameObject panel = Prefab(name);
		panel.transform.position = new Vector3(0f, 0f, z);
		// The backdrop, at z + 0.5, is 4 by 2 like the other blockers in this file.
		Box(ShopPart(panel, name + "BG", new Vector3(0f, 0f, 0.5f)), 4f, 2f);
		for (int i = 0; i < buttons.Length; i++)
			ShopButton(panel, buttons[i], ShopSlot(first + i));
		return panel;
	}

	static void SetField(object target, string field, object value)
	{
		// GetField finds public fields only and returns null for a name the type lacks, so a
		// misspelt name throws.
		target.GetType().GetField(field).SetValue(target, value);
	}

	// The stats panel: StatsFiller with its labels, stars, clippings News1..9 and the clipping "News".
	static GameObject StatsPanel()
	{
		// Exit takes slot 0, so the clippings start at slot 1.
		GameObject panel = SubPanel("StatsPanel", 6f, 0, "Exit");
		StatsFiller stats = panel.AddComponent<StatsFiller>();
		string[] labels = { "Encounters", "Kills", "MoneyCollected", "Towns", "MostKills" };
		for (int i = 0; i < labels.Length; i++)
			SetField(stats, "m_tkm" + labels[i], ShopLabel(panel, "Stats_" + labels[i], new Vector3(-0.4f * i, -0.9f, 0f)));
		for (int i = 1; i <= 4; i++)
			SetField(stats, "m_goStar" + i, ShopPart(panel, "Star" + i, new Vector3(0.2f * i, -0.9f, 0f)));
		for (int i = 1; i <= 9; i++)
		{
			// News1..9 take slots 1 to 9 (News9 at x -1.25, y 0.45) and start hidden.
			GameObject clip = ShopButton(panel, "News" + i, ShopSlot(i));
			clip.SetActive(false);
			SetField(stats, "m_goNews" + i, clip);
		}
		// Offset -0.5 in z, it stands nearer than the panel's buttons.
		stats.m_goNews = ShopButton(panel, "News", new Vector3(1.2f, 0f, -0.5f));
		stats.m_goNews.SetActive(false);
		return panel;
	}

	// Each shop item: its button, count label, price tag (or "-") and lock (or "-").
	static readonly string[] s_shopItems =
	{
		"Keys m_goKeys m_tkmKeys m_tkmPriceKeys -",
		"MediKit m_goMediKits m_tkmMedKits m_tkmPriceMedikits -",
		"Medicine m_goMedicine m_tkmMedicine m_tkmPriceMedicine m_goLockedMeds",
		"Bottle m_goBottles m_tkmBottles - -",
		"Pistol_Bullets m_goPistolBullets m_tkmPistolBullets m_tkmPricePistolB -",
		"Rifle_Bullets m_goRifleBullets m_tkmRifleBullets m_tkmPriceRifleB -",
		"Shotgun_Bullets m_goShotgunBullets m_tkmShotgunBullets m_tkmPriceShotgunB -",
		"PistolBuy m_goPistol m_tkmPistols m_tkmPricePistol m_goLockedPistol",
		"RifleBuy m_goRifle m_tkmRifles m_tkmPriceRifle m_goLockedRifle",
		"ShotgunBuy m_goShotgun m_tkmShotguns m_tkmPriceShotgun m_goLockedShotgun",
		"Lighter m_goLighter m_tkmLighters m_tkmPriceLighters m_goLockedLighter",
		"Camp m_goCamp m_tkmCamps - -",
		"Cans m_goCans m_tkmCans m_tkmPriceCans -",
		"Rope m_goRope m_tkmRopes m_tkmPriceRopes m_goLockedRope",
		"Paper m_goPaper m_tkmPaper - -",
		"Wood m_goWood m_tkmWood - -",
		"Needle m_goNeedle m_tkmNeedle m_tkmPriceNeedles m_goLockedNeedle",
		"BombItem m_goBomb m_tkmBomb m_tkmPriceBomb m_goLockedBomb",
		"Electronics m_goElectronics m_tkmElectronics - -",
		"Chemicals m_goChemical m_tkmChemical m_tkmPriceChemicals m_goLockedChemicals",
		"Tools m_goTools m_tkmTools m_tkmPriceTools m_goLockedRepair",
	};

	// The equip panel, registered as "EquipPanel"; spawned at z 8 over the menu.
	static GameObject EquipPanel()
	{
		// Spawned at z 8, behind its sub-panels at 6 and their pop-ups at 4.
		GameObject panel = Prefab("EquipPanel");
		panel.transform.position = new Vector3(0f, 0f, 8f);
		GameObject controller = Part(panel, "EquipSceneController", 0f, 0f, 8f);
		EquipSceneController equip = controller.AddComponent<EquipSceneController>();

		for (int i = 0; i < s_shopItems.Length; i++)
		{
			// Each row splits into the sprite name, the button field, the count field, the price
			// field and the lock field; item i takes slot i, so the 21 rows fill slots 0 to 20.
			string[] w = s_shopItems[i].Split(' ');
			SetField(equip, w[1], ShopButton(panel, w[0], ShopSlot(i)));
			SetField(equip, w[2], ShopLabel(panel, w[0] + "_Qty", ShopSlot(i)));
			if (w[3] != "-")
				SetField(equip, w[3], ShopPart(panel, w[0] + "_Price", ShopSlot(i)));
			if (w[4] != "-")
			{
				// A lock lies over its item and takes its clicks while it shows.
				GameObject padlock = ShopButton(panel, w[4].Substring(4), ShopSlot(i) + new Vector3(0f, 0f, -0.5f));
				padlock.SetActive(false);
				SetField(equip, w[4], padlock);
			}
		}
		// Slot 21 is the first past the items; the weapon health bars take slots 7, 8 and 9, over
		// the pistol, rifle and shotgun buttons.
		equip.m_tkmMoney = ShopLabel(panel, "Money_Qty", ShopSlot(21));
		equip.m_goPistolHealth = ShopPart(panel, "PistolHealth", ShopSlot(7));
		equip.m_goRifleHealth = ShopPart(panel, "RifleHealth", ShopSlot(8));
		equip.m_goShotgunHealth = ShopPart(panel, "ShotgunHealth", ShopSlot(9));
		equip.m_goNotes = ShopPart(panel, "Notes", ShopSlot(22));
		string[] buttons = { "Stats", "Options", "Buy_Coins", "Free_Coins", "Quit", "ExitPanel" };
		for (int i = 0; i < buttons.Length; i++)
			ShopButton(panel, buttons[i], ShopSlot(26 + i));

		// At z 8 - 7 = 1 it is the panel's nearest part and takes every click while active; it
		// starts inactive.
		GameObject blocker = ShopPart(panel, "VideoBlocker", new Vector3(0f, 0f, -7f));
		Box(blocker, 4f, 2f);
		blocker.SetActive(false);
		equip.m_goVideoBlocker = blocker;
		ChartBoostScript ads = controller.AddComponent<ChartBoostScript>();
		ads.m_bCacheVideo = true;
		ads.m_goBlock = blocker;
		equip.m_csChartboost = ads;

		EquipEventHandler handler = panel.AddComponent<EquipEventHandler>();
		handler.m_scScene = equip;
		panel.AddComponent<EquipEventManager>().IEH = handler;

		// Loaded from MainMenu's registration, made before MainMenu calls this method.
		equip.m_goAClick = Resources.Load<GameObject>("Audio_ClickSelect");
		equip.m_goAItemDrop = Sound("Audio_ItemDrop");
		equip.m_goOptionsPanel = SubPanel("OptionsPanel", 6f, 0, "Music", "SFX", "Hints", "RateUs", "LikeUs", "Reset", "Help", "ShareGame", "Exit");
		equip.m_goStatsPanel = StatsPanel();
		equip.m_goBundlesPanel = SubPanel("BundlesPanel", 6f, 0, "Bundle1", "Bundle2", "Bundle3", "Bundle4", "Exit");
		equip.m_goBundleConfirm = SubPanel("BundleConfirm", 4f, 32, "YesBundle", "NoBundle");
		equip.m_goResetConfirm = SubPanel("ResetConfirm", 4f, 34, "YesReset", "NoReset");
		equip.m_goQuitConfirm = SubPanel("QuitConfirm", 4f, 36, "YesQuit", "NoQuit");
		equip.m_goHelp = SubPanel("Help", 4f, 24, "Exit");
		equip.m_goMoreCoins = SubPanel("MoreCoins", 4f, 38, "YesMore", "NoMore");
		equip.m_goNoVideos = SubPanel("NoVideos", 4f, 25, "Exit");
		return panel;
	}

	// Combat: the zombie with its feet and vomit trigger, bullets, shells, corpse, vomit and their
	// sounds; the drops are the items registered by name.
	static void Combat(SceneController scene, Player player)
	{
		// All three bullet prefabs are built alike, each registered under its own name.
		player.m_goBullet = Bullet("PlayerBullet");
		player.m_goRifleBullet = Bullet("RifleBullet");
		player.m_goShotgunBullet = Bullet("ShotgunBullet");
		GameObject shell = Prefab("Shell");
		shell.AddComponent<tk2dSprite>();
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<Shell>();
		// One shell prefab serves all three weapons.
		player.m_goPistolShell = player.m_goRifleShell = player.m_goShotgunShell = shell;

		GameObject vomit = Prefab("Vomit");
		vomit.AddComponent<tk2dSprite>();
		Box(vomit, 0.1f, 0.6f).isTrigger = true;
		vomit.AddComponent<Vomit>().m_goAHit = Sound("Audio_VomitHit");

		GameObject death = Prefab("ZombieDeath");
		death.AddComponent<tk2dSprite>();
		death.AddComponent<tk2dSpriteAnimator>();
		Box(death, 0.4f, 0.1f).isTrigger = true;
		death.AddComponent<SimpleAnimation>();

		GameObject zombie = Prefab("Zombie");
		zombie.tag = "Zombie";
		zombie.transform.position = new Vector3(0f, 0f, 15f);
		BoxCollider box = Box(zombie, 0.3f, 0.3f);
		box.isTrigger = true;
		// The zombie's 0.3 square box is raised 0.15, so it runs from its origin up to y 0.3.
		box.center = new Vector3(0f, 0.15f, 0f);
		zombie.AddComponent<tk2dSprite>();
		zombie.AddComponent<tk2dSpriteAnimator>();
		Zombie z = zombie.AddComponent<Zombie>();
		z.m_goZombieDeath = death;
		z.m_goVomit = vomit;
		z.m_goAZombieVomit = Sound("Audio_ZombieVomit");
		z.m_goAZombieAttack = Sound("Audio_ZombieAttack");
		// The attack, scream and hit sounds carry tags as well as names.
		z.m_goAZombieAttack.tag = "ZAttack";
		z.m_goAZombieScream = Sound("Audio_ZombieScream");
		z.m_goAZombieScream.tag = "Scream";
		z.m_goAHitSplat = Sound("Audio_HitSplat");
		z.m_goAHitSplat.tag = "ZHit";
		z.m_goAMoneyDrop = Sound("Audio_MoneyDrop");
		z.m_goAKeyDrop = Sound("Audio_KeyDrop");
		z.m_goAItemDrop = Sound("Audio_ItemDrop");
		// Drops are the item prefabs Tiles registered; "PistolClip" and the other clips are the
		// names after '=' in s_items.
		z.m_goKey = Resources.Load<GameObject>("Key");
		z.m_goWallet = Resources.Load<GameObject>("Wallet");
		z.m_goCoins = Resources.Load<GameObject>("Coins");
		z.m_goCash = Resources.Load<GameObject>("Cash");
		z.m_goCashRoll = Resources.Load<GameObject>("CashRoll");
		z.m_goPistolAmmo = Resources.Load<GameObject>("PistolClip");
		z.m_goRifleAmmo = Resources.Load<GameObject>("RifleClip");
		z.m_goShotgunAmmo = Resources.Load<GameObject>("ShotgunClip");
		z.m_goLighter = Resources.Load<GameObject>("Lighter");
		z.m_goNeedle = Resources.Load<GameObject>("Needle");
		z.m_goLockPicks = Resources.Load<GameObject>("LockPick");
		z.m_goTools = Resources.Load<GameObject>("Tools");
		ZombieFeet feet = TriggerPart(zombie, "ZombieFeet", 0f, 0f, 0.2f, 0.05f).AddComponent<ZombieFeet>();
		// "Explosion" is registered by Survival, which GameScene runs before Combat.
		feet.m_goExplosion = Resources.Load<GameObject>("Explosion");
		feet.m_goAExplosion = Sound("Audio_Explosion");
		// In front of the zombie (sprites face left): the player walking into it makes it vomit.
		z.m_goVomitCollider = TriggerPart(zombie, "VomitCollider", -1f, 0.15f, 2f, 0.3f);
		z.m_goVomitCollider.AddComponent<VomitCollider>();
		z.m_goVomitCollider.SetActive(false);
		scene.m_goZombie = zombie;
	}

	static GameObject Bullet(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<tk2dSprite>();
		Box(go, 0.1f, 0.05f).isTrigger = true;
		go.AddComponent<PlayerBullet>();
		return go;
	}

	// A child at the parent with a trigger box, centred x, y from it.
	static GameObject TriggerPart(GameObject parent, string name, float x, float y, float width, float height)
	{
		// The child takes the parent's world position, so it sits at the parent's origin and x, y
		// move only the box's centre.
		Vector3 at = parent.transform.position;
		GameObject go = Part(parent, name, at.x, at.y, at.z);
		BoxCollider box = Box(go, width, height);
		box.isTrigger = true;
		box.center = new Vector3(x, y, 0f);
		return go;
	}

	// Survival: the camp fire, the bomb and its blast, the player's death, the visitor with his dialog
	// and farewell, and the continue panel with its coin-bundle offer.
	// Dialog and panel lie before the HUD buttons (z 4 and 3) for the UI "Camera".
	static void Survival(SceneController scene, Player player)
	{
		GameObject click = Resources.Load<GameObject>("Audio_ClickSelect");

		// The camp stands 0.2 below the world's origin line at z 15, with a 0.4 by 0.3 trigger.
		GameObject camp = Prefab("RestCamp");
		camp.transform.position = new Vector3(0f, -0.2f, 15f);
		camp.AddComponent<tk2dSprite>().SetSprite("RestCamp");
		Box(camp, 0.4f, 0.3f).isTrigger = true;
		scene.m_goRestCamp = camp;

		// Planted 0.4 below the player: its box reaches up to the feet of the player and of zombies.
		GameObject bomb = Prefab("ArmedBomb");
		bomb.AddComponent<tk2dSprite>().SetSprite("ArmedBomb");
		BoxCollider fuse = Box(bomb, 0.2f, 0.3f);
		// Centred 0.35 up, the 0.3-high box spans 0.2 to 0.5 above the bomb's origin.
		fuse.center = new Vector3(0f, 0.35f, 0f);
		fuse.isTrigger = true;
		player.m_goArmedBomb = bomb;

		// Zombie feet set it off: the blast hits zombies, its "ExploPlayer" the player.
		GameObject blast = Prefab("Explosion");
		blast.AddComponent<tk2dSprite>();
		blast.AddComponent<tk2dSpriteAnimator>();
		blast.AddComponent<SimpleAnimation>();
		Box(blast, 1.2f, 1f).isTrigger = true;
		// The player's part of the blast is a 0.6 square at its centre, smaller than the 1.2 by 1
		// box for zombies.
		Box(Part(blast, "ExploPlayer", 0f, 0f, 0f), 0.6f, 0.6f).isTrigger = true;

		GameObject death = Prefab("PlayerDeath");
		death.AddComponent<tk2dSprite>();
		death.AddComponent<tk2dSpriteAnimator>();
		death.AddComponent<PlayerDeath>();
		player.m_goPlayerDeath = death;

		GameObject farewell = Prefab("Farewell");
		// Farewell and the dialog share z 4 with the lock panels.
		farewell.transform.position = new Vector3(0f, 0f, 4f);
		farewell.AddComponent<tk2dSprite>().SetSprite("Farewell");
		farewell.AddComponent<Farewell>();

		GameObject dialog = Prefab("NPCDialog");
		dialog.transform.position = new Vector3(0f, 0f, 4f);
		NPCDialog talk = dialog.AddComponent<NPCDialog>();
		talk.m_goAClick = click;
		talk.m_goFarewell = farewell;
		Part(dialog, "DialogBG", 0f, 0.5f, 4f).AddComponent<tk2dSprite>();
		// The close button is at y -1.8, 0.5 high and 1.2 wide, with the "Button_Next" sprite.
		GameObject close = Part(dialog, "CloseDialog", 0f, -1.8f, 4f);
		close.AddComponent<tk2dSprite>().SetSprite("Button_Next");
		Box(close, 1.2f, 0.5f);

		GameObject npc = Prefab("NPC");
		npc.tag = "NPC";
		npc.transform.position = new Vector3(0f, -0.1f, 15f);
		npc.AddComponent<tk2dSprite>();
		npc.AddComponent<tk2dSpriteAnimator>();
		Box(npc, 0.3f, 1f).isTrigger = true;
		npc.AddComponent<NPC>().m_goNPCDialog = dialog;
		// Doors hands this NPC prefab to every interior generator, so Survival must run before
		// Doors.
		scene.m_goNPC = npc;

		GameObject panel = Prefab("Continue");
		// The controller and both buttons stand at z 3; the bundle offer at 2 and its confirmation
		// at 1 lie nearer.
		ContinueSceneController cont = Part(panel, "ContinueSceneController", 0f, 0f, 3f).AddComponent<ContinueSceneController>();
		cont.m_goBuyBundle = BuyBundles(click);
		cont.m_goAClick = click;
		foreach (string name in new[] { "YesContinue", "NoContinue" })
		{
			// YesContinue at x -1.5 and NoContinue at 1.5, both at y -1 with 1.6 by 0.6 boxes.
			GameObject button = Part(panel, name, name == "YesContinue" ? -1.5f : 1.5f, -1f, 3f);
			button.AddComponent<tk2dSprite>().SetSprite(name);
			Box(button, 1.6f, 0.6f);
		}
		scene.m_goContinue = panel;
	}
}
