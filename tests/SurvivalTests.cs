/*
 * Plays from the menu into GameScene environments and checks pickups, resting at a camp with its
 * healing, medikits, zombie damage and the health bar, and bombs and their blasts. It also covers
 * death leading to the continue screen, with a paid continue or a new run, and the visitor's
 * dialog and offer. Play writes Environment before clicking Play, so the chosen place replaces the
 * seeded TheStart. Polling loops with caps wait for events that come at random times, such as a
 * zombie reaching the player.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SurvivalTests : GameTest
{
	/// <summary>
	/// Names the animation clip now playing on that object.
	/// </summary>
	static string Clip(string name) { return Find(name).GetComponent<tk2dSpriteAnimator>().CurrentClip.name; }

	// Plays from the menu (Host.Start first) into the GameScene of the given environment.
	static SceneController Play(string environment)
	{
		PlayerPrefs.SetString("Environment", environment);
		Host.Run("click Play");
		Host.Wait(0.8f);
		return Find("SceneController").GetComponent<SceneController>();
	}

	[Fact]
	public void WalkingOverItemsTakesThemWithTheHudAndTheHint()
	{
		Host.Start();
		PlayerPrefs.SetInt("Lives", 20);
		Transform player = StandUp();
		int lives = PlayerPrefs.GetInt("Lives");
		// Away from the door in the middle of the room, short of the wall tile's floor item.
		float dir = player.position.x > 0f ? 1f : -1f;
		// The five items are placed 0.2 to 0.4 ahead of him, 0.05 apart, so 0.8 s of walking
		// crosses all of them.
		string[] items = { "Key", "Coins", "MediKit", "Apple", "News1" };
		int floor = GameObject.FindGameObjectsWithTag("Item").Length;
		for (int i = 0; i < items.Length; i++)
			Object.Instantiate(Resources.Load<GameObject>(items[i]), new Vector3(player.position.x + dir * (0.2f + 0.05f * i), -0.3f, 15f), Quaternion.identity);
		Host.Run((dir < 0f ? "key left " : "key right ") + "0.8");
		Assert.Equal(1, PlayerPrefs.GetInt("Key"));
		// Money 42 becomes 43 and medikits 1 become 2. Together the pickups raise lives by 3.
		Assert.Equal(43, PlayerPrefs.GetInt("Money"));
		Assert.Equal(2, PlayerPrefs.GetInt("MediKits"));
		Assert.Equal(lives + 3, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(1, PlayerPrefs.GetInt("News1"));
		Assert.Equal("1", Find("KeysLabel").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("43", Find("Money").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("2", Find("MediKits").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("Msg_Info", Sprite("Message(Clone)"));
		// Counting the tagged items shows that every picked-up item was removed, leaving only the
		// room's own.
		Assert.Equal(floor, GameObject.FindGameObjectsWithTag("Item").Length);
	}

	[Fact]
	public void RestSitsThePlayerDownAndHealsHimUntilAZombieTouchesHim()
	{
		Host.Start();
		PlayerPrefs.SetInt("Camps", 1);
		PlayerPrefs.SetInt("Lives", 20);
		PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
		Play("Alley");
		Host.Wait(0.5f);
		Host.Run("click Rest");
		// Resting uses the one camp and writes a journal note.
		Assert.Equal(0, PlayerPrefs.GetInt("Camps"));
		Assert.Equal(1, PlayerPrefs.GetInt("Notes"));
		Assert.Equal("Msg_JournalUpdated", Sprite("Message(Clone)"));
		Assert.Null(Find("Rest"));
		// Fire before he may leave the camp does not free him: seated, he does not walk.
		Host.Wait(1f);
		Host.Run("click Shoot");
		float seat = Find("Player").transform.position.x;
		Host.Run("key right 0.3");
		Assert.Equal(seat, Find("Player").transform.position.x);
		Host.Wait(0.9f);
		Assert.Equal("PlayerCamp", Clip("Player"));
		// Sitting by the fire raises lives from 20 to at least 24 in under two seconds.
		Assert.True(PlayerPrefs.GetInt("Lives") >= 24);
		// The fire is hidden while he sits; standing up shows it again.
		Assert.Null(Find("RestCamp(Clone)"));
		// Waits up to 40 s for the fire to return, which happens when a zombie comes within 0.4 of
		// him.
		for (int i = 0; i < 160 && Find("RestCamp(Clone)") == null; i++)
			Host.Wait(0.25f);
		float x = Find("Player").transform.position.x;
		Assert.Contains(GameObject.FindGameObjectsWithTag("Zombie"), z => System.Math.Abs(z.transform.position.x - x) < 0.4f);
		Assert.NotNull(Find("RestCamp(Clone)"));
		Host.Wait(1f);
		Assert.NotEqual("PlayerCamp", Clip("Player"));
	}

	// The first run starts in a camp: the fire button stands the player up, he walks away and back
	// onto the fire and sits again, and the camp ends 50 s after it began.
	[Fact]
	public void HeSitsAgainAtTheFireAndTheCampEndsAfterFiftySeconds()
	{
		Host.Start();
		PlayerPrefs.SetInt("Lives", 20);
		Transform body = StandUp();
		Player player = body.GetComponent<Player>();
		Assert.NotEqual("PlayerCamp", Clip("Player"));
		Assert.NotNull(Find("RestCamp(Clone)"));
		bool right = body.position.x > 0f;
		Host.Run(right ? "key right 0.7" : "key left 0.7");
		Host.Run(right ? "key left 0.7" : "key right 0.7");
		// Walking 0.7 away and 0.7 back puts him on the fire, where he sits and heals again.
		Host.Wait(0.5f);
		Assert.Equal("PlayerCamp", Clip("Player"));
		int lives = PlayerPrefs.GetInt("Lives");
		Host.Wait(2f);
		Assert.True(PlayerPrefs.GetInt("Lives") > lives);

		// Counting from the start, StandUp takes 3.5 s and the walks and waits above take 3.9 s
		// more. At 49.4 s he is still camping, and by 51.4 s the camp is over.
		Host.Wait(42f);
		Assert.True(player.m_bIsCamping);
		Host.Wait(2f);
		Assert.False(player.m_bIsCamping);
		Assert.NotEqual("PlayerCamp", Clip("Player"));
		// The fire is gone even from Engine.Objects, not just hidden.
		Assert.DoesNotContain(Engine.Objects, go => go.name == "RestCamp(Clone)");
	}

	[Fact]
	public void MedKitHealsTenUpToFortyAndZombieHitsLowerLivesAndTheBar()
	{
		Host.Start();
		PlayerPrefs.SetInt("MediKits", 2);
		PlayerPrefs.SetInt("Lives", 25);
		Play("Alley");
		Host.Run("click MedKit");
		// One medikit adds 10, so 25 becomes 35, and the bar is 0.025 per life, so 35 gives 0.875.
		// The second kit stops at 40.
		Assert.Equal(35, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(0.875f, Find("HealthBar").transform.localScale.x, 3);
		Host.Run("click MedKit");
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(0, PlayerPrefs.GetInt("MediKits"));
		Assert.Equal("0", Find("MediKits").GetComponent<tk2dTextMesh>().text);

		// Polls up to 40 s for the first zombie hit.
		for (int i = 0; i < 160 && PlayerPrefs.GetInt("Lives") == 40; i++)
			Host.Wait(0.25f);
		int lives = PlayerPrefs.GetInt("Lives");
		Assert.True(lives < 40);
		Assert.Equal(0.025f * lives, Find("HealthBar").transform.localScale.x, 3);
	}

	[Fact]
	public void BombPlantsABombThatCanBePickedUpAgainAndItsBlastKillsAZombie()
	{
		Host.Start();
		PlayerPrefs.SetInt("Bombs", 2);
		Play("Alley");
		Host.Wait(0.5f);
		Transform player = Find("Player").transform;
		Host.Run("click Bomb");
		Assert.Equal(1, PlayerPrefs.GetInt("Bombs"));
		Host.Wait(0.5f);
		GameObject bomb = Find("ArmedBomb(Clone)");
		bool right = bomb.transform.position.x > player.position.x;
		// The bomb is planted 0.3 in front of him. Walking onto it takes it back, so the count
		// returns to 2.
		Assert.Equal(0.3f, System.Math.Abs(bomb.transform.position.x - player.position.x), 3);
		Host.Run(right ? "key right 0.6" : "key left 0.6");
		Host.Wait(0.5f);
		Assert.Null(Find("ArmedBomb(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("Bombs"));

		// Facing the first zombie, he plants two bombs in its way: their blasts kill it once.
		GameObject zombie = GameObject.FindGameObjectsWithTag("Zombie")[0];
		right = zombie.transform.position.x > player.position.x;
		// If he faces away from the zombie, a 0.05 s tap turns him toward it.
		if (right == player.GetComponent<Player>().getRotateLeft())
			Host.Run(right ? "key right 0.05" : "key left 0.05");
		Host.Run("click Bomb");
		Host.Wait(0.5f);
		Host.Run("click Bomb");
		Host.Wait(0.3f);
		int score = PlayerPrefs.GetInt("Score");
		GameObject[] zombies = null;
		// Records the zombies each frame until both bombs are gone. Destroyed objects then compare
		// equal to null, which is how the kills are counted.
		for (int i = 0; i < 2400 && Find("ArmedBomb(Clone)") != null; i++)
		{
			zombies = GameObject.FindGameObjectsWithTag("Zombie");
			Engine.Step();
		}
		Assert.Null(Find("ArmedBomb(Clone)"));
		Host.Wait(0.2f);
		int killed = System.Array.FindAll(zombies, z => z == null).Length;
		Assert.True(killed > 0);
		// Each kill adds one point and leaves one ZombieDeath object.
		Assert.Equal(score + killed, PlayerPrefs.GetInt("Score"));
		Assert.Equal(killed, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "ZombieDeath(Clone)").Length);
	}

	// Plays the Alley with one life left and waits for the zombie hit that ends the game.
	static void DieInTheAlley(int money)
	{
		Host.Start();
		// With one life, the first zombie hit ends the game.
		PlayerPrefs.SetInt("Lives", 1);
		PlayerPrefs.SetInt("Money", money);
		PlayerPrefs.SetInt("Score", 70);
		PlayerPrefs.SetInt("News4", 1);
		Play("Alley");
		for (int i = 0; i < 3600 && Find("PlayerDeath(Clone)") == null; i++)
			Engine.Step();
		Assert.NotNull(Find("PlayerDeath(Clone)"));
		// The flag for an unfinished game over is set at death, before the continue screen.
		Assert.Equal(1, PlayerPrefs.GetInt("IncompleteGameOver"));
		Assert.Equal(0f, Find("HealthBar").transform.localScale.x);
		Host.Wait(2.1f);
		Assert.NotNull(Find("Fader(Clone)"));
		Host.Wait(2f);
		Assert.Null(Find("Fader(Clone)"));
		Assert.NotNull(Find("ContinueSceneController"));
		// After the 2.1 s delay and the 2 s fade, the continue screen is up with time nearly
		// stopped.
		Assert.True(Time.timeScale < 0.01f);
	}

	[Fact]
	public void AtNoLivesTheGameIsOverAndYesContinueSpendsAHundredCoinsToPlayOn()
	{
		DieInTheAlley(150);
		Host.Run("click YesContinue");
		// The continue costs 100 coins, so 150 becomes 50. The Alley is reloaded with 40 lives and
		// the score of 70 kept.
		Assert.Equal(50, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("IncompleteGameOver"));
		Host.Wait(0.1f);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Null(Find("ContinueSceneController"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(40, PlayerPrefs.GetInt("Lives"));
		Assert.Equal("Alley", PlayerPrefs.GetString("Environment"));
		Assert.Equal(70, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void WithTooFewCoinsTheBundlesOpenAndNoContinueStartsANewRunKeepingTheMoney()
	{
		DieInTheAlley(60);
		Host.Run("click YesContinue");
		// Sixty coins are too few, so the bundles open instead and the flag for an unfinished game
		// over stays set.
		Assert.Equal(1, PlayerPrefs.GetInt("IncompleteGameOver"));
		// The offer asks first; the billing stand-in answers unpaid, so no coin comes and it closes.
		Host.Run("click Bundle1");
		Host.Run("click YesBundle");
		Assert.Null(Find("BundlesPanel(Clone)"));
		Assert.Null(Find("BundleConfirm(Clone)"));
		Assert.Equal(60, PlayerPrefs.GetInt("Money"));
		// Declining starts a new run: the score and clippings are cleared and the place goes back
		// to TheStart, while the 60 coins stay.
		Host.Run("click NoContinue");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(60, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("News4"));
		Assert.Equal("TheStart", PlayerPrefs.GetString("Environment"));
		Host.Run("click Play");
		Host.Wait(1f);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.NotNull(Find("TheStart(Clone)"));
	}

	[Fact]
	public void AVisitorWalksInCountsAsASurvivorGreetsOffersAnItemAndFades()
	{
		// The visitor comes on a roll of 3 in 100 per level; here the scene's own call for him is made
		// at once. The start room has no zombies to hold him back.
		Host.Start();
		Play("TheStart").Invoke("PrepareForNPC", 0f);
		Host.Wait(0.5f);
		Assert.NotNull(Find("NPC(Clone)"));
		// Polls up to 10 s for the dialog. After one more frame the visitor has counted as a
		// survivor and time is paused.
		for (int i = 0; i < 20 && Find("NPCDialog(Clone)") == null; i++)
			Host.Wait(0.5f);
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Survivors"));
		Assert.StartsWith("NPCGreeting_", Sprite("DialogBG"));
		Assert.True(Time.timeScale < 0.01f);

		// The first close turns the greeting into an offer and the button into OK. The map ties
		// each offer sprite to the PlayerPrefs key it raises.
		Host.Run("click CloseDialog");
		string offer = Sprite("DialogBG");
		Assert.Equal("Button_OK", Sprite("CloseDialog"));
		Dictionary<string, string> keys = new Dictionary<string, string> {
			{ "NPCOffer_BoltCutter", "BoltCutters" }, { "NPCOffer_Crowbar", "CrowBars" }, { "NPCOffer_Key", "Key" },
			{ "NPCOffer_LockPick", "LockPicks" }, { "NPCOffer_AmmoPistol", "PistolBullets" },
			{ "NPCOffer_AmmoRifle", "RifleBullets" }, { "NPCOffer_AmmoShotGun", "ShotgunBullets" },
			{ "NPCOffer_Bomb", "Bombs" }, { "NPCOffer_Medkit", "MediKits" }, { "NPCOffer_Medicine", "Medicine" },
			{ "NPCOffer_Rope", "Ropes" }, { "NPCOffer_CannedGoods", "Cans" }, { "NPCOffer_Bottle", "Bottles" },
			{ "NPCOffer_Tools", "Tools" } };
		int before = PlayerPrefs.GetInt(keys[offer]);
		// The second close hands over the item, lets time run again and starts the farewell.
		Host.Run("click CloseDialog");
		Assert.True(PlayerPrefs.GetInt(keys[offer]) > before);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("Farewell(Clone)"));
		Host.Wait(1f);
		Assert.Null(Find("NPCDialog(Clone)"));
		// He walks off out of sight and is gone.
		Host.Wait(4f);
		Assert.Null(Find("Farewell(Clone)"));
		Assert.Null(Find("NPC(Clone)"));
	}
}
