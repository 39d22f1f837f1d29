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

	// Combat: the zombie with its feet and vomit trigger, bullets, shells, corpse, vomit and their
	// sounds; the drops are the items registered by name.
	static void Combat(SceneController scene, Player player)
	{
		player.m_goBullet = Bullet("PlayerBullet");
		player.m_goRifleBullet = Bullet("RifleBullet");
		player.m_goShotgunBullet = Bullet("ShotgunBullet");
		GameObject shell = Prefab("Shell");
		shell.AddComponent<tk2dSprite>();
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<Shell>();
		player.m_goPistolShell = player.m_goRifleShell = player.m_goShotgunShell = shell;
		player.m_goAPistol = Sound("Audio_Pistol");
		player.m_goARifle = Sound("Audio_Rifle");
		player.m_goAShotgun = Sound("Audio_Shotgun");
		player.m_goAPistolReload = Sound("Audio_PistolReload");
		player.m_goARifleReload = Sound("Audio_RifleReload");
		player.m_goAShotgunReload = Sound("Audio_ShotgunReload");
		player.m_goAClick = Sound("Audio_Click");
		player.m_goAKnife = Sound("Audio_Knife");
		player.m_goAWpnSwitch = Sound("Audio_WpnSwitch");
		player.m_goAHit = Sound("Audio_PlayerHit");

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
		box.center = new Vector3(0f, 0.15f, 0f);
		zombie.AddComponent<tk2dSprite>();
		zombie.AddComponent<tk2dSpriteAnimator>();
		Zombie z = zombie.AddComponent<Zombie>();
		z.m_goZombieDeath = death;
		z.m_goVomit = vomit;
		z.m_goAZombieVomit = Sound("Audio_ZombieVomit");
		z.m_goAZombieAttack = Sound("Audio_ZombieAttack");
		z.m_goAZombieAttack.tag = "ZAttack";
		z.m_goAZombieScream = Sound("Audio_ZombieScream");
		z.m_goAZombieScream.tag = "Scream";
		z.m_goAHitSplat = Sound("Audio_HitSplat");
		z.m_goAHitSplat.tag = "ZHit";
		z.m_goAMoneyDrop = Sound("Audio_MoneyDrop");
		z.m_goAKeyDrop = Sound("Audio_KeyDrop");
		z.m_goAItemDrop = Sound("Audio_ItemDrop");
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
		ZombieFeet feet = Child(zombie, "ZombieFeet", 0f, 0f, 0.2f, 0.05f).AddComponent<ZombieFeet>();
		feet.m_goExplosion = Resources.Load<GameObject>("Explosion");
		feet.m_goAExplosion = Resources.Load<GameObject>("Audio_Explosion");
		// In front of the zombie (sprites face left): the player walking into it makes it vomit.
		z.m_goVomitCollider = Child(zombie, "VomitCollider", -1f, 0.15f, 2f, 0.3f);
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

	static GameObject Child(GameObject parent, string name, float x, float y, float width, float height)
	{
		Vector3 at = parent.transform.position;
		GameObject go = Obj(name, at.x, at.y, at.z);
		go.transform.parent = parent.transform;
		BoxCollider box = Box(go, width, height);
		box.isTrigger = true;
		box.center = new Vector3(x, y, 0f);
		return go;
	}
}
