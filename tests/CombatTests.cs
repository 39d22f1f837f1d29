/*
 * Plays the game from its menu through the host, with saved preferences written first, and checks
 * combat: how each gun fires, spends rounds and wears, reloads and is repaired, how knife and
 * bullets hit zombies, and how zombies walk, attack, vomit and come in waves. Each test writes its
 * own settings before calling Play. Zombie and Place put a zombie relative to the way the player
 * faces. Results are read back from stored preferences, HUD labels, sprites and clones found by
 * name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	static void Shoot() { Host.Run("axis Shoot 1 0.02"); }

	// Plays from the menu with the weapon out: "TheStart" is the first run's start room, where no
	// zombie comes, and the player stands up from the camp he starts in; "Roads" is a street with
	// no crows or rats, where the first zombie comes 1 s in.
	static Player Play(string environment, string weapon)
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		// Lives is written only when nothing is stored, so a test that sets it first, as the wave
		// test does with 100000, keeps its own count.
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
		// Only the start room needs the extra 2.7 s and the click that stands the player up; the
		// round counts the tests expect show that this click spends no round.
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
		// dx is mirrored when the player faces left, so a positive dx is always ahead: a player at
		// x = 3 facing left with dx = 1 puts the zombie at x = 2.
		zombie.transform.position = new Vector3(p.x + (player.getRotateLeft() ? -dx : dx), p.y + dy, z);
	}

	// Owns the three guns, unworn, with these rounds.
	static void Gun(int pistol, int rifle, int shotgun)
	{
		PlayerPrefs.SetInt("Pistols", 1);
		PlayerPrefs.SetInt("Rifles", 1);
		PlayerPrefs.SetInt("Shotguns", 1);
		PlayerPrefs.SetInt("PistolBullets", pistol);
		PlayerPrefs.SetInt("RifleBullets", rifle);
		PlayerPrefs.SetInt("ShotgunBullets", shotgun);
		PlayerPrefs.SetInt("PistolDamage", 250);
		PlayerPrefs.SetInt("RifleDamage", 500);
		PlayerPrefs.SetInt("ShotgunDamage", 125);
	}

	[Fact]
	public void EachGunFiresAheadEjectsAShellAndSpendsARoundAndWear()
	{
		Gun(20, 30, 10);
		Player player = Play("TheStart", "Pistol");
		// ahead is +1 or -1 by the way the player faces, so a bullet that moved more than 0.5 the
		// right way in 0.3 s passes in either case.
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
		// A label reads loaded/spare and adds up to what is stored: 19 pistol rounds show as 11 in
		// a 12-round magazine and 8 spare, 29 rifle rounds as 24 and 5, 9 shells as 5 and 4.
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
		// 13 pistol rounds load as 12/1 and 8 shells as 6/2; two shots leave 10/1 and 4/2, and a
		// reload can only add what is spare.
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
		// Seven shells are 6 loaded and 1 spare; three shots leave 3/1, so the reload can add only
		// that spare, ending at 4/0 with 4 stored.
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
		// The health bar's width is 0.004 per point of wear, so the full pistol wear of 250 gives
		// 1 and 65 gives 0.26; with no tools left the Repair button is gone.
		Assert.InRange(Pref("PistolDamage"), 60, 71);
		Assert.Equal(0, Pref("Tools"));
		Assert.Equal(0.004f * Pref("PistolDamage"), Find("PistolHealth").transform.localScale.x, 4);
		Assert.Null(Find("Repair"));
	}

	[Fact]
	public void TheKnifeHitsAZombieOnlyAheadOfThePlayerInHisLane()
	{
		Player player = Play("Roads", "Knife");
		// The zombie first stands 0.2 behind, then 0.2 ahead but 0.2 below the player; no swing
		// may splat it until it stands ahead in his lane.
		GameObject zombie = Zombie(player, -0.2f, 0f);
		Shoot();
		Host.Wait(0.35f);
		Place(zombie, player, 0.2f, -0.2f);
		Shoot();
		Host.Wait(0.35f);
		Assert.Null(Find("Audio_HitSplat(Clone)"));
		Place(zombie, player, 0.2f, 0f);
		for (int i = 0; i < 20 && Find("Audio_HitSplat(Clone)") == null; i++)
		{
			Shoot();
			Host.Wait(0.4f);
		}
		Assert.NotNull(Find("Audio_HitSplat(Clone)"));
	}

	[Fact]
	public void PistolBulletsKillAZombieIntoACorpseForAPointAndTheRankHint()
	{
		Gun(30, 0, 0);
		PlayerPrefs.SetInt("Score", 99);
		Player player = Play("Roads", "Pistol");
		GameObject zombie = Zombie(player, 1f, 0f);
		Shoot();
		Host.Wait(0.5f);
		Assert.NotNull(Find("Audio_HitSplat(Clone)"));
		Assert.True(zombie != null);
		// Shoots on every 24th of up to 600 frames until the zombie is destroyed, which
		// UnityEngine.Object's == treats as null.
		for (int i = 0; i < 600 && zombie != null; i++)
			if (i % 24 == 0)
				Shoot();
			else
				Engine.Step();
		Assert.True(zombie == null);
		Assert.NotNull(Find("ZombieDeath(Clone)"));
		// Two a bullet: the toughest zombie has 8 hit points; a bullet that meets vomit is spent on it.
		int vomits = GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == "Audio_ZombieVomit(Clone)");
		// The rounds spent must lie between 2 and 4 plus the vomits counted, for example 2 to 6
		// after two vomits.
		Assert.InRange(30 - Pref("PistolBullets"), 2, 4 + vomits);
		Assert.Equal(100, Pref("Score"));
		Assert.Equal("Msg_RankIncrease", Sprite("Message(Clone)"));
		// The corpse fades out over about three seconds.
		Host.Wait(2f);
		Assert.NotNull(Find("ZombieDeath(Clone)"));
		Host.Wait(2f);
		Assert.Null(Find("ZombieDeath(Clone)"));
	}

	[Fact]
	public void AZombieWalksToThePlayerAndAttacksHim()
	{
		Player player = Play("Roads", "Pistol");
		GameObject zombie = Zombie(player, 0.8f, -0.2f);
		for (int i = 0; i < 600 && (Pref("Lives") == 40 || Find("Audio_ZombieAttack(Clone)") == null); i++)
			Engine.Step();
		Assert.True(Pref("Lives") < 40);
		Assert.NotNull(Find("Audio_ZombieAttack(Clone)"));
		Assert.InRange(zombie.transform.position.y - player.transform.position.y, -0.1f, 0.1f);
	}

	// Slip: the walk along x aimed at the zombie's own height plus its offset, so a zombie at the
	// player's x drifted off his lane.
	[Fact]
	public void AZombieAtThePlayersXHoldsHisLane()
	{
		PlayerPrefs.SetInt("Score", 150);
		Player player = Play("Roads", "Pistol");
		// At another depth, so that they do not touch.
		GameObject zombie = Zombie(player, 0f, 0f, 14f);
		Host.Wait(3f);
		Assert.InRange(zombie.transform.position.y - player.transform.position.y, -0.1f, 0.1f);
	}

	[Fact]
	public void SomeZombiesVomitAndTheVomitHurtsAPlayerInItsLane()
	{
		Player player = Play("Roads", "Pistol");
		GameObject zombie = null;
		// Makes and destroys zombies one frame apart, up to 100 times, until one has rolled a
		// vomit collider; that last zombie is kept.
		for (int i = 0; i < 100 && Find("VomitCollider") == null; i++)
		{
			if (zombie != null)
				UnityEngine.Object.Destroy(zombie);
			zombie = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Zombie"));
			Engine.Step();
		}
		Host.Wait(0.2f);
		Place(zombie, player, 1.2f, 0f);
		Host.Wait(1.3f);
		Assert.NotNull(Find("Audio_ZombieVomit(Clone)"));
		// From the 40 lives Play writes, the vomit costs exactly one.
		Assert.Equal(39, Pref("Lives"));
	}

	[Fact]
	public void WaveOneEndsAfterItsZombiesAndTheNextComesAfterAPause()
	{
		PlayerPrefs.SetInt("Lives", 100000);
		PlayerPrefs.SetInt("Score", 7);
		Play("Roads", "Pistol");
		// Steps up to 60 * 40 = 2400 frames while the stored wave is still 1.
		for (int i = 0; i < 60 * 40 && Pref("Wave") == 1; i++)
			Engine.Step();
		Assert.Equal(2, Pref("Wave"));
		Assert.Equal(7, Pref("HighScore"));
		// 4 or 5 to come, spawned while the count is not past it, and maybe one extra.
		int zombies = GameObject.FindGameObjectsWithTag("Zombie").Length;
		Assert.InRange(zombies, 5, 7);
		Host.Wait(5.8f);
		// The count holds for 5.8 s and rises by one within the next 0.4 s, so the next wave's
		// first zombie comes between 5.8 and 6.2 s after the wave changed.
		Assert.Equal(zombies, GameObject.FindGameObjectsWithTag("Zombie").Length);
		Host.Wait(0.4f);
		Assert.Equal(zombies + 1, GameObject.FindGameObjectsWithTag("Zombie").Length);
	}
}
