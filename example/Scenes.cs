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
		menu.m_goEquipPanel = EquipPanel();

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

	// ---- The equip panel (shop, crafting, options, stats, bundles) and its sub-panels ----

	// Button slots left and right of the menu's buttons, which stand in the middle column.
	static Vector3 ShopSlot(int i)
	{
		float[] xs = { -1.6f, -1.25f, -0.9f, -0.55f, 0.55f, 0.9f, 1.25f, 1.6f };
		return new Vector3(xs[i % 8], 0.8f - 0.35f * (i / 8), 0f);
	}

	static GameObject ShopPart(GameObject parent, string name, Vector3 at)
	{
		GameObject go = Obj(name, at.x, at.y, parent.transform.position.z + at.z);
		go.transform.parent = parent.transform;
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
		GameObject go = Obj(name, at.x, at.y, parent.transform.position.z);
		go.transform.parent = parent.transform;
		return go.AddComponent<tk2dTextMesh>();
	}

	// A sub-panel at depth z (6 for panels, 4 for pop-ups over them) with its buttons in the slots
	// from the first on; pop-ups take slots that no other pop-up or panel button takes.
	static GameObject SubPanel(string name, float z, int first, params string[] buttons)
	{
		GameObject panel = Prefab(name);
		panel.transform.position = new Vector3(0f, 0f, z);
		for (int i = 0; i < buttons.Length; i++)
			ShopButton(panel, buttons[i], ShopSlot(first + i));
		return panel;
	}

	static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	// The stats panel: StatsFiller with its labels, stars, clippings News1..9 and the clipping "News".
	static GameObject StatsPanel()
	{
		GameObject panel = SubPanel("StatsPanel", 6f, 0, "Exit");
		StatsFiller stats = panel.AddComponent<StatsFiller>();
		string[] labels = { "Encounters", "Kills", "MoneyCollected", "Towns", "MostKills" };
		for (int i = 0; i < labels.Length; i++)
			SetField(stats, "m_tkm" + labels[i], ShopLabel(panel, "Stats_" + labels[i], new Vector3(-0.4f * i, -0.9f, 0f)));
		for (int i = 1; i <= 4; i++)
			SetField(stats, "m_goStar" + i, ShopPart(panel, "Star" + i, new Vector3(0.2f * i, -0.9f, 0f)));
		for (int i = 1; i <= 9; i++)
		{
			GameObject clip = ShopButton(panel, "News" + i, ShopSlot(i));
			clip.SetActive(false);
			SetField(stats, "m_goNews" + i, clip);
		}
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
		GameObject panel = Prefab("EquipPanel");
		panel.transform.position = new Vector3(0f, 0f, 8f);
		GameObject controller = Obj("EquipSceneController", 0f, 0f, 8f);
		controller.transform.parent = panel.transform;
		EquipSceneController equip = controller.AddComponent<EquipSceneController>();

		for (int i = 0; i < s_shopItems.Length; i++)
		{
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
		equip.m_tkmMoney = ShopLabel(panel, "Money_Qty", ShopSlot(21));
		equip.m_goPistolHealth = ShopPart(panel, "PistolHealth", ShopSlot(7));
		equip.m_goRifleHealth = ShopPart(panel, "RifleHealth", ShopSlot(8));
		equip.m_goShotgunHealth = ShopPart(panel, "ShotgunHealth", ShopSlot(9));
		equip.m_goNotes = ShopPart(panel, "Notes", ShopSlot(22));
		string[] buttons = { "Stats", "Options", "Buy_Coins", "Free_Coins", "Quit", "ExitPanel" };
		for (int i = 0; i < buttons.Length; i++)
			ShopButton(panel, buttons[i], ShopSlot(26 + i));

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
}
