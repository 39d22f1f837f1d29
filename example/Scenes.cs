// The scenes and prefabs, built in code as the scripts expect them; placeholder art for the rest.
using UnityEngine;

public static class Scenes
{
	static GameObject Obj(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(string name)
	{
		return Resources.Add(name, new GameObject(name));
	}

	static GameObject Sound(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 0.2f);
		return box;
	}

	static void Camera(string name)
	{
		GameObject cam = Obj(name, 0f, 0f, -10f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 1f;
	}

	public static void MainMenu()
	{
		Camera("Main Camera");

		GameObject fader = Prefab("Fader");
		fader.AddComponent<tk2dSprite>();
		fader.AddComponent<Fader>();

		GameObject block = Obj("Block", 0f, 0f, -1f);
		block.AddComponent<tk2dSprite>();
		Box(block, 4f, 2f);
		block.SetActive(false);

		GameObject controller = Obj("SceneController", 0f, 0f, 0f);
		MenuSceneController menu = controller.AddComponent<MenuSceneController>();
		ChartBoostScript ads = controller.AddComponent<ChartBoostScript>();
		ads.m_goBlock = block;
		menu.m_csCBS = ads;
		menu.m_aGameMusic = Sound("Audio_MusicIntro");
		menu.m_aClick = Sound("Audio_ClickSelect");
		menu.m_goAScream = Sound("Audio_Scream");
		menu.m_goFader = fader;
		menu.m_goEquipPanel = Resources.Load<GameObject>("EquipPanel");

		GameObject input = Obj("InputManager", 0f, 0f, 0f);
		MainMenuInputEventHandler handler = input.AddComponent<MainMenuInputEventHandler>();
		handler.m_scScene = menu;
		input.AddComponent<MainMenuInputManager>().IEH = handler;

		string[] buttons = { "Play", "Equip", "MoreGames", "FreeGames" };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject button = Obj(buttons[i], 0f, 0.2f - 0.3f * i, 0f);
			Box(button, 0.6f, 0.25f);
			button.AddComponent<tk2dSprite>().SetSprite(buttons[i]);
			button.AddComponent<MenuButtons>();
		}

		GameObject title = Obj("Title", 0f, 0.6f, 0f);
		title.AddComponent<tk2dSprite>().SetSprite("Title");
		title.AddComponent<MenuTitle>();
	}

	// Until the game scene is built, it is an empty scene.
	public static void GameScene()
	{
	}

	// Issue 9: the key and lock-pick panels, the interiors, manholes, door numbers and the door sounds.
	static void Doors(SceneController scene, Player player)
	{
		GameObject click = Sound("Audio_ClickSelect"), doorClosed = Sound("Audio_DoorClose");
		GameObject gateClosed = Sound("Audio_GateClose"), manholeOpen = Sound("Audio_ManholeOpen");
		player.m_goADoorOpen = Sound("Audio_DoorOpen");
		player.m_goADoorLocked = Sound("Audio_DoorLocked");
		player.m_goAGateOpen = Sound("Audio_GateOpen");
		player.m_goAGateClosed = scene.m_goAGateClosed = gateClosed;
		player.m_goAManholeOpen = scene.m_goAManholeOpen = manholeOpen;
		player.m_goAManholeClose = Sound("Audio_ManholeClose");
		scene.m_goADoorClosed = doorClosed;

		GameObject keyPanel = Prefab("KeyPanel");
		keyPanel.transform.position = new Vector3(0f, 0f, 5f);
		Child("KeyPanelSceneController", keyPanel, 0f, 0f).AddComponent<KeyPanelSceneController>().m_goAClick = click;
		string[] keyButtons = { "UseKey", "UseLockPick", "ExitKeyPanel" };
		for (int i = 0; i < keyButtons.Length; i++)
			Button(keyButtons[i], keyPanel, -0.6f + 0.6f * i, -0.3f);
		player.m_goKeyPanel = keyPanel;

		GameObject lockPanel = Prefab("LockPickPanel");
		lockPanel.transform.position = new Vector3(0f, 0f, 5f);
		LockSceneController lockScene = Child("LockPickController", lockPanel, 0f, 0f).AddComponent<LockSceneController>();
		lockScene.m_goAClick = click;
		lockScene.m_goAItemPickUp = Sound("Audio_ItemPickUp");
		GameObject[] tumblers = new GameObject[5];
		float[] xs = { 0.453f, 0.283f, 0.118f, -0.051f, -0.22f };
		for (int i = 0; i < 5; i++)
		{
			tumblers[i] = Child("Tumbler" + (i + 1), lockPanel, xs[i], -0.1f);
			tumblers[i].AddComponent<tk2dSprite>().SetSprite("Lock_Tumbler");
			Tumbler tumbler = tumblers[i].AddComponent<Tumbler>();
			tumbler.m_goAClick = click;
			tumbler.m_goAReset = gateClosed;
		}
		lockScene.m_goTumbler1 = tumblers[0];
		lockScene.m_goTumbler2 = tumblers[1];
		lockScene.m_goTumbler3 = tumblers[2];
		lockScene.m_goTumbler4 = tumblers[3];
		lockScene.m_goTumbler5 = tumblers[4];
		GameObject pick = Child("Pick", lockPanel, 0.453f, -0.29f);
		pick.AddComponent<tk2dSprite>().SetSprite("Lock_Pick");
		pick.AddComponent<Pick>().m_goABroken = scene.m_goALockPickBroken = Sound("Audio_KeysDrop");
		lockScene.m_goPick = pick;
		Button("SafeSpriteLockPick", lockPanel, 0f, -0.5f);
		Button("ExitLockPanel", lockPanel, 0.8f, 0.5f);
		lockScene.m_tkmLockPick = Child("LockPicksLabel", lockPanel, -0.8f, 0.5f).AddComponent<tk2dTextMesh>();
		lockScene.m_tkmLocksLeft = Child("LocksLeftLabel", lockPanel, -0.8f, 0.3f).AddComponent<tk2dTextMesh>();
		player.m_goLockPickPanel = lockPanel;

		GameObject manhole = Prefab("Manhole");
		manhole.tag = "Manhole";
		manhole.AddComponent<tk2dSprite>().SetSprite("Manhole_Closed");
		manhole.AddComponent<Manhole>();
		Box(manhole, 0.3f, 0.1f).isTrigger = true;
		GameObject number = Prefab("Number");
		number.tag = "Number";
		number.AddComponent<tk2dSprite>();
		number.AddComponent<Number>();
		foreach (string name in new[] { "Hall", "HallB", "HallC", "Alley", "AlleyDoor", "CityA", "CityADoor" })
		{
			BgImage tile = Resources.Load<GameObject>(name).GetComponent<BgImage>();
			if (tile != null)
			{
				tile.m_goManhole = manhole;
				tile.m_goNumber = number;
			}
		}

		GameObject[] tiles = Interior("Storage", 3);
		StorageGenerator storage = Child("StorageGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<StorageGenerator>();
		storage.m_goLeft = tiles[0];
		storage.m_goDoor = tiles[1];
		storage.m_goRight = tiles[2];
		storage.m_goADoorClosed = doorClosed;
		storage.m_goNPC = scene.m_goNPC;

		tiles = Interior("MarketASet", 3);
		MarketGenerator market = Child("MarketGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<MarketGenerator>();
		market.m_goLeft = tiles[0];
		market.m_goDoor = tiles[1];
		market.m_goRight = tiles[2];
		market.m_goADoorClosed = doorClosed;
		market.m_goNPC = scene.m_goNPC;

		tiles = Interior("LobbySet", 3);
		LobbyGenerator lobby = Child("LobbyGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<LobbyGenerator>();
		lobby.m_goLeft = tiles[0];
		lobby.m_goDoor = tiles[1];
		lobby.m_goRight = tiles[2];
		lobby.m_goADoorClosed = doorClosed;
		lobby.m_goZombie = scene.m_goZombie;
		lobby.m_goNPC = scene.m_goNPC;

		tiles = Interior("HotelRoomASet", 3);
		RoomGenerator room = Child("RoomGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<RoomGenerator>();
		room.m_goLeft = tiles[0];
		room.m_goDoor = tiles[1];
		room.m_goRight = tiles[2];
		room.m_goADoorClosed = doorClosed;
		room.m_goZombie = scene.m_goZombie;
		room.m_goNPC = scene.m_goNPC;

		tiles = Interior("CaveSet", 3);
		CaveGenerator cave = Child("CaveGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<CaveGenerator>();
		cave.m_goLeft = tiles[0];
		cave.m_goDoor = tiles[1];
		cave.m_goRight = tiles[2];
		cave.m_goNPC = scene.m_goNPC;

		tiles = Interior("Sewer", 5);
		SewerGenerator sewer = Child("SewerGenerator", tiles[0].transform.parent.gameObject, 0f, 0f).AddComponent<SewerGenerator>();
		sewer.m_goEnter = tiles[2];
		sewer.m_Pipes = new[] { tiles[0], tiles[1], tiles[3], tiles[4] };
		foreach (GameObject tile in tiles)
			tile.GetComponent<BgImage>().sewer = true;
		sewer.m_goNPC = scene.m_goNPC;
	}

	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static void Button(string name, GameObject panel, float x, float y)
	{
		GameObject button = Child(name, panel, x, y);
		button.AddComponent<tk2dSprite>().SetSprite(name);
		Box(button, 0.4f, 0.2f);
	}

	// An interior: a row of tiles one tile width apart around the set, which the scene spawns at the player.
	static GameObject[] Interior(string name, int count)
	{
		GameObject set = Prefab(name);
		GameObject[] tiles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			tiles[i] = Child(name + "Tile" + i, set, 1.822917f * (i - count / 2), 0f);
			tiles[i].transform.localPosition += new Vector3(0f, 0f, 1f);
			tiles[i].tag = "BG";
			tiles[i].AddComponent<tk2dSprite>();
			tiles[i].AddComponent<BgImage>();
			tiles[i].AddComponent<SetRat>();
		}
		return tiles;
	}
}
