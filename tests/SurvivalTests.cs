using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SurvivalTests : GameTest
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSprite.name; }

	// Plays from the menu into the GameScene of the given environment.
	static SceneController Play(string environment)
	{
		Host.Start();
		PlayerPrefs.SetString("Environment", environment);
		Host.Run("click Play");
		Host.Wait(0.8f);
		return Find("SceneController").GetComponent<SceneController>();
	}

	[Fact]
	public void AVisitorWalksInCountsAsASurvivorGreetsOffersAnItemAndFades()
	{
		// The visitor comes on a roll of 3 in 100 per level; here the scene's own call for him is made
		// at once. The start room has no zombies to hold him back.
		Play("TheStart").Invoke("PrepareForNPC", 0f);
		Host.Wait(0.5f);
		Assert.NotNull(Find("NPC(Clone)"));
		for (int i = 0; i < 20 && Find("NPCDialog(Clone)") == null; i++)
			Host.Wait(0.5f);
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Survivors"));
		Assert.StartsWith("NPCGreeting_", Sprite("DialogBG"));
		Assert.True(Time.timeScale < 0.01f);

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
		Host.Run("click CloseDialog");
		Assert.True(PlayerPrefs.GetInt(keys[offer]) > before);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("Farewell(Clone)"));
		Host.Wait(1f);
		Assert.Null(Find("NPCDialog(Clone)"));
		Host.Wait(4f);
		Assert.Null(Find("Farewell(Clone)"));
	}
}
