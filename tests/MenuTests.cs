/*
 * Checks the main menu when it starts and when its buttons are used. This covers seeding the saved
 * game on a first start and only then, clearing an unfinished run, and the intro music. It also
 * covers the start-up ad blocker, the scream and fade-in, Play fading into the game, the two ad
 * buttons, press and release on buttons, and the click sound. Each test drives Host and
 * Engine.Step and reads PlayerPrefs or the objects that exist afterwards.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartSeedsTheSavedGameOnce()
	{
		Host.Start();
		Assert.Equal(42, PlayerPrefs.GetInt("Money"));
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("MediKits"));
		Assert.Equal("TheStart", PlayerPrefs.GetString("Environment"));
		Assert.Equal("On", PlayerPrefs.GetString("Music"));
		Assert.Equal("On", PlayerPrefs.GetString("SFX"));
		// Hotel and road sizes are rolled when the saved game is seeded, so only their ranges can
		// be checked.
		Assert.InRange(PlayerPrefs.GetInt("HotelSize"), 4, 7);
		Assert.InRange(PlayerPrefs.GetInt("RoadSize"), 3, 4);

		PlayerPrefs.SetInt("Money", 7);
		// After the restart, FirstPlay is already stored, so the seeding is skipped and the
		// changed 7 coins survive.
		Engine.Reset();
		Host.Start();
		Assert.Equal(7, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void StartAfterAnUnfinishedRunResetsItAndKeepsTheMoney()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("Money", 500);
		PlayerPrefs.SetInt("Score", 900);
		PlayerPrefs.SetInt("Lives", 3);
		PlayerPrefs.SetInt("News4", 1);
		PlayerPrefs.SetInt("IncompleteGameOver", 1);
		// An unfinished game over clears the score and the clipping flags, refills lives to 40 and
		// clears its own flag, while the 500 coins stay.
		Host.Start();
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(0, PlayerPrefs.GetInt("News4"));
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("IncompleteGameOver"));
	}

	[Fact]
	public void MenuStartPlaysMusicShowsTheAdThenScreamsAndFadesIn()
	{
		Host.Start();
		Assert.Equal(0.5f, GameObject.Find("Audio_MusicIntro(Clone)").audio.volume);
		// The Play button starts fully transparent. The ad blocker appears on the first stepped
		// frame and is gone on the next.
		Assert.Equal(0f, GameObject.Find("Play").GetComponent<tk2dSprite>().color.a);
		Assert.False(Active("Block"));
		Engine.Step();
		Assert.True(Active("Block"));
		Engine.Step();
		Assert.False(Active("Block"));
		Assert.False(Active("Audio_Scream(Clone)"));
		Host.Wait(1f);
		// The scream comes about a second in, and by 2.2 s Play is nearly opaque and the title
		// partly visible.
		Assert.True(Active("Audio_Scream(Clone)"));
		Host.Wait(1.2f);
		Assert.True(GameObject.Find("Play").GetComponent<tk2dSprite>().color.a >= 0.9f);
		Assert.True(GameObject.Find("Title").GetComponent<tk2dSprite>().color.a > 0.3f);
	}

	[Fact]
	public void MusicOffMutesTheMenuMusic()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetString("Music", "Off");
		Host.Start();
		Assert.Equal(0f, GameObject.Find("Audio_MusicIntro(Clone)").audio.volume);
	}

	[Fact]
	public void NoStartUpAdOnceAdsAreBoughtOff()
	{
		// Buying ads off removes the start-up ad, even though the seeding runs here because
		// FirstPlay is not set.
		PlayerPrefs.SetInt("Ads", 1);
		Host.Start();
		Engine.Step();
		Assert.False(Active("Block"));
	}

	[Fact]
	public void PlayFadesOutThenLoadsTheGame()
	{
		Host.Start();
		Host.Run("click Play");
		Assert.True(Active("Fader(Clone)"));
		// The fade lasts between 0.6 and 0.7 s before GameScene replaces the menu.
		Host.Wait(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Wait(0.1f);
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesShowsTheMoreAppsAdBehindTheBlocker()
	{
		Host.Start();
		Host.Wait(0.1f);
		Host.Press("MoreGames");
		Host.Release();
		Assert.True(Active("Block"));
		Engine.Step();
		Assert.False(Active("Block"));
	}

	[Fact]
	public void FreeGamesShowsAnInterstitialBehindTheBlocker()
	{
		PlayerPrefs.SetInt("Ads", 1);
		Host.Start();
		Host.Run("click FreeGames");
		// FreeGames still shows its blocker even with ads bought off.
		Assert.True(Active("Block"));
		Engine.Step();
		Assert.False(Active("Block"));
	}

	// A press over no button (the title has none) runs nothing, first or after a button's press.
	[Fact]
	public void PressGrowsAButtonAndReleaseRunsItsAction()
	{
		Host.Start();
		Host.Wait(0.1f);
		Assert.DoesNotContain("Exception", Log(() => Host.Run("click Title")));
		Host.Press("Equip");
		// A press scales the button to 1.1 and runs nothing. The release restores the scale to 1
		// and only then opens the panel.
		Assert.Equal(1.1f, GameObject.Find("Equip").transform.localScale.x);
		Assert.False(Active("EquipPanel(Clone)"));
		Host.Release();
		Assert.Equal(1f, GameObject.Find("Equip").transform.localScale.x);
		Assert.True(Active("EquipPanel(Clone)"));
		Host.Run("click ExitPanel");
		Host.Run("click MoreGames");
		Engine.Step();
		Assert.False(Active("Block"));
		// A click on the title after MoreGames brings no blocker back.
		Host.Run("click Title");
		Assert.False(Active("Block"));
	}

	[Fact]
	public void ClickSoundPlaysOnceAndOnlyWithSoundEffectsOn()
	{
		Host.Start();
		Host.Run("click Equip");
		// Exactly one click sound exists after the first click. With SFX off, the second click
		// adds none, so the count stays at one.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "Audio_ClickSelect(Clone)");
		PlayerPrefs.SetString("SFX", "Off");
		Host.Run("click Equip");
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "Audio_ClickSelect(Clone)");
	}
}
