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
}
