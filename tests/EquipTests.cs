/*
 * Drives the equip panel through Host commands, with PlayerPrefs seeded before Host.Start, and
 * checks shown labels, which objects exist and what is stored. It covers counts and locks, buying,
 * crafting, options, stats, reset, quitting, coin bundles, free-coin videos and closing the panel.
 * Open is the one way in, so each check starts from the panel as the menu button builds it. Active
 * only asks whether a GameObject of that name can be found, so a closed popup or a lifted lock
 * shows up as false.
 */
using UnityEngine;
using Xunit;

public class EquipTests : GameTest
{

	// Opens the equip panel from the main menu and lets its start-up ad pass.
	static void Open()
	{
		Host.Run("click Equip");
		// Without this wait the click on Equip has not yet produced a panel that answers further
		// clicks.
		Host.Wait(1f);
	}

	[Fact]
	public void OpeningShowsTheCountsTheLocksOfTheHighScoreAndMoreCoinsWithNoMoney()
	{
		// With FirstPlay set, the first-start seeding is skipped, so Money is never written and
		// reads 0. That empty purse is why the More Coins popup is already up.
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("LockPicks", 3);
		PlayerPrefs.SetInt("Bombs", 2);
		PlayerPrefs.SetInt("HighScore", 300);
		Host.Start();
		Open();
		Assert.Equal("3", Label("Keys_Qty"));
		Assert.Equal("2", Label("BombItem_Qty"));
		Assert.Equal("0", Label("Money_Qty"));
		// A high score of 300 leaves the shotgun and lighter locked and frees the rifle, pistol
		// and bomb.
		Assert.True(Active("MoreCoins(Clone)"));
		Assert.False(Active("Quit"));
		Assert.True(Active("LockedShotgun") && Active("LockedLighter"));
		Assert.False(Active("LockedRifle") || Active("LockedPistol") || Active("LockedBomb"));

		// UnlockWeapons is read when the panel opens, so the popup and the panel are closed and
		// the panel is reopened. Afterwards only the shotgun lock goes; the lighter stays locked.
		PlayerPrefs.SetInt("UnlockWeapons", 1);
		Host.Run("click NoMore");
		Host.Run("click ExitPanel");
		Open();
		Assert.False(Active("LockedShotgun"));
		Assert.True(Active("LockedLighter"));
	}

	[Fact]
	public void CampsCountIsHiddenAtZeroLikeTheOtherCounts()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("Money", 10);
		Host.Start();
		Open();
		// With ten coins and no camps, the count is moved to z 30, where the crafting test finds
		// it at z 8 once a camp is held.
		Assert.Equal(30f, GameObject.Find("Camp_Qty").transform.position.z);
	}

	[Fact]
	public void BuyingSpendsCoinsAndWithTooFewOpensMoreCoins()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("HighScore", 3000);
		PlayerPrefs.SetInt("Money", 430);
		Host.Start();
		Open();
		// Each entry is the button, the PlayerPrefs key, the count after one click and the price.
		// Bullets come in packs, 12 pistol rounds for 15 coins. The prices total 361, so 430
		// leaves 69.
		string[] buys = { "Keys LockPicks 1 1", "MediKit MediKits 1 20", "Medicine Medicine 1 5", "Needle Needles 1 5",
			"Lighter Lighters 1 5", "Cans Cans 1 5", "Rope Ropes 1 5", "Chemicals Chemicals 1 5", "Tools Tools 1 20",
			"BombItem Bombs 1 20", "Pistol_Bullets PistolBullets 12 15", "Rifle_Bullets RifleBullets 25 15",
			"Shotgun_Bullets ShotgunBullets 6 15", "ShotgunBuy Shotguns 1 150", "PistolBuy Pistols 1 75" };
		foreach (string buy in buys)
		{
			string[] w = buy.Split(' ');
			int money = PlayerPrefs.GetInt("Money");
			Host.Run("click " + w[0]);
			// Every key starts at 0 here, so a single click must give exactly the pack size.
			Assert.Equal(int.Parse(w[2]), PlayerPrefs.GetInt(w[1]));
			Assert.Equal(money - int.Parse(w[3]), PlayerPrefs.GetInt("Money"));
		}
		// Buying the pistol also stores its damage as 250.
		Assert.Equal(250, PlayerPrefs.GetInt("PistolDamage"));
		Assert.Equal("69", Label("Money_Qty"));
		Assert.False(Active("MoreCoins(Clone)"));

		// Damage is knocked back to 100 to show that a repeat purchase rewrites it. The count
		// stays at 1 while the price of 75 is still taken, so 80 becomes 5.
		PlayerPrefs.SetInt("Money", 80);
		PlayerPrefs.SetInt("PistolDamage", 100);
		Host.Run("click PistolBuy");
		Assert.Equal(250, PlayerPrefs.GetInt("PistolDamage"));
		Assert.Equal(1, PlayerPrefs.GetInt("Pistols"));
		Assert.Equal(5, PlayerPrefs.GetInt("Money"));

		// Five coins are too few, so nothing is charged and More Coins opens. NoMore closes it,
		// while YesMore swaps it for the bundles panel.
		Host.Run("click PistolBuy");
		Assert.Equal(5, PlayerPrefs.GetInt("Money"));
		Host.Run("click NoMore");
		Assert.False(Active("MoreCoins(Clone)"));
		Host.Run("click PistolBuy");
		Host.Run("click YesMore");
		Assert.False(Active("MoreCoins(Clone)"));
		Assert.True(Active("BundlesPanel(Clone)"));
	}

	[Fact]
	public void CraftingUsesUpThePartsAtNoCost()
	{
		// Ten coins cannot pay for a medikit (20) or a bomb (20). With one of each part held, the
		// three buttons craft instead, use up all ten parts and leave the money untouched.
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("HighScore", 3000);
		PlayerPrefs.SetInt("Money", 10);
		foreach (string part in new[] { "Bottles", "Medicine", "Needles", "Electronics", "Chemicals", "Lighters", "Cans", "Ropes", "Paper", "Wood" })
			PlayerPrefs.SetInt(part, 1);
		Host.Start();
		Open();
		Host.Run("click MediKit");
		Host.Run("click BombItem");
		Host.Run("click Camp");
		Assert.Equal(1, PlayerPrefs.GetInt("MediKits"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bombs"));
		Assert.Equal(1, PlayerPrefs.GetInt("Camps"));
		foreach (string part in new[] { "Bottles", "Medicine", "Needles", "Electronics", "Chemicals", "Lighters", "Cans", "Ropes", "Paper", "Wood" })
			Assert.Equal(0, PlayerPrefs.GetInt(part));
		Assert.Equal(10, PlayerPrefs.GetInt("Money"));
		Assert.Equal(8f, GameObject.Find("Camp_Qty").transform.position.z);
		// The Camp button is gone after one craft, even though the parts were only just enough.
		Assert.False(Active("Camp"));
	}

	[Fact]
	public void OptionsToggleMusicSoundAndHintsAndTheMusicFollows()
	{
		// No FirstPlay here, so the first start seeds Music and SFX to "On" and the button starts
		// as MusicOn.
		Host.Start();
		Open();
		Host.Run("click Options");
		Assert.Equal("Button_MusicOn", GameObject.Find("Music").GetComponent<tk2dSprite>().CurrentSprite.name);
		Host.Run("click Music");
		Assert.Equal("Off", PlayerPrefs.GetString("Music"));
		// Turning music off mutes the menu intro at once, and turning it back on restores 0.5.
		Assert.Equal(0f, GameObject.Find("Audio_MusicIntro(Clone)").audio.volume);
		Assert.Equal("Button_MusicOff", GameObject.Find("Music").GetComponent<tk2dSprite>().CurrentSprite.name);
		Host.Run("click SFX");
		Assert.Equal("Off", PlayerPrefs.GetString("SFX"));
		Host.Run("click Hints");
		Assert.Equal(0, PlayerPrefs.GetInt("Hints"));
		Host.Run("click Music");
		Assert.Equal("On", PlayerPrefs.GetString("Music"));
		Assert.Equal(0.5f, GameObject.Find("Audio_MusicIntro(Clone)").audio.volume);
	}

	[Fact]
	public void StatsShowTheRunTheStarsAndTheClippingsFound()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("Survivors", 3);
		PlayerPrefs.SetInt("Score", 450);
		PlayerPrefs.SetInt("Money", 77);
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("HighScore", 900);
		PlayerPrefs.SetInt("News5", 1);
		Host.Start();
		Open();
		Host.Run("click Stats");
		// One frame is stepped after opening Stats, before the labels are read.
		Engine.Step();
		// Survivors, Score, Money, Level and HighScore fill the five labels in that order. A high
		// score of 900 lights two of the four stars.
		Assert.Equal("3 450 77 2 900", string.Join(" ", Label("Stats_Encounters"), Label("Stats_Kills"),
			Label("Stats_MoneyCollected"), Label("Stats_Towns"), Label("Stats_MostKills")));
		Assert.True(Active("Star1") && Active("Star2"));
		Assert.False(Active("Star3") || Active("Star4"));
		// Only clippings whose NewsN flag is set are shown. Clicking one shows its clip on News,
		// and clicking News hides it again.
		Assert.True(Active("News5"));
		Assert.False(Active("News1"));
		Host.Run("click News5");
		Assert.Equal("NewsClip_005", GameObject.Find("News").GetComponent<tk2dSprite>().CurrentSprite.name);
		Host.Run("click News");
		Assert.False(Active("News"));
	}

	[Fact]
	public void ResetAsksFirstThenStartsTheRunOverAndTheLinksOpen()
	{
		Host.Start();
		// These are set after Host.Start so that the first-start seeding cannot overwrite them.
		PlayerPrefs.SetInt("Score", 900);
		PlayerPrefs.SetInt("Level", 3);
		Open();
		Host.Run("click Options");
		Host.Run("click Reset");
		Host.Run("click NoReset");
		Assert.False(Active("ResetConfirm(Clone)"));
		Assert.Equal(900, PlayerPrefs.GetInt("Score"));
		string log = Log(() => { Host.Run("click RateUs"); Host.Run("click LikeUs"); });
		// Each link logs one OpenURL line, so splitting on it gives one more piece than the number
		// of opens: two clicks, three pieces.
		Assert.Equal(2, log.Split("OpenURL https://").Length - 1);
		Host.Run("click Help");
		Assert.True(Active("Help(Clone)"));
		Host.Run("click Exit");

		Host.Run("click Reset");
		// YesReset reloads MainMenu, sets Score back to 0 and Level to 1, and the panel does not
		// survive the reload.
		log = Log(() => Host.Run("click YesReset"));
		Assert.Contains("Level loaded: MainMenu", log);
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.False(Active("EquipPanel(Clone)"));
	}

	[Fact]
	public void QuitInTheGameAsksFirstThenGoesBackToTheMenu()
	{
		Host.Start();
		Host.Run("click Play");
		// The Play fade and the scene load finish well within 2.5 s, so the pause input reaches
		// GameScene.
		Host.Wait(2.5f);
		Host.Run("axis Pause 1 0.1");
		Host.Wait(1f);
		Host.Run("click Quit");
		Host.Run("click NoQuit");
		Assert.False(Active("QuitConfirm(Clone)"));
		Assert.Equal("GameScene", Application.loadedLevelName);
		Host.Run("click Quit");
		Host.Run("click YesQuit");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BundlesGoUnpaidUnlessATestPaysThenTheCoinsAreCredited()
	{
		// Without FirstPlay the seeded 42 coins are in place. The unpaid purchase logs its product
		// and closes both popups without crediting anything.
		Host.Start();
		Open();
		Host.Run("click Buy_Coins");
		Host.Run("click Bundle1");
		Assert.True(Active("BundleConfirm(Clone)"));
		string log = Log(() => Host.Run("click YesBundle"));
		Assert.Contains("Purchase not made: hl_1dollar_coinbundle", log);
		Assert.False(Active("BundlesPanel(Clone)") || Active("BundleConfirm(Clone)"));
		Host.Wait(0.1f);
		Assert.Equal(42, PlayerPrefs.GetInt("Money"));

		// PayNext lets the next purchase go through. Bundle4 adds 10000 coins (42 becomes 10042),
		// turns off ads and unlocks the weapons, and the open panel drops the pistol lock at once.
		GoogleIAB.PayNext();
		Host.Run("click Buy_Coins");
		Host.Run("click Bundle4");
		Host.Run("click YesBundle");
		Host.Wait(0.1f);
		Assert.Equal(10042, PlayerPrefs.GetInt("Money"));
		Assert.Equal("10042", Label("Money_Qty"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockWeapons"));
		Assert.False(Active("LockedPistol"));
	}

	[Fact]
	public void FreeCoinsPlayTheVideoBehindTheBlockerOrSayThereIsNone()
	{
		Host.Start();
		Open();
		Host.Run("click Free_Coins");
		// The blocker stays up only until the next frame, after which one coin is credited: 42
		// becomes 43.
		Assert.True(Active("VideoBlocker"));
		Engine.Step();
		Assert.False(Active("VideoBlocker"));
		Assert.Equal(43, PlayerPrefs.GetInt("Money"));
		Assert.Equal("43", Label("Money_Qty"));

		// When the video fails, NoVideos opens and the coin total stays at 43.
		ChartboostAndroid.FailNextVideo();
		Host.Run("click Free_Coins");
		Engine.Step();
		Assert.True(Active("NoVideos(Clone)"));
		Assert.Equal(43, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void ExitPanelLetsTimeRunAgainAndRemovesThePanel()
	{
		Host.Start();
		Open();
		// The open panel holds time almost still at 0.0001, and closing it restores the normal
		// rate of 1.
		Assert.Equal(0.0001f, Time.timeScale);
		Host.Run("click ExitPanel");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("EquipPanel(Clone)"));
	}
}
