using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static void StartMenu()
	{
		MenuSceneController menu = new GameObject("SceneController").AddComponent<MenuSceneController>();
		menu.m_aGameMusic = Resources.Load<GameObject>("Audio_MusicIntro");
		menu.m_aClick = Resources.Load<GameObject>("Audio_ClickSelect");
		menu.m_goAScream = Resources.Load<GameObject>("Audio_Scream");
		menu.m_goFader = Resources.Load<GameObject>("Fader");
		menu.m_goEquipPanel = Resources.Load<GameObject>("EquipPanel");
		Engine.Step();
	}

	[Fact]
	public void FirstStartSeedsTheSavedGameOnce()
	{
		StartMenu();
		Assert.Equal(42, PlayerPrefs.GetInt("Money"));
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("MediKits"));
		Assert.Equal("TheStart", PlayerPrefs.GetString("Environment"));
		Assert.Equal("On", PlayerPrefs.GetString("Music"));
		Assert.Equal("On", PlayerPrefs.GetString("SFX"));
		Assert.InRange(PlayerPrefs.GetInt("HotelSize"), 4, 7);
		Assert.InRange(PlayerPrefs.GetInt("RoadSize"), 3, 4);

		PlayerPrefs.SetInt("Money", 7);
		Engine.Reset();
		StartMenu();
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
		StartMenu();
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(0, PlayerPrefs.GetInt("News4"));
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("IncompleteGameOver"));
	}
}
