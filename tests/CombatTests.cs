using System;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSprite.name; }
	static string Label(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	static void Shoot() { Host.Run("axis Shoot 1 0.02"); }

	// Plays from the menu with the weapon out: "TheStart" is the first run's start room, where no
	// zombie comes, and the player stands up from the camp he starts in; "Roads" is a street with
	// no crows or rats, where the first zombie comes 1 s in.
	static Player Play(string environment, string weapon)
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		if (Pref("Lives") == 0)
			PlayerPrefs.SetInt("Lives", 40);
		PlayerPrefs.SetInt("Hints", 1);
		PlayerPrefs.SetString("SFX", "On");
		PlayerPrefs.SetString("Environment", environment);
		PlayerPrefs.SetString("CurrentRoad", "Street");
		PlayerPrefs.SetString("CurrentWeapon", weapon);
		Host.Start();
		Host.Run("click Play");
		Host.Wait(0.8f);
		if (environment == "TheStart")
		{
			Host.Wait(1.7f);
			Host.Run("click Shoot");
			Host.Wait(1f);
		}
		return Find("Player").GetComponent<Player>();
	}

	// Waits for the first zombie, lets it roll its kind, then stands it dx ahead of the player
	// (behind if negative) and dy above him.
	static GameObject Zombie(Player player, float dx, float dy, float z = 15f)
	{
		for (int i = 0; i < 120 && Find("Zombie(Clone)") == null; i++)
			Engine.Step();
		GameObject zombie = Find("Zombie(Clone)");
		Host.Wait(0.2f);
		Place(zombie, player, dx, dy, z);
		return zombie;
	}

	static void Place(GameObject zombie, Player player, float dx, float dy, float z = 15f)
	{
		Vector3 p = player.transform.position;
		zombie.transform.position = new Vector3(p.x + (player.getRotateLeft() ? -dx : dx), p.y + dy, z);
	}

	static void Gun(int pistols, int rifles, int shotguns)
	{
		PlayerPrefs.SetInt("Pistols", 1);
		PlayerPrefs.SetInt("Rifles", 1);
		PlayerPrefs.SetInt("Shotguns", 1);
		PlayerPrefs.SetInt("PistolBullets", pistols);
		PlayerPrefs.SetInt("RifleBullets", rifles);
		PlayerPrefs.SetInt("ShotgunBullets", shotguns);
		PlayerPrefs.SetInt("PistolDamage", 250);
		PlayerPrefs.SetInt("RifleDamage", 500);
		PlayerPrefs.SetInt("ShotgunDamage", 125);
	}

	[Fact]
	public void EachGunFiresAheadEjectsAShellAndSpendsARoundAndWear()
	{
		Gun(20, 30, 10);
		Player player = Play("TheStart", "Pistol");
		float ahead = player.getRotateLeft() ? -1f : 1f;
		string[] guns = { "Pistol", "Rifle", "Shotgun" };
		string[] bullets = { "PlayerBullet", "RifleBullet", "ShotgunBullet" };
		int[] rounds = { 20, 30, 10 }, wear = { 250, 500, 125 };
		for (int i = 0; i < 3; i++)
		{
			Shoot();
			GameObject bullet = Find(bullets[i] + "(Clone)");
			float x = bullet.transform.position.x;
			Host.Wait(0.3f);
			Assert.True((bullet.transform.position.x - x) * ahead > 0.5f);
			Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "Shell(Clone)");
			Assert.Equal(rounds[i] - 1, Pref(guns[i] + "Bullets"));
			Assert.Equal(wear[i] - 1, Pref(guns[i] + "Damage"));
			Host.Wait(0.3f);
			Host.Run("axis NextWpn 1 0.02");
		}
		Assert.Equal("11/8", Label("PistolBullets"));
		Assert.Equal("24/5", Label("RifleBullets"));
		Assert.Equal("5/4", Label("ShotgunBullets"));
	}

	[Fact]
	public void AnEmptyGunAsksToReloadAndAWornOutGunForRepair()
	{
		Gun(0, 30, 0);
		PlayerPrefs.SetInt("RifleDamage", 0);
		Play("TheStart", "Pistol");
		Shoot();
		Assert.Equal("Msg_OutOfAmmo", Sprite("Message(Clone)"));
		Host.Wait(3.2f);
		Host.Run("click Rifle");
		Shoot();
		Assert.Equal("Msg_RepairWeapon", Sprite("Message(Clone)"));
		Assert.Null(Find("PlayerBullet(Clone)"));
		Assert.Null(Find("RifleBullet(Clone)"));
		Assert.Equal(30, Pref("RifleBullets"));
	}

	[Fact]
	public void ReloadFillsToWhatIsCarriedOrTheMagazineAndTheShotgunShellByShell()
	{
		Gun(13, 0, 8);
		Play("TheStart", "Pistol");
		Shoot();
		Host.Wait(0.3f);
		Shoot();
		Host.Wait(0.3f);
		Assert.Equal("10/1", Label("PistolBullets"));
		Host.Run("axis Reload 1 0.02");
		Host.Wait(0.8f);
		Assert.Equal("11/0", Label("PistolBullets"));

		Host.Run("click Shotgun");
		Shoot();
		Host.Wait(0.45f);
		Shoot();
		Host.Wait(0.45f);
		Assert.Equal("4/2", Label("ShotgunBullets"));
		Host.Run("axis Reload 1 0.02");
		Host.Wait(1.2f);
		Assert.Equal("5/1", Label("ShotgunBullets"));
		Host.Wait(1.6f);
		Assert.Equal("6/0", Label("ShotgunBullets"));
	}

	// Slip: the shells to load were capped by all those carried, not by the spare ones.
	[Fact]
	public void ShotgunReloadLoadsOnlyTheSpareShells()
	{
		Gun(0, 0, 7);
		Play("TheStart", "Pistol");
		Host.Run("click Shotgun");
		for (int i = 0; i < 3; i++)
		{
			Shoot();
			Host.Wait(0.45f);
		}
		Assert.Equal("3/1", Label("ShotgunBullets"));
		Host.Run("axis Reload 1 0.02");
		Host.Wait(3f);
		Assert.Equal("4/0", Label("ShotgunBullets"));
		Assert.Equal(4, Pref("ShotgunBullets"));
	}

	[Fact]
	public void WeaponButtonsAndNextWeaponSwitchAmongTheWeaponsOwnedWithTheHud()
	{
		Gun(12, 25, 0);
		PlayerPrefs.SetInt("Shotguns", 0);
		Player player = Play("TheStart", "Pistol");
		Assert.Null(Find("Shotgun"));
		Host.Run("click Rifle");
		Assert.True(player.getRifleOrKnife() && !player.GetKnife());
		Assert.Equal("ControllerButtonFire_Up", Sprite("Shoot"));
		Host.Run("click Knife");
		Assert.True(player.GetKnife());
		Assert.Equal("ControllerButtonAttack_Up", Sprite("Shoot"));
		Host.Run("axis NextWpn 1 0.02");
		Assert.False(player.getRifleOrKnife());
		Assert.Equal("ControllerButtonFire_Up", Sprite("Shoot"));
		Shoot();
		Assert.NotNull(Find("PlayerBullet(Clone)"));
	}

	[Fact]
	public void RepairSpendsAToolToMendTheWeaponInHand()
	{
		Gun(12, 0, 0);
		PlayerPrefs.SetInt("PistolDamage", 10);
		PlayerPrefs.SetInt("Tools", 1);
		Play("TheStart", "Pistol");
		Host.Run("click Repair");
		Assert.InRange(Pref("PistolDamage"), 60, 71);
		Assert.Equal(0, Pref("Tools"));
		Assert.Equal(0.004f * Pref("PistolDamage"), Find("PistolHealth").transform.localScale.x, 4);
		Assert.Null(Find("Repair"));
	}
}
