/*
 * Handles what the player's feet touch: a trigger is matched by its object's name, and the
 * matching branch updates counters kept in PlayerPrefs, spawns a pickup effect, refreshes the
 * SceneController's labels or tray, and mostly destroys the touched object. Counters read with
 * GetInt start at 0 when their key was never set. Several branches then check whether the other
 * ingredients of a recipe are held and, if so, ask the SceneController for a hint message. Weapon,
 * ammo, healing, camp and manhole effects go through the Player component on this object's parent,
 * which must be present.
 */
using UnityEngine;

public class PlayerFeet : MonoBehaviour {
	/// <summary>
	/// These are effect prefabs, spawned with the one-argument Instantiate so they appear at the
	/// prefab's own position. m_goKeysPickUp also serves lock picks, crowbars and bolt cutters, and
	/// m_goAMediUse is spawned for food.
	/// </summary>
	public GameObject m_goItemPickUp;
	public GameObject m_goCoinsPickUp;
	public GameObject m_goKeysPickUp;
	public GameObject m_goAMediUse;

	/// <summary>
	/// Looked up by object name in Start. Every label, tray and message call below goes through it.
	/// </summary>
	private SceneController m_csSC;

	// Use this for initialization
	void Start () 
	{
		m_csSC = GameObject.Find("SceneController").GetComponent<SceneController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Names end in (Clone) because Unity appends that to instantiated copies. An object whose name
	/// matches no branch is ignored and stays in the scene.
	/// </summary>
	void OnTriggerEnter( Collider collision )
	{
		if ( collision.name == "Manhole(Clone)" )
		{
			// While in storage the manhole is ignored entirely. Outside it, a crowbar is spent
			// only if m_bOpen is still true, and clearing that flag stops the same manhole from
			// taking a second crowbar.
			if ( transform.parent.GetComponent<Player>().getInStorage() == false )
			{
				int nCrow = PlayerPrefs.GetInt("CrowBars");
				if ( nCrow > 0 && collision.GetComponent<Manhole>().m_bOpen )
				{
					nCrow--;
					PlayerPrefs.SetInt("CrowBars", nCrow);
					tk2dSprite manholeSprite = collision.GetComponent<tk2dSprite>();
					manholeSprite.SetSprite("Manhole_Open");
					collision.GetComponent<Manhole>().m_bOpen = false;
					collision.GetComponent<Manhole>().m_bLast = true;
					m_csSC.MakeSewer();
					transform.parent.GetComponent<Player>().OpenManhole( manholeSprite );
					m_csSC.CrowBarLabel( true );
				}
				else
					transform.parent.GetComponent<Player>().ClosedHole();
			}
		}
		else if ( collision.name == "Key(Clone)" )
		{
			Instantiate( m_goKeysPickUp );
			int nKeys = PlayerPrefs.GetInt("Key");
			nKeys++;
			PlayerPrefs.SetInt("Key", nKeys);
			PlayerPrefs.Save();
			m_csSC.KeyLabel();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "LockPick(Clone)" )
		{
			Instantiate( m_goKeysPickUp );
			int nLockPick = PlayerPrefs.GetInt("LockPicks");
			// The int overload of Random.Range excludes its max, so this adds 4 or 5. RoundToInt
			// leaves the whole number unchanged.
			nLockPick += Mathf.RoundToInt( Random.Range( 4, 6 ) );
			PlayerPrefs.SetInt("LockPicks", nLockPick);
			PlayerPrefs.Save();
			m_csSC.LockPickLabel();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "CrowBar(Clone)" )
		{
			Instantiate( m_goKeysPickUp );
			// This sets the count rather than adding to it, so a second crowbar resets the count
			// to 5 whatever was left.
			PlayerPrefs.SetInt("CrowBars", 5);
			PlayerPrefs.Save();
			m_csSC.CrowBarLabel( false );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "BoltCutter(Clone)" )
		{
			Instantiate( m_goKeysPickUp );
			// Like crowbars, the count is set to 5, not added to, and a message is also requested.
			PlayerPrefs.SetInt("BoltCutters", 5);
			PlayerPrefs.Save();
			m_csSC.BoltCutterLabel( false );
			m_csSC.Message( "BoltCutter" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Wallet(Clone)" )
		{
			Instantiate( m_goCoinsPickUp );
			// The money pickups differ only in amount: wallet 5, coins 1, cash 2 and cash roll 2.
			// The new total is passed straight to MoneyLabel.
			int nMoney = PlayerPrefs.GetInt("Money");
			nMoney += 5;
			PlayerPrefs.SetInt("Money", nMoney);
			PlayerPrefs.Save();
			m_csSC.MoneyLabel( nMoney );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Coins(Clone)" )
		{
			Instantiate( m_goCoinsPickUp );
			int nMoney = PlayerPrefs.GetInt("Money");
			nMoney++;
			PlayerPrefs.SetInt("Money", nMoney);
			PlayerPrefs.Save();
			m_csSC.MoneyLabel( nMoney );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Cash(Clone)" )
		{
			Instantiate( m_goCoinsPickUp );
			int nMoney = PlayerPrefs.GetInt("Money");
			nMoney += 2;
			PlayerPrefs.SetInt("Money", nMoney);
			PlayerPrefs.Save();
			m_csSC.MoneyLabel( nMoney );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "CashRoll(Clone)" )
		{
			Instantiate( m_goCoinsPickUp );
			int nMoney = PlayerPrefs.GetInt("Money");
			nMoney += 2;
			PlayerPrefs.SetInt("Money", nMoney);
			PlayerPrefs.Save();
			m_csSC.MoneyLabel( nMoney );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "PistolClip(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			// Clips add 12 pistol, 25 rifle or 6 shotgun rounds, then GotItem is told which
			// weapon's ammo changed.
			int nClips = PlayerPrefs.GetInt("PistolBullets");
			nClips += 12;
			PlayerPrefs.SetInt("PistolBullets", nClips);
			PlayerPrefs.Save();
			transform.parent.GetComponent<Player>().GotItem( "Pistol" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "RifleClip(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nClips = PlayerPrefs.GetInt("RifleBullets");
			nClips += 25;
			PlayerPrefs.SetInt("RifleBullets", nClips);
			PlayerPrefs.Save();
			transform.parent.GetComponent<Player>().GotItem( "Rifle" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "ShotgunClip(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nClips = PlayerPrefs.GetInt("ShotgunBullets");
			nClips += 6;
			PlayerPrefs.SetInt("ShotgunBullets", nClips);
			PlayerPrefs.Save();
			transform.parent.GetComponent<Player>().GotItem( "Shotgun" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "AmmoBox(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nClip = PlayerPrefs.GetInt("PistolBullets");
			// Each ammo type gains 2, 3 or 4 rounds, drawn separately because the int Range
			// excludes 5. GotItem runs after each write, and one Save at the end covers all three.
			nClip += (int)Mathf.Round( Random.Range( 2, 5 ) );
			PlayerPrefs.SetInt("PistolBullets", nClip);

			transform.parent.GetComponent<Player>().GotItem( "Pistol" );
			nClip = PlayerPrefs.GetInt("RifleBullets");
			nClip += (int)Mathf.Round( Random.Range( 2, 5 ) );
			PlayerPrefs.SetInt("RifleBullets", nClip);

			
			transform.parent.GetComponent<Player>().GotItem( "Rifle" );
			nClip = PlayerPrefs.GetInt("ShotgunBullets");
			nClip += (int)Mathf.Round( Random.Range( 2, 5 ) );
			PlayerPrefs.SetInt("ShotgunBullets", nClip);

			transform.parent.GetComponent<Player>().GotItem( "Shotgun" );
			PlayerPrefs.Save();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Bottle(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nGlass = PlayerPrefs.GetInt("Bottles");
			nGlass++;
			PlayerPrefs.SetInt("Bottles", nGlass);
			Destroy(collision.gameObject);
			// The Medikit hint needs Bottles, Medicine and Needles. The count just raised is at
			// least 1, so only the other two are tested; the Medicine and Needle branches mirror
			// this.
			int nNeedles = PlayerPrefs.GetInt("Needles");
			int nMedi = PlayerPrefs.GetInt("Medicine");
			if ( nNeedles > 0 && nMedi > 0 )
			{
				m_csSC.Message( "Medikit" );
			}
		}
		else if ( collision.name == "CanGoods(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nCan = PlayerPrefs.GetInt("Cans");
			nCan++;
			PlayerPrefs.SetInt("Cans", nCan);
			Destroy(collision.gameObject);
			int nLightter = PlayerPrefs.GetInt("Lighters");
			int nWood = PlayerPrefs.GetInt("Wood");
			int nRope = PlayerPrefs.GetInt("Ropes");
			int nPaper = PlayerPrefs.GetInt("Paper");
			// The Camp hint needs Cans, Paper, Ropes, Wood and Lighters. Each of those five
			// branches tests the four it did not just raise.
			if ( nLightter > 0 && nWood > 0 && nRope > 0 && nPaper > 0 )
			{
				m_csSC.Message( "Camp" );
			}
		}
		else if ( collision.name == "Medicine(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nMedicine = PlayerPrefs.GetInt("Medicine");
			nMedicine++;
			PlayerPrefs.SetInt("Medicine", nMedicine);
			Destroy(collision.gameObject);
			int nNeedles = PlayerPrefs.GetInt("Needles");
			int nGlass = PlayerPrefs.GetInt("Bottles");
			if ( nNeedles > 0 && nGlass > 0 )
			{
				m_csSC.Message( "Medikit" );
			}
		}
		else if ( collision.name == "MediKit(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			// Finished kits are counted and shown through MediLabel without any recipe check.
			int nMediKit = PlayerPrefs.GetInt("MediKits");
			nMediKit++;
			PlayerPrefs.SetInt("MediKits", nMediKit);
			m_csSC.MediLabel();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Paper(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nPaper = PlayerPrefs.GetInt("Paper");
			nPaper++;
			PlayerPrefs.SetInt("Paper", nPaper);
			Destroy(collision.gameObject);
			int nLightter = PlayerPrefs.GetInt("Lighters");
			int nWood = PlayerPrefs.GetInt("Wood");
			int nRope = PlayerPrefs.GetInt("Ropes");
			int nCan = PlayerPrefs.GetInt("Cans");
			if ( nLightter > 0 && nWood > 0 && nRope > 0 && nCan > 0 )
			{
				m_csSC.Message( "Camp" );
			}
		}
		else if ( collision.name == "Pistol(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nPistol = PlayerPrefs.GetInt("Pistols");
			// Ownership is capped at one: the first pickup sets the count to 1, refreshes the tray
			// and recounts bullets, and later pickups skip this block.
			if ( nPistol < 1 )
			{
				nPistol++;
				PlayerPrefs.SetInt("Pistols", nPistol);
				m_csSC.TrayItems();
				transform.parent.GetComponent<Player>().RecountBullets();
			}

			// Every pistol pickup, owned or not, repairs it by 25 to 49 because the int Range
			// excludes 50.
			int nHealth = Mathf.RoundToInt( Random.Range( 25, 50 ) );
			transform.parent.GetComponent<Player>().RepairPistol( nHealth );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Rifle(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nRifle = PlayerPrefs.GetInt("Rifles");
			if ( nRifle < 1 )
			{
				nRifle++;
				PlayerPrefs.SetInt("Rifles", nRifle);
				m_csSC.TrayItems();
				transform.parent.GetComponent<Player>().RecountBullets();
			}

			// Rifle repairs fall in 50 to 99, twice the pistol's range.
			int nHealth = Mathf.RoundToInt( Random.Range( 50, 100 ) );
			transform.parent.GetComponent<Player>().RepairRifle( nHealth );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Shotgun(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nShotgun = PlayerPrefs.GetInt("Shotguns");
			if ( nShotgun < 1 )
			{
				nShotgun++;
				PlayerPrefs.SetInt("Shotguns", nShotgun);
				m_csSC.TrayItems();
				transform.parent.GetComponent<Player>().RecountBullets();
			}

			// Shotgun repairs fall in 12 to 24, the smallest range of the three.
			int nHealth = Mathf.RoundToInt( Random.Range( 12, 25 ) );
			transform.parent.GetComponent<Player>().RepairShotgun( nHealth );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Rope(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nRope = PlayerPrefs.GetInt("Ropes");
			nRope++;
			PlayerPrefs.SetInt("Ropes", nRope);
			Destroy(collision.gameObject);
			int nLightter = PlayerPrefs.GetInt("Lighters");
			int nWood = PlayerPrefs.GetInt("Wood");
			int nCan = PlayerPrefs.GetInt("Cans");
			int nPaper = PlayerPrefs.GetInt("Paper");
			if ( nLightter > 0 && nWood > 0 && nCan > 0 && nPaper > 0 )
			{
				m_csSC.Message( "Camp" );
			}
		}
		else if ( collision.name == "Wood(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nWood = PlayerPrefs.GetInt("Wood");
			nWood++;
			PlayerPrefs.SetInt("Wood", nWood);
			Destroy(collision.gameObject);
			int nLightter = PlayerPrefs.GetInt("Lighters");
			int nRope = PlayerPrefs.GetInt("Ropes");
			int nCan = PlayerPrefs.GetInt("Cans");
			int nPaper = PlayerPrefs.GetInt("Paper");
			if ( nLightter > 0 && nRope > 0 && nCan > 0 && nPaper > 0 )
			{
				m_csSC.Message( "Camp" );
			}
		}
		else if ( collision.name == "Lighter(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nLightter = PlayerPrefs.GetInt("Lighters");
			nLightter++;
			PlayerPrefs.SetInt("Lighters", nLightter);
			Destroy(collision.gameObject);
			int nWood = PlayerPrefs.GetInt("Wood");
			int nRope = PlayerPrefs.GetInt("Ropes");
			int nCan = PlayerPrefs.GetInt("Cans");
			int nPaper = PlayerPrefs.GetInt("Paper");
			if ( nWood > 0 && nRope > 0 && nCan > 0 && nPaper > 0 )
			{
				m_csSC.Message( "Camp" );
			}
		}
		else if ( collision.name == "Needle(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nNeedle = PlayerPrefs.GetInt("Needles");
			nNeedle++;
			PlayerPrefs.SetInt("Needles", nNeedle);
			Destroy(collision.gameObject);
			int nMedi = PlayerPrefs.GetInt("Medicine");
			int nGlass = PlayerPrefs.GetInt("Bottles");
			if ( nMedi > 0 && nGlass > 0 )
			{
				m_csSC.Message( "Medikit" );
			}
		}
		else if ( collision.name == "Apple(Clone)" )
		{
			Instantiate( m_goAMediUse );
			// All four food branches heal 3 and spawn m_goAMediUse instead of the item effect.
			transform.parent.GetComponent<Player>().Heal( 3 );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Soda(Clone)" )
		{
			Instantiate( m_goAMediUse );
			transform.parent.GetComponent<Player>().Heal( 3 );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "Pizza(Clone)" )
		{
			Instantiate( m_goAMediUse );
			transform.parent.GetComponent<Player>().Heal( 3 );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "SnackBar(Clone)" )
		{
			Instantiate( m_goAMediUse );
			transform.parent.GetComponent<Player>().Heal( 3 );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "RestCamp(Clone)" )
		{
			// The camp is not destroyed, so each later entry calls ResumeCamp again with its
			// position.
			transform.parent.GetComponent<Player>().ResumeCamp( collision.transform.position );
		}
		else if ( collision.name == "Bomb(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBomb = PlayerPrefs.GetInt("Bombs");
			nBomb++;
			PlayerPrefs.SetInt("Bombs", nBomb);
			m_csSC.TrayItems();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "ArmedBomb(Clone)" )
		{
			// The armed bomb is not destroyed here. It is handed to the Player's BombPickUp
			// coroutine, which is started by name, so renaming that method breaks this call.
			transform.parent.GetComponent<Player>().StartCoroutine( "BombPickUp", collision.gameObject );
			Instantiate( m_goItemPickUp );
		}
		else if ( collision.name == "Chemicals(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nChemicals = PlayerPrefs.GetInt("Chemicals");
			nChemicals++;
			PlayerPrefs.SetInt("Chemicals", nChemicals);
			Destroy(collision.gameObject);
			int nElectronics = PlayerPrefs.GetInt("Electronics");
			// The Bomb hint needs both Chemicals and Electronics, and the Electronics branch
			// performs the mirror check.
			if ( nElectronics > 0 )
			{
				m_csSC.Message( "Bomb" );
			}
		}
		else if ( collision.name == "Electronics(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nElectronics = PlayerPrefs.GetInt("Electronics");
			nElectronics++;
			PlayerPrefs.SetInt("Electronics", nElectronics);
			Destroy(collision.gameObject);
			int nChemicals = PlayerPrefs.GetInt("Chemicals");
			if ( nChemicals > 0 )
			{
				m_csSC.Message( "Bomb" );
			}
		}
		else if ( collision.name == "Tools(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nTools = PlayerPrefs.GetInt("Tools");
			nTools++;
			PlayerPrefs.SetInt("Tools", nTools);
			// Tools, like bombs, only raise a count and refresh the tray.
			m_csSC.TrayItems();
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News1(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News1");
			PlayerPrefs.SetInt("News1", 1);
			// The flag is read before being set to 1, so the message shows only for the first copy
			// of this paper and later copies are picked up silently; News2 to News9 follow the
			// same pattern.
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News2(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News2");
			PlayerPrefs.SetInt("News2", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News3(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News3");
			PlayerPrefs.SetInt("News3", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News4(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News4");
			PlayerPrefs.SetInt("News4", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News5(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News5");
			PlayerPrefs.SetInt("News5", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News6(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News6");
			PlayerPrefs.SetInt("News6", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News7(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News7");
			PlayerPrefs.SetInt("News7", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News8(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News8");
			PlayerPrefs.SetInt("News8", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
		else if ( collision.name == "News9(Clone)" )
		{
			Instantiate( m_goItemPickUp );
			int nBool = PlayerPrefs.GetInt("News9");
			PlayerPrefs.SetInt("News9", 1);
			if ( nBool == 0 )
				m_csSC.Message( "News" );
			Destroy(collision.gameObject);
		}
	}
}
