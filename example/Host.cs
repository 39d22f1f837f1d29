// The host: plays the engine's part. It registers the scenes, loads MainMenu, steps frames and
// runs typed commands, one a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	static Vector3 s_pointer;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
		// The engine writes PlayerPrefs as the application quits.
		PlayerPrefs.Save();
	}

	/// <summary>Registers the scenes, loads MainMenu and runs its first frame.</summary>
	public static void Start()
	{
		Scene("MainMenu", Scenes.MainMenu);
		Scene("GameScene", Scenes.GameScene);
		Application.LoadLevel("MainMenu");
		Engine.Step();
		Engine.Step();
	}

	static void Scene(string name, Action build)
	{
		Application.AddScene(name, () =>
		{
			Console.WriteLine("Level loaded: " + name);
			build();
		});
	}

	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ');
		switch (w[0])
		{
			case "click": Press(w[1]); Release(); break;
			case "press": Press(w[1], w.Length > 3 ? float.Parse(w[2]) : 0f, w.Length > 3 ? float.Parse(w[3]) : 0f); break;
			case "release": Release(); break;
			case "key":
				Input.SetKey(w[1], true);
				Wait(float.Parse(w[2]));
				Input.SetKey(w[1], false);
				Engine.Step();
				break;
			case "axis":
				Input.SetAxis(w[1], float.Parse(w[2]));
				Wait(float.Parse(w[3]));
				Input.SetAxis(w[1], 0f);
				Engine.Step();
				break;
			case "wait": Wait(float.Parse(w[1])); break;
			case "prefs":
				foreach (KeyValuePair<string, object> kv in PlayerPrefs.All)
					Console.WriteLine(kv.Key + " = " + kv.Value);
				break;
			case "show": Show(w.Length > 1 ? w[1] : ""); break;
			case "": break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
			Engine.Step();
	}

	/// <summary>Holds the mouse over the object (moved by dx, dy), through the camera that shows it, for one frame.
	/// Of objects of one name, the newest: a pop-up's button before the one of the panel under it.</summary>
	public static void Press(string name, float dx = 0f, float dy = 0f)
	{
		GameObject go = FindAll().FindLast(g => g.name == name);
		if (go == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		foreach (GameObject cam in FindAll())
			if (cam.camera != null && cam.camera.enabled)
			{
				Vector3 p = cam.camera.WorldToScreenPoint(go.transform.position + new Vector3(dx, dy, 0f));
				if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z > 0)
					s_pointer = p;
			}
		Input.SetMouse(true, s_pointer);
		Engine.Step();
	}

	public static void Release()
	{
		Input.SetMouse(false, s_pointer);
		Engine.Step();
	}

	static List<GameObject> FindAll()
	{
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				all.Add(go);
		return all;
	}

	static void Show(string text)
	{
		foreach (GameObject go in FindAll())
			if (go.name.Contains(text) || go.tag == text)
			{
				tk2dSprite sprite = go.GetComponent<tk2dSprite>();
				tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
				Console.WriteLine(go.name + " " + go.transform.position
					+ (sprite != null ? " sprite " + sprite.CurrentSprite.name + " " + sprite.color : "")
					+ (mesh != null ? " text \"" + mesh.text + "\"" : ""));
			}
	}
}
