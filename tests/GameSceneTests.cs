/*
 * Plays from the menu into GameScene and checks the HUD, the music and ambient volumes, the
 * first-run start room and its intro text, walking by keys and joystick with the camera following,
 * and the low-health hint. Saved values are set after Host.Start so the first-start seeding cannot
 * overwrite them; the scene reads them when Play loads it. StandUp gets the player on his feet in
 * the start room, and the movement checks measure from there.
 */
using System;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	[Fact]
	public void GameStartShowsTheSavedGameOnTheHudAndStartsAtWaveOne()
	{
		Host.Start();
		PlayerPrefs.SetInt("Key", 3);
		PlayerPrefs.SetInt("LockPicks", 5);
		PlayerPrefs.SetInt("Pistols", 1);
		PlayerPrefs.SetInt("PistolBullets", 30);
		Host.Run("click Play");
		// Slowing time before the load shows that starting the scene puts timeScale back to 1.
		Time.timeScale = 0.5f;
		Host.Wait(2f);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("42", Label("Money"));
		Assert.Equal("3", Label("KeysLabel"));
		Assert.Equal("5", Label("LockPicks"));
		Assert.Equal("1", Label("MediKits"));
		// The 30 saved pistol bullets show as 12 before the slash and the remaining 18 after it.
		Assert.Equal("12/18", Label("PistolBullets"));
		Assert.Equal(1, PlayerPrefs.GetInt("Wave"));
		Assert.Equal(0.5f, Find("Audio_GameMusic(Clone)").audio.volume);
		Assert.Equal(0f, Find("Audio_TunnelWind").audio.volume);
	}

	[Fact]
	public void MusicOffPlaysTheWindWhileSoundEffectsAreOn()
	{
		Host.Start();
		PlayerPrefs.SetString("Music", "Off");
		Host.Run("click Play");
		Host.Wait(1f);
		Assert.Equal(0f, Find("Audio_GameMusic(Clone)").audio.volume);
		// With music off and sound effects on, the tunnel wind is played at 0.5 and the wilderness
		// ambience stays silent.
		Assert.Equal(0.5f, Find("Audio_TunnelWind").audio.volume);
		Assert.Equal(0f, Find("Audio_WildernessAmbient").audio.volume);
	}

	[Fact]
	public void FirstRunBuildsTheStartRoomScrollsTheIntroAndSkipRemovesIt()
	{
		Host.Start();
		Host.Run("click Play");
		Host.Wait(1f);
		StartGenerator room = Find("TheStart(Clone)").GetComponent<StartGenerator>();
		Assert.Equal("HotelRoomA_Door", Sprite(room.m_goDoor));
		Assert.True(room.m_goDoor.GetComponent<BgImage>().m_bTheStart);
		Assert.NotNull(room.m_goDoor.GetComponent<BoxCollider>());
		// The two walls may come in either order, so both pairings are accepted. The player starts
		// 0.75 to one side of the centre.
		Assert.Contains(Sprite(room.m_goLeft) + " " + Sprite(room.m_goRight), new[] { "HotelRoomA_WallLeft HotelRoomA_WallRight", "HotelRoomA_WallRight HotelRoomA_WallLeft" });
		Assert.Equal(0.75f, Math.Abs(Find("Player").transform.position.x));

		float y = Find("ScrollingText").transform.position.y;
		Host.Wait(2f);
		// The intro text rises while time runs. Skip spawns a Text object that is gone a second
		// later.
		Assert.True(Find("ScrollingText").transform.position.y > y);
		Host.Run("click Skip");
		Assert.NotNull(Find("Text(Clone)"));
		Host.Wait(1f);
		Assert.Null(Find("Text(Clone)"));
	}

	// The player starts on one side of the start room's door: he walks toward it, then away from it
	// into that side's border.
	[Fact]
	public void KeysWalkAndTurnThePlayerChangeLaneAndTheCameraFollowsUpToTheBorder()
	{
		Host.Start();
		Transform player = StandUp(), cam = Find("Main Camera").transform;
		// Side is +1 or -1 for the player's starting half, so every distance is multiplied by it
		// to read positive whichever half he is in.
		float side = Math.Sign(player.position.x), x = player.position.x;
		string away = side > 0 ? "right" : "left", back = side > 0 ? "left" : "right";
		Host.Run("key " + back + " 0.5");
		// Half a second of walking covers 0.25 to 0.35, and the camera stays within 0.011 of him.
		Assert.InRange((x - player.position.x) * side, 0.25f, 0.35f);
		Assert.InRange(Math.Abs(player.position.x - cam.position.x), 0f, 0.011f);
		Assert.Equal(side > 0, player.GetComponent<Player>().getRotateLeft());

		Host.Run("key " + away + " 6");
		Assert.Equal(side < 0, player.GetComponent<Player>().getRotateLeft());
		// After six seconds he is held at the border, 2.5 to 2.6 out, while the camera stops
		// sooner, at 0.88 to 0.9.
		Assert.InRange(player.position.x * side, 2.5f, 2.6f);
		Assert.InRange(cam.position.x * side, 0.88f, 0.9f);

		Host.Run("key up 1");
		// Up moves him to the upper lane at y 0.085, and down to the lower lane at -0.3.
		Assert.Equal(0.085f, player.position.y);
		Host.Run("key down 2");
		Assert.Equal(-0.3f, player.position.y);
	}

	[Fact]
	public void DraggingTheJoystickWalksThePlayerAndReleaseStopsHim()
	{
		Host.Start();
		Transform player = StandUp();
		float side = Math.Sign(player.position.x), x = player.position.x;
		Host.Press("Joy");
		// The joystick rests at x -7. A 0.1 drag toward his side walks him 0.55 to 0.65 in one
		// second.
		Host.Press("Joy", 0.1f * side, 0f);
		Host.Wait(1f);
		Assert.InRange((player.position.x - x) * side, 0.55f, 0.65f);
		Assert.Equal(-7f + 0.1f * side, Find("Joy").transform.position.x, 3);
		Host.Release();
		x = player.position.x;
		Host.Wait(0.5f);
		// On release he stops dead, and the stick snaps back to -7.
		Assert.Equal(x, player.position.x);
		Assert.Equal(-7f, Find("Joy").transform.position.x);

		Host.Press("Joy");
		Host.Press("Joy", 0f, -0.1f);
		Host.Wait(1f);
		Assert.Equal(-0.3f, player.position.y);
		Host.Release();
	}

	[Fact]
	public void LowHealthShowsTheHealHintOnlyWhileHintsAreOn()
	{
		Host.Start();
		// Five lives is low enough for the heal hint to appear at y 3.84. It is gone 2.5 s later.
		PlayerPrefs.SetInt("Lives", 5);
		Host.Run("click Play");
		Host.Wait(1.5f);
		GameObject message = Find("Message(Clone)");
		Assert.Equal("Msg_HealYourself", Sprite(message));
		Assert.Equal(3.84f, message.transform.position.y);
		Host.Wait(2.5f);
		Assert.Null(Find("Message(Clone)"));

		PlayerPrefs.SetInt("Hints", 0);
		// The reset keeps the saved values, so the restart still sees Hints at 0 and shows no
		// message.
		Engine.Reset();
		Host.Start();
		Host.Run("click Play");
		Host.Wait(1.5f);
		Assert.Null(Find("Message(Clone)"));
	}
}
