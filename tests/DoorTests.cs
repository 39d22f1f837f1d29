/*
 * Starts a saved game in a chosen place, turns plain background tiles into doors, walks the player
 * into them and checks what follows: junctions and exits to other places, locked doors that want a
 * key, lock pick or bolt cutters, the lock pick game, interiors and their way out, and manholes
 * into the sewer. Results are read from stored preferences, tile sprites, active clones by name
 * and Time.timeScale, which stands near 0 while a key or lock panel is open.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DoorTests : GameTest
{
	/// <summary>
	/// Counts every object of that name, so a second locked-door sound shows as a rise from 1 to 2.
	/// </summary>
	static int Count(string name) { return Engine.Objects.Count(go => go.name == name); }

	// A saved game in the given place, played from the menu until its level stands.
	static void Play(string environment)
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("Hints", 1);
		PlayerPrefs.SetInt("Lives", 40);
		PlayerPrefs.SetInt("HotelSize", 5);
		PlayerPrefs.SetString("Environment", environment);
		Host.Start();
		Host.Run("click Play");
		Host.Wait(1.5f);
	}

	static GameObject Tile(params string[] sprites)
	{
		// Takes the first BG tile whose sprite is one of the names; if none matches, First throws
		// InvalidOperationException.
		return GameObject.FindGameObjectsWithTag("BG").First(go => sprites.Contains(Sprite(go)));
	}

	// The n-th plain tile of the level (no door, no junction), made into the given door.
	static GameObject Door(string image, int n = 0)
	{
		GameObject tile = GameObject.FindGameObjectsWithTag("BG")
			.Where(go => go.GetComponent<BoxCollider>() == null && !go.GetComponent<BgImage>().m_bFirstDoor).ElementAt(n);
		tile.GetComponent<BgImage>().ImageChange(image);
		return tile;
	}

	// The player stands below the door (or its trigger, dx aside) and walks up into it.
	static void Enter(GameObject door, float dx = 0f)
	{
		Transform player = GameObject.Find("Player").transform;
		// The height is fixed and the depth kept, so only x follows the door; Enter(door, 0.4f)
		// stands the player 0.4 to the right of its middle.
		player.position = new Vector3(door.transform.position.x + dx, -0.03136481f, player.position.z);
		Host.Run("key up 0.4");
	}

	// A manhole under the player's feet, where an alley tile puts one.
	static GameObject Manhole()
	{
		Vector3 feet = GameObject.Find("Player").transform.position;
		return (GameObject)Object.Instantiate(Resources.Load<GameObject>("Manhole"), new Vector3(feet.x, -0.55f, 18.99f), Quaternion.identity);
	}

	// Holds the lock pick until the tumbler has risen to the given height.
	static void Lift(string tumbler, float to)
	{
		Transform t = GameObject.Find(tumbler).transform;
		Host.Press("SafeSpriteLockPick");
		// Waits one 1/60 s frame at a time, at most 100 frames, and releases even if the height
		// was never reached.
		for (int i = 0; i < 100 && t.localPosition.y < to; i++)
			Host.Wait(1f / 60f);
		Host.Release();
	}

	[Fact]
	public void OpenDoorsAndJunctionsTakeThePlayerOn()
	{
		Play("Hotel");
		GameObject junction = Tile("Hall_HallJunctionA", "Hall_HallJunctionB");
		GameObject scene = GameObject.Find("SceneController");
		Enter(junction);
		// A junction takes the player on at once: LastDoor is 1 before the wait, and after 1 s the
		// junction tile is gone while the same scene controller remains.
		Assert.Equal(1, PlayerPrefs.GetInt("LastDoor"));
		Host.Wait(1f);
		Assert.True(junction == null);
		Assert.True(GameObject.Find("SceneController") == scene);
		Assert.True(Active("Hall(Clone)"));

		Engine.Reset();
		PlayerPrefs.SetInt("Level", 3);
		Play("RoofTop");
		scene = GameObject.Find("SceneController");
		Enter(Tile("RoofA_WallExit"));
		// The roof's wall exit moves the game to the alley: level 3 becomes 4, LastDoor becomes 5,
		// and the old scene controller gives way to a new active one.
		Assert.Equal("Alley", PlayerPrefs.GetString("Environment"));
		Assert.Equal(5, PlayerPrefs.GetInt("LastDoor"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Host.Wait(1f);
		Assert.True(scene == null);
		Assert.True(Active("SceneController"));
		Assert.True(Active("Alley(Clone)"));
	}

	[Fact]
	public void LockedDoorsOpenWithKeysPicksOrBoltCutters()
	{
		Play("Hotel");
		GameObject exit = Door("Hall_doorExit"), storage = Door("Hall_doorStorage", 1);
		Enter(exit);
		Assert.Equal("Floor1", Sprite(GameObject.Find("Number(Clone)")));
		Assert.True(Active("Audio_DoorLocked(Clone)"));
		Assert.Equal("Msg_LockedDoors", Sprite(GameObject.Find("Message(Clone)")));

		PlayerPrefs.SetInt("Key", 1);
		Enter(storage);
		// One key is not enough for the storage door, whose locked sound plays a second time; the
		// interiors test gives that door 2 keys.
		Assert.Equal(2, Count("Audio_DoorLocked(Clone)"));

		PlayerPrefs.SetInt("LockPicks", 1);
		Enter(exit);
		Assert.True(Active("KeyPanel(Clone)"));
		// With a pick to offer, the key panel opens and time stands almost still until
		// ExitKeyPanel sets it back to 1.
		Assert.True(Time.timeScale < 0.001f);
		Host.Run("click ExitKeyPanel");
		Assert.False(Active("KeyPanel(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Enter(exit);
		Host.Run("click UseLockPick");
		Assert.True(Active("LockPickPanel(Clone)"));
		Host.Run("click ExitLockPanel");
		Enter(exit);
		Host.Run("click UseKey");
		Assert.Equal(0, PlayerPrefs.GetInt("Key"));
		Assert.Equal(1, PlayerPrefs.GetInt("LockPicks"));
		Assert.Equal(1, PlayerPrefs.GetInt("HotelKeyCount"));
		Assert.Equal(2, PlayerPrefs.GetInt("LastDoor"));
		Assert.Equal("Hall_doorExitOpen", Sprite(exit));

		Host.Wait(1.5f);
		PlayerPrefs.SetInt("BoltCutters", 1);
		Enter(Door("AlleyA_GateAClosed"));
		Assert.True(Active("Audio_GateOpen(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("BoltCutters"));
		Assert.Equal(0, PlayerPrefs.GetInt("Key"));
		Assert.Equal(1, PlayerPrefs.GetInt("AlleyKeyCount"));
	}

	[Fact]
	public void TheLockPickGameSetsTumblersBreaksPicksAndOpensTheDoor()
	{
		PlayerPrefs.SetInt("Score", 2400);
		PlayerPrefs.SetInt("LockPicks", 3);
		Play("Hotel");
		GameObject door = Door("Hall_doorExit");
		Enter(door);
		Host.Run("click ExitLockPanel");
		Assert.False(Active("LockPickPanel(Clone)"));
		Assert.Equal(1f, Time.timeScale);

		Enter(door);
		Assert.True(Time.timeScale < 0.001f);
		// From 2400 points tumblers 1 to 3 stand open; the first tap only lets the game start.
		Host.Run("click SafeSpriteLockPick");
		Transform tumbler = GameObject.Find("Tumbler4").transform;
		float low = tumbler.localPosition.y;
		Host.Run("click SafeSpriteLockPick");
		Assert.Equal(low, tumbler.localPosition.y);
		Lift("Tumbler4", -0.05f);
		// Lifting to -0.05 breaks a pick, so 3 become 2, and the whole pick's sprite returns after
		// 1.2 s.
		Assert.Equal("Lock_PickBroken", Sprite(GameObject.Find("Pick")));
		Assert.Equal(2, PlayerPrefs.GetInt("LockPicks"));
		Host.Wait(1.2f);
		Assert.Equal("Lock_Pick", Sprite(GameObject.Find("Pick")));
		Lift("Tumbler4", -0.066f);
		// Stopping at -0.066 sets tumbler 4 and moves the pick on to x = -0.22; setting tumbler 5
		// then opens the door and spends one more pick, 2 to 1.
		Assert.Equal(-0.22f, GameObject.Find("Pick").transform.localPosition.x);
		Lift("Tumbler5", -0.066f);
		Assert.Equal(1, PlayerPrefs.GetInt("LockPicks"));
		Assert.Equal(1, PlayerPrefs.GetInt("HotelKeyCount"));
		Assert.Equal("Hall_doorExitOpen", Sprite(door));
		Assert.False(Active("LockPickPanel(Clone)"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("Hotel", "Hall_doorStorage", 2, 0f, "Storage", "StorageB_DoorExitClosed")]
	[InlineData("Hotel", "Hall_door", 1, 0f, "HotelRoomASet", "HotelRoomA_Door")]
	[InlineData("CityA", "CityA_HotelDoor", 1, 0f, "LobbySet", "LobbyA_Door|LobbyB_Door")]
	[InlineData("CityA", "CityA_StoreDoor", 2, 0f, "MarketASet", "CityMarketA_Door|CityMarketB_Door")]
	[InlineData("Roads", "PathA_CaveLeft", 0, 0.4f, "CaveSet", "PathACave_Enter")]
	public void InteriorsAreEnteredAndLeftThroughTheirDoors(string environment, string image, int keys, float dx, string set, string exit)
	{
		PlayerPrefs.SetString("CurrentRoad", "Path");
		PlayerPrefs.SetInt("Key", keys);
		Play(environment);
		GameObject door = Door(image);
		Enter(door, dx);
		Host.Wait(1f);
		Assert.True(Active(set + "(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Key"));
		// A zombie or a visitor may wait inside, by their rolls; the walk to the exit goes without them.
		foreach (string tag in new[] { "Zombie", "NPC" })
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
				Object.Destroy(go);
		Host.Run("key right 5");
		// An exit name with | lists the images one exit tile may have; the walk right must leave
		// the player between 1 and 2.734 to the right of that tile's middle.
		GameObject inside = Tile(exit.Split('|'));
		// However often a door's image changed, it keeps its thin trigger alone: no tile has a box at
		// its middle.
		RaycastHit hit;
		// A ray from 0.6 in front of the exit tile, along +z, must not hit a BG tile.
		Assert.False(Physics.Raycast(new Ray(inside.transform.position - new Vector3(0f, 0f, 0.6f), new Vector3(0f, 0f, 1f)), out hit) && hit.collider.tag == "BG");
		Assert.InRange(GameObject.Find("Player").transform.position.x, inside.transform.position.x + 1f, inside.transform.position.x + 2.734f);
		Enter(inside);
		Host.Wait(2f);
		Assert.False(Active(set + "(Clone)"));
		// Leaving restores the door tile to the image Door gave it.
		Assert.Equal(image, Sprite(door));
	}

	[Fact]
	public void AManholeOpensWithACrowbarIntoTheSewerAndClosesBehindThePlayer()
	{
		Play("Alley");
		GameObject hole = Manhole();
		Host.Run("key down 0.5");
		Assert.True(Active("Audio_ManholeClose(Clone)"));
		Assert.Equal("Msg_Manhole", Sprite(GameObject.Find("Message(Clone)")));

		PlayerPrefs.SetInt("CrowBars", 1);
		Host.Run("key up 0.5");
		Host.Run("key down 0.5");
		// With a crowbar the manhole opens and the crowbar is spent; the sewer is up after 1 s,
		// and going out by its entry shuts the lid again.
		Assert.Equal("Manhole_Open", Sprite(hole));
		Assert.Equal(0, PlayerPrefs.GetInt("CrowBars"));
		Host.Wait(1f);
		Assert.True(Active("Sewer(Clone)"));
		Enter(Tile("Sewer_Entry"));
		Host.Wait(2f);
		Assert.False(Active("Sewer(Clone)"));
		Assert.Equal("Manhole_Closed", Sprite(hole));
	}

	[Fact]
	public void EnteringTheSewerSavesAHigherScore()
	{
		PlayerPrefs.SetInt("Score", 500);
		PlayerPrefs.SetInt("HighScore", 100);
		PlayerPrefs.SetInt("CrowBars", 1);
		Play("Alley");
		Manhole();
		Host.Run("key down 0.5");
		Assert.Equal(500, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TheKeyPanelClicksOnceAndOnlyWithSoundEffectsOn()
	{
		PlayerPrefs.SetInt("Key", 1);
		PlayerPrefs.SetInt("LockPicks", 1);
		PlayerPrefs.SetString("SFX", "Off");
		Play("Hotel");
		GameObject door = Door("Hall_doorExit");
		Enter(door);
		int clicks = Count("Audio_ClickSelect(Clone)");
		Host.Run("click ExitKeyPanel");
		// With sound effects off, closing the panel adds no click; with them on, it adds exactly
		// one.
		Assert.Equal(clicks, Count("Audio_ClickSelect(Clone)"));

		PlayerPrefs.SetString("SFX", "On");
		Enter(door);
		clicks = Count("Audio_ClickSelect(Clone)");
		Host.Run("click ExitKeyPanel");
		Assert.Equal(clicks + 1, Count("Audio_ClickSelect(Clone)"));
	}
}
