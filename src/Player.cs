/*
 * Drives the player character of a side-scrolling tk2d sprite game. Update lerps the transform
 * along boolean direction flags that input code sets. Trigger callbacks handle level borders,
 * background doors, item pickups and explosions. Combat, reload, camp and fade run as coroutines
 * started by name, and they coordinate through shared locks (m_bMove, m_bCanShoot, m_bReloading,
 * transiting), so each one must restore what it cleared. Ammo, weapon health, keys, tools and the
 * level route are kept in PlayerPrefs, and SceneController is told to refresh labels or rebuild
 * the level. A locked door flows from OnTriggerEnter to KeyPanel, then to the key panel, the
 * lock-pick panel or OpenClosedDoor, all acting on the door stored in m_cTempDoor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	
	// Player Movement
	private float m_fPlayerSpeed = 0.6f;
	/// <summary>
	/// Target point, recomputed every frame in Update from the current position, so it never holds
	/// a fixed destination between frames.
	/// </summary>
	private Vector3 m_vFinalPosition;
	/// <summary>
	/// Public direction flags written by input code; Update and Walk read them every frame, and
	/// OnTriggerEnter clears the right or left flag when a border is touched.
	/// </summary>
	public bool m_bMoveR;
	public bool m_bMoveL;
	public bool m_bMoveU;
	public bool m_bMoveD;
	/// <summary>
	/// True after the object has been turned 180 degrees about Y; it decides bullet direction,
	/// shell offsets, the knife's hit side and which way StartLeft and StartRight must rotate.
	/// </summary>
	private bool bRotateLeft;
	/// <summary>
	/// Master lock: while false, Update does not move the player, Walk does nothing, and ShootIE,
	/// PlantBomb and NextWpn's switch are refused; every coroutine that clears it sets it back at
	/// its end.
	/// </summary>
	private bool m_bMove = true;
	/// <summary>
	/// Border latches: cleared when a BorderLeft or BorderRight trigger is entered and restored on
	/// exit, so pressing toward the border again has no effect while the player is still inside it.
	/// </summary>
	private bool m_bCanMoveL = true;
	private bool m_bCanMoveR = true;
	/// <summary>
	/// Prevents overlapping shots, knife swings and bomb plants; the camp code also clears it so
	/// the seated player cannot act.
	/// </summary>
	private bool m_bCanShoot = true;
	
	// Game Object Prefabs
	public GameObject m_goBullet;
	/// <summary>
	/// Prefab fields assigned in the inspector; each Instantiate call spawns a new copy, used by
	/// this class for bullets, shells, panels, effects and short one-shot objects such as door and
	/// gate sounds.
	/// </summary>
	public GameObject m_goRifleBullet;
	public GameObject m_goShotgunBullet;
	public GameObject m_goItemPickUp;
	public GameObject m_goAPistol;
	public GameObject m_goARifle;
	public GameObject m_goAShotgun;
	public GameObject m_goAHit;
	public GameObject m_goDead;
	public GameObject m_goAWpnSwitch;
	public GameObject m_goAShotgunReload;
	public GameObject m_goARifleReload;
	public GameObject m_goAPistolReload;
	/// <summary>
	/// Unlike the other prefabs this object is never instantiated: Walk, StopPlayer and the camp
	/// code change its audio volume directly to start or stop footsteps.
	/// </summary>
	public GameObject m_goAStep;
	public GameObject m_goADoorOpen;
	public GameObject m_goADoorLocked;
	public GameObject m_goPlayerDeath;
	public GameObject m_goAClick;
	public GameObject m_goAMediUse;
	public GameObject m_goAKnife;
	/// <summary>
	/// Enabled only when FadeIn completes while the player is seated, and disabled again by Start,
	/// EndCamp and InterruptCamp.
	/// </summary>
	public GameObject m_goCampCollider;
	public GameObject m_goFadeOut;
	public GameObject m_goCoinsPickUp;
	public GameObject m_goKeysPickUp;
	public GameObject m_goAGateClosed;
	public GameObject m_goAGateOpen;
	public GameObject m_goArmedBomb;
	/// <summary>
	/// Spawned by KeyPanel when the player holds enough keys and lock picks; m_goLockPickPanel is
	/// spawned by OpenWithLockPick.
	/// </summary>
	public GameObject m_goKeyPanel;
	public GameObject m_goLockPickPanel;
	public GameObject m_goACamp;
	public GameObject m_goAManholeOpen;
	public GameObject m_goAManholeClose;
	public GameObject m_goRifleShell;
	public GameObject m_goPistolShell;
	public GameObject m_goShotgunShell;
	
	// Player Lives etc
	private int m_iLives;
	/// <summary>
	/// Set once by Death and never cleared here; InterruptReload reads it so that a reload
	/// cancelled by a fatal hit leaves the player unable to move.
	/// </summary>
	public bool m_bDeath = false;
	
	// Player Walk State
	private bool m_bIsWalking = false;
	
	// Player Weapon and reloading state
	private bool m_bKnife = false;
	/// <summary>
	/// Weapon selection. Start, WeaponChanger and NextWpn each leave exactly one of the four flags
	/// set; most checks test pistol (m_bBase), rifle, shotgun, knife in that order, while the
	/// CurrentWeapon saves test the knife first.
	/// </summary>
	private bool m_bBase = false; 
	private bool m_bRifle = false;
	private bool m_bShotgun = false;
	/// <summary>
	/// Loaded counts are the magazine; the bullet counts are the total owned, loaded rounds
	/// included, because each shot reduces both. Example: 30 pistol bullets with 12 loaded; three
	/// shots leave 9 loaded and 27 total, and Reload refills to 12.
	/// </summary>
	private int m_iLoadedRifle = 0;
	private int m_iRifleBullets = 0;
	private int m_iLoadedPistol = 0;
	private int m_iPistolBullets = 0;
	private int m_iLoadedShotgun = 0;
	private int m_iShotgunBullets = 0;
	/// <summary>
	/// Set while Reload runs and also by the camp code as a lock; ShootIE skips every weapon branch
	/// while it is set, and the shotgun reload is the only one other actions cancel.
	/// </summary>
	private bool m_bReloading = false;
	
	// Player Combat State
	public bool m_bKnifeAttackNow = false;
	/// <summary>
	/// Counts swings in the current combo; AttackKnife keeps it in the range 0 to 4 and picks the
	/// animation from it.
	/// </summary>
	private int m_iKnifeComboCount = 0;
	/// <summary>
	/// True from StartCamp until EndCamp, including periods where the player has stood up through
	/// InterruptCamp; Camp's heal loop and ResumeCamp depend on it.
	/// </summary>
	public bool m_bIsCamping = false;
	
	// Camp Sprite
	private tk2dSprite sprite;
	/// <summary>
	/// Seated part of a camp. It can be false while m_bIsCamping is still true, which is the state
	/// ResumeCamp requires.
	/// </summary>
	private bool m_bSitDown = false;
	/// <summary>
	/// Set by an Invoke 1.5 s after sitting down; Shoot and PlantBomb only stand the player up once
	/// it is true, and Alpha clears it again 2 s after EndCamp.
	/// </summary>
	private bool m_bCampExitAllowed = false;
	/// <summary>
	/// True while a sit-down or stand-up fade is running; InterruptCamp and ResumeCamp refuse to
	/// act while set, and FadeIn's final step or SetTransition clears it.
	/// </summary>
	private bool transiting = false;

	// Player States
	private bool m_bInStorage = false;
	/// <summary>
	/// Interior state. m_bInStorage covers storage rooms, markets and the manhole; m_bInLobby
	/// covers lobbies and hotel rooms. Item pickup, door dispatch and getInStorage all depend on
	/// them.
	/// </summary>
	private bool m_bInLobby = false;
	
	// Player Weapon health
	private int m_iPistolHealth;
	/// <summary>
	/// Remaining shots before each weapon needs repair, mirrored in PlayerPrefs under the Damage
	/// keys; the Repair methods cap them at 250 pistol, 500 rifle and 125 shotgun.
	/// </summary>
	private int m_iRifleHealth;
	private int m_iShotgunHealth;
	
	// Scene Controller
	private SceneController m_csSC;
	
	// Player Animation
	private tk2dSpriteAnimator m_saPlayerAnim;
	
	// Door handling;
	private Collider m_cTempDoor;
	/// <summary>
	/// Locks still to beat on the door held in m_cTempDoor: KeyPanel sets 2 for storage-type doors
	/// and 1 for the others, and PickOpenedDoor counts it down.
	/// </summary>
	private int m_iDoorLocks;
	
	
	// Cave Handling
	private Collider tempCave;
	
	// Invulnerable
	private bool m_bInvulnerable = false;
	/// <summary>
	/// Sprite alpha used by FadeOut and FadeIn, which step it by 0.05 every 0.01 s, so a full fade
	/// takes about 20 steps each way.
	/// </summary>
	private float m_fFade = 1.0f;

	// Use this for initialization
	void Start ()
	{
		// Must run before the m_csSC.Lives call below, and every later label update goes through
		// this reference.
		m_csSC = GameObject.Find("SceneController").GetComponent<SceneController>();
		m_saPlayerAnim = this.gameObject.GetComponent<tk2dSpriteAnimator>();
		// The camp collider starts hidden; only the end of a seated fade-in turns it on.
		m_goCampCollider.SetActive(false);
		sprite = this.gameObject.GetComponent<tk2dSprite>();
		
		// Check for Inventory
		m_iPistolBullets = PlayerPrefs.GetInt("PistolBullets");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save starts with no ammo, no
		// lives and zero weapon health.
		m_iRifleBullets = PlayerPrefs.GetInt("RifleBullets");
		m_iShotgunBullets = PlayerPrefs.GetInt("ShotgunBullets");
		m_iLives = PlayerPrefs.GetInt("Lives");
		m_csSC.Lives(m_iLives);
		
		// Equip Weapon
		if (m_bBase || (PlayerPrefs.GetString("CurrentWeapon") == "Pistol"))
		{
			// The four flags are still false at this point, so the saved CurrentWeapon string
			// decides; with no match the fallback below sets only the knife flag, with no
			// animation or button sprite change. The pref is then reset to "none", so only a later
			// save before a level change carries the weapon forward.
			m_bBase = true;
			
			// Animations
			m_saPlayerAnim.Play("PlayerBase");
			GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
		}
		else if (m_bRifle || (PlayerPrefs.GetString("CurrentWeapon") == "Rifle"))
		{
			m_bRifle = true;
			
			// Animations
			m_saPlayerAnim.Play("PlayerBaseRifle");
			GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
		}
		else if (m_bShotgun || (PlayerPrefs.GetString("CurrentWeapon") == "Shotgun"))
		{
			m_bShotgun = true;
			
			// Animations
			m_saPlayerAnim.Play("PlayerBaseShotgun");
			GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
		}
		else if (m_bKnife || (PlayerPrefs.GetString("CurrentWeapon") == "Knife"))
		{
			m_bKnife = true;
			
			// Animations
			m_saPlayerAnim.Play("PlayerBaseKnife");
			GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonAttack_Up");
		}
		else
		{
			m_bKnife = true;
		}
		
		// Reset Equipment
		PlayerPrefs.SetString("CurrentWeapon", "none");
		
		// Count Bullets
		if (m_iPistolBullets > 0)
		{
			// The magazine is filled from the total, capped at its size. Example: 20 pistol
			// bullets load 12, 7 load all 7, and 0 leaves the magazine empty.
			if (m_iPistolBullets >= 12)
			{
				m_iLoadedPistol = 12;
			}
			else
			{
				m_iLoadedPistol = m_iPistolBullets;
			}
		}
		if (m_iRifleBullets > 0)
		{
			if (m_iRifleBullets >= 25)
			{
				m_iLoadedRifle = 25;
			}
			else
			{
				m_iLoadedRifle = m_iRifleBullets;
			}
		}
		if (m_iShotgunBullets > 0)
		{
			if (m_iShotgunBullets >= 6)
			{
				m_iLoadedShotgun = 6;
			}
			else
			{
				m_iLoadedShotgun = m_iShotgunBullets;
			}
		}
		
		// Check for Health
		ReCheckHealth();
		
		// Labels
		m_csSC.PistolLabel(m_iLoadedPistol);
		// The labels are given the loaded counts, not the totals.
		m_csSC.RifleLabel(m_iLoadedRifle);
		m_csSC.ShotgunLabel(m_iLoadedShotgun);
		
		// Start as facing left, or at the start
		if (PlayerPrefs.GetString("Environment") == "TheStart")
		{
			// At TheStart the player is placed beside a random start position and begins seated in
			// a camp.
			StartAtTheStart();
		}
	}
	
	/// <summary>
	/// Each set flag moves the player a little per frame. Horizontally the target is 1.2 units
	/// away, so the Lerp factor is (dt / 1.2) * 0.6 and the step is 0.6 * dt: a speed of
	/// m_fPlayerSpeed units per second. At 60 fps that is about 0.01 unit per frame.
	/// </summary>
	void Update()
	{
		if (m_bMove)
		{
			// Move the Player Right
			if (m_bMoveR && m_bCanMoveR)
			{
				// Rotate Player
				if (bRotateLeft)
				{
					// Turning is a 180 degree Y rotation of the whole object, which mirrors the
					// sprite; bRotateLeft records it so the rotation happens once per change of
					// direction, not every frame.
					gameObject.transform.Rotate(new Vector3(0,180,0));
					bRotateLeft = false;	
				}
				// Move the Player Right
				m_vFinalPosition = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
				float distance = Vector3.Distance(transform.position, m_vFinalPosition);
				gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/distance)*m_fPlayerSpeed);
			}
			// Move the Player Left
			if (m_bMoveL && m_bCanMoveL)
			{
				// Rotate Player
				if (!bRotateLeft)
				{
					gameObject.transform.Rotate(new Vector3(0,180,0));
					bRotateLeft = true;	
				}
				// Move the Player Left
				m_vFinalPosition = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
				float distance = Vector3.Distance(transform.position, m_vFinalPosition);
				gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/distance)*m_fPlayerSpeed);
			}
			// Move the Player Up
			if (m_bMoveU)
			{
				// Vertical movement heads for a fixed y (0.085 up, -0.3 down) at 0.4 units per
				// second; Vector3.Lerp clamps its factor to 1, so near the edge the player lands
				// exactly on that y and stays inside this lane.
				m_vFinalPosition = new Vector3(transform.position.x, 0.085f, transform.position.z);
				float distance = Vector3.Distance(transform.position, m_vFinalPosition);
				gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/distance)*0.4f);
			}
			// Move the Player Down
			if (m_bMoveD)
			{
				m_vFinalPosition = new Vector3(transform.position.x, -0.3f, transform.position.z);
				float distance = Vector3.Distance(transform.position, m_vFinalPosition);
				gameObject.transform.position = Vector3.Lerp(transform.position, m_vFinalPosition, (Time.deltaTime/distance)*0.4f);
			}
		}
	}
	
	// --- COLLISIONS -------------------------------------------------------------------------------------
	void OnTriggerEnter(Collider collision)
	{
		// Border Collision Detection
		if (collision.name == "BorderLeft")
		{
			// Change move booleans
			m_bMoveL = false;
			// Change Border booleans
			m_bCanMoveL = false;
		}
		else if (collision.name == "BorderRight")
		{
			// Change move booleans
			m_bMoveR = false;
			// Change Border booleans
			m_bCanMoveR = false;
		}
		// Background Collision Detection
		else if (collision.tag == "BG")
		{
			// Check if the door is locked
			bool needsKey = collision.gameObject.GetComponent<BgImage>().m_bNeedsKey;
			// Every BG collider is expected to carry BgImage and tk2dSprite; the door's current
			// sprite name selects the branch in the long chain below.
			tk2dSprite tempSprite = collision.gameObject.GetComponent<tk2dSprite>();
			bool isFirstDoor = collision.gameObject.GetComponent<BgImage>().m_bFirstDoor;

			// Locked doors are only offered to KeyPanel from outside any interior, and the
			// collider is kept in m_cTempDoor because the key panel, lock-pick game and
			// OpenClosedDoor all act on it later.
			if(needsKey && !isFirstDoor)
			{
				if(!m_bInStorage && !m_bInLobby)
				{
					// m_cTempDoor keeps the door after this callback returns; the key panel and
					// lock-pick callbacks run later against it.
					m_cTempDoor = collision;
					KeyPanel();
				}
			}
			// Level is unlocked so run the level change Coroutine
			else if(!needsKey && !isFirstDoor)
			{
				// These locals classify the matched door; the dispatch after the chain combines
				// them with the m_bInStorage and m_bInLobby fields to choose how to leave.
				bool isStorage = false;
				bool isLobby = false;
				bool isRoom = false;
				bool isMarket = false;
				bool isCaveExit = false;
				bool isCaveEnter = false;
				bool isJunction = collision.gameObject.GetComponent<BgImage>().m_bIsJunction;
				bool newLevel = false;
				bool isSewerIn = false;
				// OpenClosedDoor writes "Close" to the same key, so the pref records which of the
				// two paths started the last transition.
				PlayerPrefs.SetString("Door", "Open");

				// Check if the first Level
				if (collision.gameObject.GetComponent<BgImage>().m_bTheStart)
				{
					// Random.Range with int arguments returns 0, 1 or 2, so each of the three
					// hotel variants is picked with equal chance.
					float temp = Random.Range(0,3);
					PlayerPrefs.SetInt("LastDoor",0);
					if (temp < 1)
					{
						PlayerPrefs.SetString("Environment", "HotelB");
					}
					else if (temp < 2)
					{
						PlayerPrefs.SetString("Environment", "HotelC");
					}
					else
					{
						PlayerPrefs.SetString("Environment", "Hotel");
					}
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
					// Saved at once because ReStartLevel reloads the level right after and reads
					// Environment and CurrentWeapon from prefs.
					PlayerPrefs.Save();
					// newLevel makes the dispatch call ReStartLevel instead of RemakeLevel.
					newLevel = true;
				}
				// Check Which Door is being Entered --- Storage
				else if (tempSprite.CurrentSprite.name == "StorageA_DoorExitClosed")
				{
					// LastDoor is written by each door branch; this class writes the values 0, 1,
					// 2 and 5.
					isStorage = true;
					tempSprite.SetSprite("StorageA_DoorExit");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "StorageB_DoorExitClosed")
				{
					isStorage = true;
					tempSprite.SetSprite("StorageB_DoorExit");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "Sewer_Entry")
				{
					// Go to Sewer
					isSewerIn = true;
				}
				// Check Which Door is being Entered --- Lobby
				else if (tempSprite.CurrentSprite.name == "LobbyA_Door")
				{
					isLobby = true;
					tempSprite.SetSprite("LobbyA_DoorOpen");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "LobbyB_Door")
				{
					isLobby = true;
					tempSprite.SetSprite("LobbyB_DoorOpen");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				// Check Room
				else if (tempSprite.CurrentSprite.name == "HotelRoomA_Door")
				{
					isRoom = true;
					tempSprite.SetSprite("HotelRoomA_DoorOpen");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "CityMarketA_Door")
				{
					isMarket = true;
					tempSprite.SetSprite("CityMarketA_DoorOpen");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "CityMarketB_Door")
				{
					isMarket = true;
					tempSprite.SetSprite("CityMarketB_DoorOpen");
					PlayerPrefs.SetInt("LastDoor",0);
				}
				else if (tempSprite.CurrentSprite.name == "PathACave_Enter")
				{
					// Go to Cave
					isCaveExit = true;
				}
				else if (tempSprite.CurrentSprite.name == "PathA_CaveLeft")
				{
					// The cave trigger is disabled so it cannot fire again on the next overlap;
					// ReEnableCave turns the same collider back on through tempCave.
					isCaveEnter = true;
					tempCave = collision;
					tempCave.enabled = false;
				}
				// Check Navigation
				else if (tempSprite.CurrentSprite.name == "PathA_JuncLeft")
				{
					// Go to Junction
				}
				else if (tempSprite.CurrentSprite.name == "PathA_JuncRailLeft")
				{
					// Go back to start
					PlayerPrefs.SetString("CurrentRoad","Rail");
					// These route branches keep newLevel false so the dispatch calls RemakeLevel,
					// and only change CurrentRoad and the saved weapon.
					newLevel = false;
					// The weapon is saved as a string in knife, rifle, pistol, shotgun order;
					// Start reads it back after the level is rebuilt and then resets it to "none".
					// The same block recurs in every branch that leaves the level.
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "PathA_JuncRailRight")
				{
					// Go back to start
					PlayerPrefs.SetString("CurrentRoad","Rail");
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "PathA_JuncRight")
				{
					// Go to Junction
				}
				else if (tempSprite.CurrentSprite.name == "PathA_RoadJuncRight")
				{
					// Go back to start
					PlayerPrefs.SetString("CurrentRoad","Street");
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "RailA_JuncPathA")
				{
					// Go to Level A
					PlayerPrefs.SetString("CurrentRoad","Path");
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "RailA_JuncPathB")
				{
					// Go back to start
					PlayerPrefs.SetString("CurrentRoad","Path");
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "RailA_JuncXLeft")
				{
					// Go to Junction
				}
				else if (tempSprite.CurrentSprite.name == "RailA_JuncXRight")
				{
					// Go to Junction
				}
				// Road
				else if (tempSprite.CurrentSprite.name == "RoadA_JuncALeft")
				{
					// Road junctions count toward RoadSize. Example: RoadSize 3 and a stored count
					// of 2 give 3, so the route becomes RoadsToCity, the count resets to 0 and a
					// new RoadSize is drawn; otherwise the raised count is only stored.
					int roadJuncCount = PlayerPrefs.GetInt("RoadJuncCount");
					roadJuncCount ++;
					if(roadJuncCount >= PlayerPrefs.GetInt("RoadSize"))
					{
						PlayerPrefs.SetString("Environment", "RoadsToCity");
						PlayerPrefs.SetInt("RoadJuncCount",0);
						// The int overload of Random.Range excludes its upper bound, so the new
						// RoadSize is 3 or 4.
						PlayerPrefs.SetInt("RoadSize", Mathf.RoundToInt(Random.Range(3,5)));
						
						newLevel = true;
						if (this.m_bKnife)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Knife");
						}
						else if (this.m_bRifle)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Rifle");
						}
						else if (this.m_bBase)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Pistol");
						}
						else if (this.m_bShotgun)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
						}
					}
					else
					{
						PlayerPrefs.SetInt("RoadJuncCount", roadJuncCount);
					}
				}
				else if (tempSprite.CurrentSprite.name == "RoadA_JuncARight")
				{
					int roadJuncCount = PlayerPrefs.GetInt("RoadJuncCount");
					roadJuncCount ++;
					if(roadJuncCount >= PlayerPrefs.GetInt("RoadSize"))
					{
						PlayerPrefs.SetString("Environment", "RoadsToCity");
						PlayerPrefs.SetInt("RoadJuncCount",0);
						PlayerPrefs.SetInt("RoadSize", Mathf.RoundToInt(Random.Range(3,5)));
						
						newLevel = true;
						if (this.m_bKnife)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Knife");
						}
						else if (this.m_bRifle)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Rifle");
						}
						else if (this.m_bBase)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Pistol");
						}
						else if (this.m_bShotgun)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
						}
					}
					else
					{
						PlayerPrefs.SetInt("RoadJuncCount", roadJuncCount);
					}
				}
				else if (tempSprite.CurrentSprite.name == "RoadA_JuncBLeft")
				{
					int roadJuncCount = PlayerPrefs.GetInt("RoadJuncCount");
					roadJuncCount ++;
					if(roadJuncCount >= PlayerPrefs.GetInt("RoadSize"))
					{
						PlayerPrefs.SetString("Environment", "RoadsToCity");
						PlayerPrefs.SetInt("RoadJuncCount",0);
						PlayerPrefs.SetInt("RoadSize", Mathf.RoundToInt(Random.Range(3,5)));
						
						newLevel = true;
						if (this.m_bKnife)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Knife");
						}
						else if (this.m_bRifle)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Rifle");
						}
						else if (this.m_bBase)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Pistol");
						}
						else if (this.m_bShotgun)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
						}
					}
					else
					{
						PlayerPrefs.SetInt("RoadJuncCount", roadJuncCount);
					}
				}
				else if (tempSprite.CurrentSprite.name == "RoadA_JuncBRight")
				{
					int roadJuncCount = PlayerPrefs.GetInt("RoadJuncCount");
					roadJuncCount ++;
					if(roadJuncCount >= PlayerPrefs.GetInt("RoadSize"))
					{
						PlayerPrefs.SetString("Environment", "RoadsToCity");
						PlayerPrefs.SetInt("RoadJuncCount",0);
						PlayerPrefs.SetInt("RoadSize", Mathf.RoundToInt(Random.Range(3,5)));
						
						newLevel = true;
						if (this.m_bKnife)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Knife");
						}
						else if (this.m_bRifle)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Rifle");
						}
						else if (this.m_bBase)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Pistol");
						}
						else if (this.m_bShotgun)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
						}
					}
					else
					{
						PlayerPrefs.SetInt("RoadJuncCount", roadJuncCount);
					}
				}
				else if (tempSprite.CurrentSprite.name == "RoadA_JuncPathA")
				{
					// Go to Level A
					PlayerPrefs.SetString("CurrentRoad","Path");
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "TransRoadA_JncALeft")
				{
					// These transition branches raise Level and switch Environment to Roads while
					// keeping newLevel false, so the level is remade, not restarted.
					PlayerPrefs.SetString("Environment", "Roads");
					PlayerPrefs.SetString("CurrentRoad","Street");
					int temp = PlayerPrefs.GetInt("Level");
					temp ++;
					PlayerPrefs.SetInt("Level", temp);
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "TransRoadA_JncBLeft")
				{
					PlayerPrefs.SetString("Environment", "Roads");
					PlayerPrefs.SetString("CurrentRoad","Street");
					int temp = PlayerPrefs.GetInt("Level");
					temp ++;
					PlayerPrefs.SetInt("Level", temp);
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "TransRoadA_JncARight")
				{
					PlayerPrefs.SetString("Environment", "Roads");
					PlayerPrefs.SetString("CurrentRoad","Street");
					int temp = PlayerPrefs.GetInt("Level");
					temp ++;
					PlayerPrefs.SetInt("Level", temp);
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "TransRoadA_JncBRight")
				{
					PlayerPrefs.SetString("Environment", "Roads");
					PlayerPrefs.SetString("CurrentRoad","Street");
					int temp = PlayerPrefs.GetInt("Level");
					temp ++;
					PlayerPrefs.SetInt("Level", temp);
					newLevel = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "TransRoadA_BldGateOpen")
				{
					// Passing through the open building gate moves to CityA with a full restart
					// and a raised Level.
					PlayerPrefs.SetString("Environment", "CityA");
					int temp = PlayerPrefs.GetInt("Level");
					temp ++;
					PlayerPrefs.SetInt("Level", temp);
					
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
					newLevel = true;
				}
				else if (tempSprite.CurrentSprite.name == "LobbyA_InnerDoorOpen")
				{
					// The inner lobby door picks one of three hotel variants, sets HotelSize to 2
					// through 7, raises Level and restarts.
					PlayerPrefs.SetInt("LastDoor",0);
					float temp = Random.Range(0,3);
					if (temp < 1)
					{
						PlayerPrefs.SetString("Environment", "HotelB");
					}
					else if (temp < 2)
					{
						PlayerPrefs.SetString("Environment", "HotelC");
					}
					else
					{
						PlayerPrefs.SetString("Environment", "Hotel");
					}
					// Random.Range(2, 8) yields 2 to 7; OpenClosedDoor counts hotel exits against
					// this size before sending the player to the rooftop.
					PlayerPrefs.SetInt("HotelSize", Mathf.RoundToInt(Random.Range(2,8)));
					int level = PlayerPrefs.GetInt("Level");
					level ++;
					PlayerPrefs.SetInt("Level", level);
					newLevel = true;
					// Clearing m_bInLobby here, before the dispatch, lets the first dispatch
					// branch run the restart instead of the lobby exit.
					m_bInLobby = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (tempSprite.CurrentSprite.name == "LobbyB_InnerDoorOpen")
				{
					PlayerPrefs.SetInt("LastDoor",0);
					float temp = Random.Range(0,3);
					if (temp < 1)
					{
						PlayerPrefs.SetString("Environment", "HotelB");
					}
					else if (temp < 2)
					{
						PlayerPrefs.SetString("Environment", "HotelC");
					}
					else
					{
						PlayerPrefs.SetString("Environment", "Hotel");
					}
					PlayerPrefs.SetInt("HotelSize", Mathf.RoundToInt(Random.Range(2,8)));
					int level = PlayerPrefs.GetInt("Level");
					level ++;
					PlayerPrefs.SetInt("Level", level);
					newLevel = true;
					m_bInLobby = false;
					if (this.m_bKnife)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Knife");
					}
					else if (this.m_bRifle)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Rifle");
					}
					else if (this.m_bBase)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Pistol");
					}
					else if (this.m_bShotgun)
					{
						PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
					}
				}
				else if (!isJunction)
				{
					// Reached only by sprites not named above: the roof wall exit goes to Alley
					// with LastDoor 5 and a restart, and any other non-junction door writes
					// LastDoor 0.
					if (tempSprite.CurrentSprite.name == "RoofA_WallExit")
					{
						PlayerPrefs.SetInt("LastDoor",5);
						PlayerPrefs.SetString("Environment", "Alley");
						int level = PlayerPrefs.GetInt("Level");
						level ++;
						PlayerPrefs.SetInt("Level", level);
						newLevel = true;
						if (this.m_bKnife)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Knife");
						}
						else if (this.m_bRifle)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Rifle");
						}
						else if (this.m_bBase)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Pistol");
						}
						else if (this.m_bShotgun)
						{
							PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
						}	
					}
					else
					{
						// Junction sprites not matched above skip this and get LastDoor 1 in the
						// else.
						PlayerPrefs.SetInt("LastDoor",0);
					}
				}
				else
				{
					PlayerPrefs.SetInt("LastDoor",1);
				}
				
				// Do the door open Coroutine etc
				StartCoroutine("Invulnerable");
				// Three exit modes: a normal level remake or restart when the player is outside
				// any interior; leaving storage, sewer, lobby, room or market; and the cave
				// transitions. The storage and lobby flags come from this object, the is flags
				// from the door just matched.
				if(!m_bInStorage && !m_bInLobby && !isCaveExit && !isCaveEnter && !isMarket)
				{
					// Door sound choice: city gates play the gate sound, caves play nothing, other
					// doors play the door sound, and junctions and the roof wall exit play nothing
					// here.
					if (!isJunction &&tempSprite.CurrentSprite.name != "RoofA_WallExit")
					{
						if (tempSprite.CurrentSprite.name == "CityA_GateA_RightOpen" || tempSprite.CurrentSprite.name == "CityA_GateB_LeftOpen")
						{
							Instantiate(m_goAGateOpen);
						}
						else if (tempSprite.CurrentSprite.name != "PathACave_Enter" && tempSprite.CurrentSprite.name != "PathA_CaveLeft")
						{
							Instantiate(m_goADoorOpen);
						}
					}
					// Both SceneController calls rebuild the level; RemakeLevel is told whether a
					// junction was used.
					if (!newLevel)
					{
						m_csSC.RemakeLevel(isJunction);
					}
					else
					{
						m_csSC.ReStartLevel();
					}
					
				}
				// --- If door is Storage
				else if(m_bInStorage && isStorage)
				{
					// Go Out
					Instantiate(m_goADoorOpen);
					// The interior flag is cleared 0.1 s later through Invoke, so for that short
					// window getInStorage and the trigger checks still report an interior.
					Invoke("InStorageFalse", 0.1f);
					isStorage = false;
					m_csSC.ExitStorage();
				}
				else if(isSewerIn)
				{
					// The sewer exit is taken whatever the interior flags say, and also clears
					// m_bInStorage, which OpenManhole had set.
					Invoke("InStorageFalse", 0.1f);
					m_csSC.ExitSewer();
					isSewerIn = false;
				}
				// Lobby Handler
				else if (m_bInLobby && isLobby)
				{
					//Go Out
					Instantiate(m_goADoorOpen);
					Invoke("inLobbyFalse", 0.1f);
					isLobby = false;
					m_csSC.ExitLobby();
				
				}
				else if (m_bInLobby && isRoom)
				{
					//Go Out
					Instantiate(m_goADoorOpen);
					Invoke("inLobbyFalse", 0.1f);
					isLobby = false;
					m_csSC.ExitRoom();
				
				}
				else if (m_bInStorage && isMarket)
				{
					// Markets share the storage flag, so leaving one clears m_bInStorage, not
					// m_bInLobby.
					Instantiate(m_goADoorOpen);
					Invoke("InStorageFalse", 0.1f);
					isLobby = false;
					m_csSC.ExitMarket();
				}
				// Cave Handler
				else if (isCaveEnter)
				{
					// Entering and leaving the cave are handed to SceneController; no door sound
					// is spawned for either.
					isCaveEnter = false;
					m_csSC.EnterCave();
				}
				else if (isCaveExit)
				{
					isCaveExit = false;
					m_csSC.ExitCave();
				}
				// End the Camp
				EndCamp();
			}
			// --- Door is Locked and we are not in storage
			else if(!m_bInStorage && !m_bInLobby)
			{
				// Reached for any door whose BgImage marks it as the first door, needed key or
				// not; only a sound is played, gate or door.
				if (tempSprite.CurrentSprite.name == "AlleyA_GateBClosed" || tempSprite.CurrentSprite.name == "AlleyA_GateAClosed" || tempSprite.CurrentSprite.name == "CityA_GateA_Right" || tempSprite.CurrentSprite.name == "CityA_GateB_Left" || tempSprite.CurrentSprite.name == "TransRoadA_BldGateClosed")
				{
					Instantiate(m_goAGateClosed);
				}
				else if (tempSprite.CurrentSprite.name != "PathACave_Enter" && tempSprite.CurrentSprite.name != "PathA_CaveLeft")
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		// Item Collision Detection
		else if (collision.tag == "Item" && m_bInStorage)
		{
			// Items are collected only inside an interior, which also covers markets and the
			// manhole.
			PickItem(collision.gameObject);
		}
		// EXPLOSION Collision Detection
		else if (collision.name == "ExploPlayer")
		{
			// An explosion trigger deals the default damage of 1 through Hit, so the
			// invulnerability window after a door also blocks it.
			Hit();
		}
	}
	
	void OnTriggerStay(Collider collision)
	{
		// Knife damage is applied only during the 0.1 s window when AttackKnife sets
		// m_bKnifeAttackNow, and only to zombie clones.
		if (collision.name == "Zombie(Clone)" && m_bKnifeAttackNow)
		{
			// The zombie must be within 0.1 of the player's y. Example: player y 0.0 and zombie y
			// 0.05 pass, zombie y 0.15 does not.
			if ((collision.transform.position.y < transform.position.y + 0.1f) && (collision.transform.position.y > transform.position.y - 0.1f))
			{
				if ((bRotateLeft && collision.transform.position.x < transform.position.x) || (!bRotateLeft && collision.transform.position.x > transform.position.x))
				{
					// The flag is cleared before the hit, so one swing damages only the first
					// zombie checked in that window.
					m_bKnifeAttackNow = false;
			
					// Check if alive and act accordingly
					collision.GetComponent<Zombie>().Hit(2,true);
				}
			}
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		// Restoring the latch lets movement toward that side work again; the move flag cleared on
		// entry stays false until input sets it.
		if(collision.name == "BorderLeft")
		{
			m_bCanMoveL = true;
		}
		else if(collision.name == "BorderRight")
		{
			m_bCanMoveR = true;
		}
	}
	
	// --- PUBLIC METHODS ------------------------------------------------------------------------------------------
	// Non Coroutine Methods
	public void ReEnableCave()
	{
		// tempCave is only assigned when the PathA_CaveLeft trigger is entered, so this must
		// follow such an entry.
		tempCave.enabled = true;
	}
	
	public bool getRotateLeft()
	{
		return this.bRotateLeft;
	}
	
	public bool GetKnife()
	{
		return this.m_bKnife;
	}
	
	// ------------------------------------------------------------------------------------------
	// Combat
	public void Shoot(bool up)
	{
		// Both coroutines are started by name so that HitIE can stop them with StopCoroutine by
		// name.
		if (m_bKnife)
		{
			// Start Co-Routine to attack with the Knife
			StartCoroutine("AttackKnife");
		}
		else
		{
			// Start Co-Routine to aim and shoot Gun
			StartCoroutine("ShootIE");
		}
		
		// While seated the started coroutine does nothing, since camp has cleared m_bMove and
		// m_bCanShoot; only a release ("up") after the 1.5 s delay stands the player up.
		if (m_bSitDown && up && m_bCampExitAllowed)
		{
			InterruptCamp();
		}
	}
	
	/// <summary>
	/// Fires one shot of the current gun and holds the move and shoot locks until its waits end.
	/// Shot cycles: pistol 0.1 + 0.15 s, rifle 0.15 s, shotgun 0.15 + 0.10 + 0.15 s, and 0.85 +
	/// 0.15 s for an empty or broken gun. While a pistol or rifle reload runs, no weapon branch
	/// fires and only the final 0.15 s wait passes.
	/// </summary>
	private IEnumerator ShootIE()
	{
		// A shot is refused while moving is locked, so it cannot overlap another shot, a knife
		// swing, a hit stagger, a reload or a camp.
		if (m_bMove && m_bCanShoot)
		{
			m_bCanShoot = false;
			m_bMove = false;
		
			// Weapon Code
			if (m_bBase && !m_bReloading)
			{
				// Weapon health is checked before ammo, so a broken gun asks for repair even with
				// rounds loaded.
				if (m_iPistolHealth > 0)
				{
					if (m_iLoadedPistol > 0)
					{
						// Reduce Weapon Health
						m_iPistolHealth -= 1;
						
						// Shoot Sound
						Instantiate(m_goAPistol);
						m_saPlayerAnim.Play("PlayerShoot");
						
						//fire a gun
						if(!bRotateLeft)
						{
							GameObject playerBullet;
							// The bullet spawns 0.33 ahead in the facing direction and 0.227 up;
							// when the player stands low in the lane (y below -0.2) its z is fixed
							// at 14.90 instead of the player's own.
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.227f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.227f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							
							// The bullet's direction is set through the PlayerBullet flag, not
							// taken from the rotation passed to Instantiate.
							playerBullet.GetComponent<PlayerBullet>().m_bMoveR = true;
						}
						else
						{
							GameObject playerBullet;
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.227f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.227f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							
							playerBullet.GetComponent<PlayerBullet>().m_bMoveL = true;
						}
						
						//Reduce Bullets
						m_iLoadedPistol -= 1;
						// Each shot lowers both the magazine and the total and writes the total
						// and health to PlayerPrefs; these writes are flushed by later
						// PlayerPrefs.Save calls.
						m_iPistolBullets -= 1;
						PlayerPrefs.SetInt("PistolBullets",m_iPistolBullets);
						
						// Save Weapon Health
						PlayerPrefs.SetInt("PistolDamage",m_iPistolHealth);
						
						// Pistol Shells
						GameObject shell;
						if(!bRotateLeft)
						{
							shell = Instantiate(m_goPistolShell, new Vector3(transform.position.x + 0.22f, transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation) as GameObject;
							// The shell is thrown backward with a random push: 8 to 14 units
							// against the facing direction and 50 to 69 upward, the int overload
							// of Random.Range excluding its upper bound.
							shell.rigidbody.AddForce(-Random.Range(8,15),Random.Range(50,70),0);
						}
						else
						{
							shell = Instantiate(m_goPistolShell, new Vector3(transform.position.x - 0.22f, transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation) as GameObject;
							shell.rigidbody.AddForce(Random.Range(8,15),Random.Range(50,70),0);
						}
						
						m_csSC.PistolLabel(m_iLoadedPistol);
						m_csSC.WpnHealth();
						// Extra pause that, with the final 0.15 s, sets the pistol's fire rate.
						yield return new WaitForSeconds(0.1f);
					}
					else
					{
						// An empty magazine only clicks and prompts a reload, even when no spare
						// rounds exist.
						Instantiate(m_goAClick);
						m_saPlayerAnim.Play("InspectPistol");
						m_csSC.Message("Reload");
						
						yield return new WaitForSeconds(0.85f);
					}
				}
				else
				{
					// A weapon at zero health only clicks and prompts a repair.
					Instantiate(m_goAClick);
					m_saPlayerAnim.Play("InspectPistol");
					m_csSC.Message("Repair");
					
					yield return new WaitForSeconds(0.85f);
				}	
			}
			else if (m_bRifle && !m_bReloading)
			{
				if (m_iRifleHealth > 0)
				{
					if (m_iLoadedRifle > 0)
					{
						// Reduce Weapon Health
						m_iRifleHealth -= 1;
						
						// Animation & Sound
						Instantiate(m_goARifle);
						m_saPlayerAnim.Play("PlayerShootRifle");
						
						//fire a gun
						if(!bRotateLeft)
						{
							GameObject playerBullet;
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goRifleBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.24f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goRifleBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.24f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							
							playerBullet.GetComponent<PlayerBullet>().m_bMoveR = true;
						}
						else
						{
							GameObject playerBullet;
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goRifleBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.24f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goRifleBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.24f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							
							playerBullet.GetComponent<PlayerBullet>().m_bMoveL = true;
						}
						
						//Reduce Bullets
						m_iLoadedRifle -= 1;
						m_iRifleBullets -= 1;
						PlayerPrefs.SetInt("RifleBullets",m_iRifleBullets);
						
						// Save Weapon Health
						PlayerPrefs.SetInt("RifleDamage",m_iRifleHealth);
						
						// The rifle has no wait of its own beyond the final 0.15 s, giving it the
						// shortest cycle.
						m_csSC.RifleLabel(m_iLoadedRifle);
						m_csSC.WpnHealth();
						
						// Rifle Shells
						GameObject shell;
						if(!bRotateLeft)
						{
							shell = Instantiate(m_goRifleShell, new Vector3(transform.position.x + 0.15f, transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation) as GameObject;
							shell.rigidbody.AddForce(-Random.Range(15,30),Random.Range(50,70),0);
						}
						else
						{
							shell = Instantiate(m_goRifleShell, new Vector3(transform.position.x - 0.15f, transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation) as GameObject;
							shell.rigidbody.AddForce(Random.Range(15,30),Random.Range(50,70),0);
						}
					}
					else
					{
						Instantiate(m_goAClick);
						m_saPlayerAnim.Play("InspectRifle");
						m_csSC.Message("Reload");
						
						yield return new WaitForSeconds(0.85f);
					}
				}
				else
				{
					Instantiate(m_goAClick);
					m_saPlayerAnim.Play("InspectRifle");
					m_csSC.Message("Repair");
					
					yield return new WaitForSeconds(0.85f);
				}	
			}
			else if (m_bShotgun && !m_bReloading)
			{
				if (m_iShotgunHealth > 0)
				{
					if (m_iLoadedShotgun > 0)
					{
						// Reduce Weapon Health
						m_iShotgunHealth -= 1;
						
						// Animation and Sound
						Instantiate(m_goAShotgun);
						m_saPlayerAnim.Play("PlayerShootShotgun");
						
						//fire a gun
						if(!bRotateLeft)
						{
							GameObject playerBullet;
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goShotgunBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.24f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goShotgunBullet, new Vector3(transform.position.x + 0.33f, transform.position.y + 0.24f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							playerBullet.GetComponent<PlayerBullet>().m_bMoveR = true;
						}
						else
						{
							GameObject playerBullet;
							if (transform.position.y < -0.2)
							{
								playerBullet = Instantiate(m_goShotgunBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.24f, 14.90f), gameObject.transform.rotation) as GameObject;
							}
							else
							{
								playerBullet = Instantiate(m_goShotgunBullet, new Vector3(transform.position.x - 0.33f, transform.position.y + 0.24f, transform.position.z), gameObject.transform.rotation) as GameObject;
							}
							
							playerBullet.GetComponent<PlayerBullet>().m_bMoveL = true;
						}
						
						//Reduce Bullets
						m_iLoadedShotgun -= 1;
						m_iShotgunBullets -= 1;
						PlayerPrefs.SetInt("ShotgunBullets",m_iShotgunBullets);
						
						// Save Weapon Health
						PlayerPrefs.SetInt("ShotgunDamage",m_iShotgunHealth);
						
						m_csSC.ShotgunLabel(m_iLoadedShotgun);
						m_csSC.WpnHealth();
						
						// The shotgun shell appears 0.15 s after the shot and is spawned without
						// any force.
						yield return new WaitForSeconds(0.15f);
						
						// Shotgun Shells
						if(!bRotateLeft)
						{
							Instantiate(m_goShotgunShell, new Vector3(transform.position.x + Random.Range(0.1f,0.14f), transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation);
						}
						else
						{
							Instantiate(m_goShotgunShell, new Vector3(transform.position.x - Random.Range(0.1f,0.14f), transform.position.y + 0.23f, 14.00f), gameObject.transform.rotation);
						}
						
						yield return new WaitForSeconds(0.10f);
					}
					else
					{
						Instantiate(m_goAClick);
						m_saPlayerAnim.Play("InspectShotgun");
						m_csSC.Message("Reload");
						
						yield return new WaitForSeconds(0.85f);
					}
				}
				else
				{
					Instantiate(m_goAClick);
					m_saPlayerAnim.Play("InspectShotgun");
					m_csSC.Message("Repair");
					
					yield return new WaitForSeconds(0.85f);
				}	
			}
			
			// Shared tail that releases the locks; if HitIE stops this coroutine partway, HitIE
			// releases them itself after its own 0.5 s.
			yield return new WaitForSeconds(0.15f);
			m_bMove = true;
			m_bIsWalking = false;
			m_bCanShoot = true;
		}
		else if (m_bReloading && m_bShotgun)
		{
			// Pressing fire during a shotgun reload cancels it; pistol and rifle reloads cannot be
			// cancelled this way.
			InterruptReload();
		}
	}
	
	/// <summary>
	/// Cancels a running shotgun reload. Reload adds shells one at a time, so those already loaded
	/// stay: with 2 of 4 shells in when cancelled, the magazine keeps those 2.
	/// </summary>
	private void InterruptReload()
	{
		// Seated, m_bReloading is the camp's lock and no reload: it stays until he stands up.
		if (m_bSitDown)
		{
			return;
		}
		// Reload is stopped by name, which only works because CallReload starts it by name.
		StopCoroutine("Reload");
		// A lethal hit interrupts the reload too, and the dead player stays still.
		m_bMove = !m_bDeath;
		m_bIsWalking = false;
		m_bReloading = false;
		// The reload sound is found by its clone name and removed so it does not keep playing
		// after the cancel.
		Destroy(GameObject.Find("Audio_ShotgunReload(Clone)"));
		Walk();
	}
	
	/// <summary>
	/// Damage is ignored for 3 s after any door transition, because the door code starts the
	/// Invulnerable coroutine. Example: 3 lives and a hit of 5 leave -2, Death runs, and the label
	/// is still updated with -2.
	/// </summary>
	public void Hit(int hit = 1)
	{
		// Hit does not check m_bDeath; later hits lower the lives further, and Death ignores
		// repeat calls.
		if (!m_bInvulnerable)
		{
			// Take damage
			m_iLives = m_iLives - hit;
			
			// Check if player is dead
			if (m_iLives <= 0)
			{
				// Player is Dead
				Death();
			}
			else
			{
				// Show Damage Screen
				StartCoroutine("HitIE");
			}
			
			// Update radiation Levels
			m_csSC.Lives(m_iLives);
			
			// A hit also cancels a shotgun reload. Other weapons' reloads keep running until they
			// finish.
			if (m_bReloading && m_bShotgun)
			{
				InterruptReload();
			}
		}
	}
	
	/// <summary>
	/// Staggers the player for 0.5 s and then hands control back through Walk.
	/// </summary>
	private IEnumerator HitIE()
	{
		m_bMove = false;
		m_bCanShoot = false;
		// Stopping the shot and knife coroutines mid-wait is safe only because this coroutine
		// restores m_bMove and m_bCanShoot itself at its end.
		StopCoroutine("ShootIE");
		StopCoroutine("AttackKnife");
		m_bKnifeAttackNow = false;
		
		// A pistol or rifle reload keeps its animation through a hit; only a shotgun reload is
		// replaced by the hit animation.
		if(!m_bReloading || (m_bReloading && m_bShotgun))
		{
			if (m_bBase)
			{
				m_saPlayerAnim.Play("PlayerHit");	
			}
			else if (m_bRifle)
			{
				m_saPlayerAnim.Play("PlayerHitRifle");	
			}
			else if (m_bShotgun)
			{
				m_saPlayerAnim.Play("PlayerHitShotgun");	
			}
			else if (m_bKnife)
			{
				m_saPlayerAnim.Play("PlayerHitKnife");	
			}
		}
		
		// Show Damage Sequence
		Instantiate(m_goAHit);
		
		// m_bIsWalking is reset so that Walk replays the walk or idle clip for the current weapon.
		yield return new WaitForSeconds(0.5f);
		m_bCanShoot = true;
		m_bMove = true;
		m_bIsWalking = false;
		Walk();
		
		if (m_bReloading && m_bShotgun)
		{
			InterruptReload();
		}
	}
	
	/// <summary>
	/// Runs once per life: the guard makes repeat calls do nothing.
	/// </summary>
	public void Death()
	{
		// Check if already Dead
		if (!m_bDeath)
		{
			// Load Death Sound
			Instantiate(m_goDead);
			// Setting m_bDeath and clearing m_bMove stops Update movement; InterruptReload reads
			// m_bDeath so it will not unlock movement again.
			this.m_bDeath = true;
			m_bMove = false;
			
			// Play Death Animation in a seperate sprite 
			if (m_bBase)
			{
				// Death is shown by a separate PlayerDeath object told which weapon pose to use,
				// while this object is moved to z -1 instead of destroyed.
				GameObject tempDeath = Instantiate(m_goPlayerDeath, transform.position, Quaternion.identity) as GameObject;
				tempDeath.GetComponent<PlayerDeath>().anim("Pistol");
				
			}
			else if (m_bRifle)
			{
				GameObject tempDeath = Instantiate(m_goPlayerDeath, transform.position, Quaternion.identity) as GameObject;
				tempDeath.GetComponent<PlayerDeath>().anim("Rifle");
			}
			else if (m_bShotgun)
			{
				GameObject tempDeath = Instantiate(m_goPlayerDeath, transform.position, Quaternion.identity) as GameObject;
				tempDeath.GetComponent<PlayerDeath>().anim("Shotgun");
			}
			else if (m_bKnife)
			{
				GameObject tempDeath = Instantiate(m_goPlayerDeath, transform.position, Quaternion.identity) as GameObject;
				tempDeath.GetComponent<PlayerDeath>().anim("Knife");
			}
			
			// Get rid of the player
			gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, -1);
			// After seperate animation has played the level will reload
		}
	}
	
	// -------------------------------------------------------------------------------------------
	// Walk and Weapon handling
	public void Walk()
	{
		// Syncs animation and footsteps with the direction flags and does nothing while m_bMove is
		// false. m_bIsWalking marks that the walk clip is playing; callers reset it to false to
		// force a replay after a shot, hit or weapon change.
		if (m_bMove)
		{
			// Start Walking Animation
			if (m_bMoveR || m_bMoveL || m_bMoveU || m_bMoveD)
			{
				// The walk clip starts only on the change from idle, so holding a direction does
				// not restart it every call.
				if (!m_bIsWalking)
				{
					if (m_bBase)
					{
						m_saPlayerAnim.Play("PlayerWalk");
					}
					else if (m_bRifle)
					{
						m_saPlayerAnim.Play("PlayerWalkRifle");
					}
					else if (m_bShotgun)
					{
						m_saPlayerAnim.Play("PlayerWalkShotgun");
					}
					else if (m_bKnife)
					{
						m_saPlayerAnim.Play("PlayerWalkKnife");
					}
					m_bIsWalking = true;
					
					// Step Audio
					if(PlayerPrefs.GetString("SFX") == "On")
					{
						// Footsteps play only when the SFX pref is exactly "On"; stopping always
						// sets the volume to 0.
						m_goAStep.audio.volume = 0.5f;
					}
				}
			}
			// Set move back to his default only if he is not already
			else
			{
				// The idle clip is replayed only if it is not already playing, so repeated calls
				// do not restart it.
				if (m_bBase && m_saPlayerAnim.CurrentClip.name != "PlayerBase")
				{
					m_saPlayerAnim.Play("PlayerBase");
				}
				else if (m_bRifle && m_saPlayerAnim.CurrentClip.name != "PlayerBaseRifle")
				{
					m_saPlayerAnim.Play("PlayerBaseRifle");
				}
				else if (m_bShotgun && m_saPlayerAnim.CurrentClip.name != "PlayerBaseShotgun")
				{
					m_saPlayerAnim.Play("PlayerBaseShotgun");
				}
				else if (m_bKnife && m_saPlayerAnim.CurrentClip.name != "PlayerBaseKnife")
				{
					m_saPlayerAnim.Play("PlayerBaseKnife");
				}
				m_bIsWalking = false;
				
				// Empty Audio
				m_goAStep.audio.volume = 0;
			}
		}
	}
	
	/// <summary>
	/// Switches directly to a named weapon; "Base" means the pistol here, while the saved pref uses
	/// "Pistol". Unknown names change nothing but still play the switch sound.
	/// </summary>
	public void WeaponChanger(string weapon)
	{
		// Weapon changes are refused while seated at a camp; unlike NextWpn, m_bMove is not
		// checked.
		if (!m_bSitDown)
		{
			Instantiate(m_goAWpnSwitch);
			if (m_bReloading && m_bShotgun)
			{
				InterruptReload();
			}
			// Walk runs after the flags change, so an idle player gets the new weapon's idle clip
			// at once.
			if (weapon == "Base")
			{
				this.m_bRifle = false;
				this.m_bShotgun = false;
				this.m_bKnife = false;
				this.m_bBase = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (weapon == "Rifle")
			{
				this.m_bBase = false;
				this.m_bShotgun = false;
				this.m_bKnife = false;
				this.m_bRifle = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (weapon == "Shotgun")
			{
				this.m_bBase = false;
				this.m_bKnife = false;
				this.m_bRifle = false;
				this.m_bShotgun = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (weapon == "Knife")
			{
				this.m_bBase = false;
				this.m_bKnife = true;
				this.m_bRifle = false;
				this.m_bShotgun = false;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonAttack_Up");
			}
			// Walk skips a player who is already walking, so the new weapon's walk clip is forced
			// here.
			if (m_bIsWalking)
			{
				ForceAnimSwap();
			}
		}
	}
	
	/// <summary>
	/// Replays the walk clip for the selected weapon even if a walk clip is already playing.
	/// </summary>
	public void ForceAnimSwap()
	{
		if (m_bBase)
		{
			m_saPlayerAnim.Play("PlayerWalk");
		}
		else if (m_bRifle)
		{
			m_saPlayerAnim.Play("PlayerWalkRifle");
		}
		else if (m_bShotgun)
		{
			m_saPlayerAnim.Play("PlayerWalkShotgun");
		}
		else if (m_bKnife)
		{
			m_saPlayerAnim.Play("PlayerWalkKnife");
		}
	}
	
	public bool getRifleOrKnife()
	{
		if (m_bRifle || m_bKnife)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
	
	/// <summary>
	/// Started by name so InterruptReload can stop it with StopCoroutine("Reload").
	/// </summary>
	public void CallReload()
	{
		StartCoroutine("Reload");
	}
	
	/// <summary>
	/// Refills the current weapon's magazine after an animation delay and holds movement locked
	/// meanwhile.
	/// </summary>
	private IEnumerator Reload()
	{
		// Stop movement
		m_bMove = false;
		
		// m_bMove is cleared before this guard, so a second call during a reload just locks
		// movement again and returns; the running reload unlocks it when it finishes.
		if (!m_bReloading)
		{
			// Start Reload
			m_bReloading = true;
			
			if (m_bBase)
			{
				// A reload needs spare rounds beyond those loaded and a magazine not yet full.
				// Example: 15 total with 12 loaded clicks; 15 total with 5 loaded refills to 12; 9
				// total with 5 loaded refills to 9.
				if (((m_iPistolBullets - m_iLoadedPistol) > 0) && (m_iLoadedPistol != 12))
				{
					// Play Reload Animation and Sound
					Instantiate(m_goAPistolReload);
					m_saPlayerAnim.Play("PlayerReloadBase");
					
					yield return new WaitForSeconds(0.7f);
					
					// The magazine is set from the total, not increased, because the total already
					// includes the loaded rounds.
					if (m_iPistolBullets >= 12)
					{
						m_iLoadedPistol = 12;
					}
					else
					{
						m_iLoadedPistol = m_iPistolBullets;
					}
					
					m_csSC.PistolLabel(m_iLoadedPistol);
				}
				else
				{
					Instantiate(m_goAClick);
				}
			}
			else if (m_bRifle)
			{
				if (((m_iRifleBullets - m_iLoadedRifle) > 0) && (m_iLoadedRifle != 25))
				{
					// Play Reload Animation and Sound
					Instantiate(m_goARifleReload);
					m_saPlayerAnim.Play("PlayerReloadRifle");
					
					yield return new WaitForSeconds(1.2f);
					
					if (m_iRifleBullets >= 25)
					{
						m_iLoadedRifle = 25;
					}
					else
					{
						m_iLoadedRifle = m_iRifleBullets;
					}
					
					m_csSC.RifleLabel(m_iLoadedRifle);
				}
				else
				{
					Instantiate(m_goAClick);
				}
			}
			else if (m_bShotgun)
			{
				if (((m_iShotgunBullets - m_iLoadedShotgun) > 0) && (m_iLoadedShotgun != 6))
				{
					// Play Reload Animation and Sound
					Instantiate(m_goAShotgunReload);
					m_saPlayerAnim.Play("PlayerReloadShotgun");
					
					// 2.2 Max timer
					int bulletsToReload = 6 - m_iLoadedShotgun;
					// Shells to load are the smaller of the free space and the spare rounds.
					// Example: 2 loaded and 4 total gives min(4, 2) = 2 shells.
					if ((m_iShotgunBullets - m_iLoadedShotgun) < bulletsToReload)
					{
						bulletsToReload = m_iShotgunBullets - m_iLoadedShotgun;
					}
					// The full reload always spans 2.2 s split evenly: 2 shells come 1.1 s apart.
					// The earlier guard keeps the count at 1 or more, so there is no division by
					// zero.
					float time = 2.2f/bulletsToReload;
					
					// Shells are added one at a time with a label update each, which is what lets
					// InterruptReload keep a partial reload.
					for (int i=1; i<= bulletsToReload; i++)
					{
						yield return new WaitForSeconds(time);
						m_iLoadedShotgun++;
						m_csSC.ShotgunLabel(m_iLoadedShotgun);
					}
					
					yield return new WaitForSeconds(0.5f);
					m_csSC.ShotgunLabel(m_iLoadedShotgun);
				}
				else
				{
					Instantiate(m_goAClick);
				}
			}
			else if (m_bKnife)
			{
				// The knife has nothing to reload, so it only clicks.
				Instantiate(m_goAClick);
			}
			
			// Resume Walk
			m_bMove = true;
			// Only reached by the outer branch, so a call rejected by the guard leaves
			// m_bReloading and m_bMove to the reload still running.
			m_bIsWalking = false;
			m_bReloading = false;
		}
	}
	
	// --- Other Methods -----------------------------------------------------------------------------------------
	public void StartLeft()
	{
		// Rotate Player
		if (!bRotateLeft)
		{
			// Faces left, then places the player at a fixed entry x; RoofTop uses a wider span
			// than other environments, and y is reset to the standard ground height.
			gameObject.transform.Rotate(new Vector3(0,180,0));
			bRotateLeft = true;
		}
		
		// Environment is read from PlayerPrefs, so it must already be set for the level being
		// placed.
		if (PlayerPrefs.GetString("Environment") == "RoofTop")
		{
			Vector3 position = new Vector3(-12.98f, -0.03136481f, transform.position.z);
			gameObject.transform.position = position;
		}
		else
		{
			Vector3 position = new Vector3(-5.05f, -0.03136481f, transform.position.z);
			gameObject.transform.position = position;
		}
	}
	
	public void StartRight()
	{
		// Rotate Player
		if (bRotateLeft)
		{
			// Mirror of StartLeft: faces right, turning only when currently facing left.
			gameObject.transform.Rotate(new Vector3(0,180,0));
			bRotateLeft = false;	
		}
		
		if (PlayerPrefs.GetString("Environment") == "RoofTop")
		{
			Vector3 position = new Vector3(5.25f, -0.03136481f, transform.position.z);
			gameObject.transform.position = position;
		}
		else
		{
			Vector3 position = new Vector3(-2.65f, -0.03136481f, transform.position.z);
			gameObject.transform.position = position;
		}
	}
	
	/// <summary>
	/// Re-reads a weapon's total after a pickup has written it to PlayerPrefs; the label call
	/// passes the loaded count, which a pickup leaves unchanged.
	/// </summary>
	public void GotItem(string item)
	{
		if (item == "Pistol")
		{
			m_iPistolBullets = PlayerPrefs.GetInt("PistolBullets");
			// The magazine is not topped up here; the new rounds become usable only through
			// Reload.
			m_csSC.PistolLabel(m_iLoadedPistol);
		}
		else if (item == "Rifle")
		{
			m_iRifleBullets = PlayerPrefs.GetInt("RifleBullets");
			m_csSC.RifleLabel(m_iLoadedRifle);
		}
		else if (item == "Shotgun")
		{
			m_iShotgunBullets = PlayerPrefs.GetInt("ShotgunBullets");
			m_csSC.ShotgunLabel(m_iLoadedShotgun);
		}
	}
	
	/// <summary>
	/// Spends a medikit for 10 lives, capped at 40, and only when lives are below 40 and at least
	/// one kit exists. Example: 35 lives become 45, clamped to 40.
	/// </summary>
	public void UseMediKit()
	{
		if (!m_bDeath)
		{
			int tempMediKits = PlayerPrefs.GetInt("MediKits");
			// Dead players cannot heal, and a full player keeps the kit.
			if(tempMediKits >= 1 && m_iLives < 40)
			{
				tempMediKits--;
				PlayerPrefs.SetInt("MediKits", tempMediKits);
				
				Instantiate(m_goAMediUse);
				
				m_iLives = m_iLives + 10;
				if (m_iLives > 40)
				{
					m_iLives = 40;	
				}
				
				PlayerPrefs.Save();
				m_csSC.Lives(m_iLives);
				m_csSC.MediLabel();
			}
		}
	}
	
	// Heal
	public void Heal(int heal)
	{
		// Increase Lives
		m_iLives = m_iLives + heal;
		
		//Set Max out
		if (m_iLives > 40)
		{
			// Same cap of 40 as UseMediKit; no death check, so Camp's +2 per second and food's +3
			// also apply while dead.
			m_iLives = 40;	
		}
		 
		// Update Lives
		m_csSC.Lives(m_iLives);
	}
	
	// Knife
	private IEnumerator AttackKnife()
	{
		// Swing cycle: the counter rises each swing; 1 and 2 play attack A, 3 plays attack B, 4
		// plays a kick or a defensive stab and then resets to 0. Durations are about 0.4 s for A,
		// 0.35 s for B, 0.45 s for the kick and 0.5 s for the stab.
		if (m_bCanShoot)
		{
			// Play Sound
			Instantiate(m_goAKnife);
			
			// Lock Player
			m_bCanShoot = false;
			m_bMove = false;
			
			// Attack Anims
			m_iKnifeComboCount ++;
			
			// The reset above 4 covers a fourth swing cut short by HitIE before its reset: the
			// next swing counts 5, wraps to 0 and plays attack A.
			if (m_iKnifeComboCount > 4)
			{
				m_iKnifeComboCount = 0;
			}
			
			if(m_iKnifeComboCount == 4)
			{
				// Random.Range(0, 100) gives 0 to 99, so the kick is picked half the time, and
				// never inside storage.
				int rand = Random.Range(0,100);
				if( rand < 50 && !m_bInStorage)
				{
					// Kick 
					m_saPlayerAnim.Play("PlayerKick");
					yield return new WaitForSeconds(0.15f);
					
				}
				else
				{
					// Defensive Stab
					m_saPlayerAnim.Play("PlayerKnifeAttackC");
					yield return new WaitForSeconds(0.2f);
				}
			}
			else if (m_iKnifeComboCount == 3)
			{
				//attack b
				m_saPlayerAnim.Play("PlayerKnifeAttackB");
				yield return new WaitForSeconds(0.15f);
			}
			else
			{
				// attack A
				m_saPlayerAnim.Play("PlayerKnifeAttackA");
				yield return new WaitForSeconds(0.2f);
			}
			
			// The hit window opens only after the wind-up wait and stays open 0.1 s, while
			// OnTriggerStay checks for zombies.
			m_bKnifeAttackNow = true;
			
			yield return new WaitForSeconds(0.1f);
			
			m_bKnifeAttackNow = false;
			
			// The fourth swing gets a longer recovery, 0.2 s instead of 0.1 s, before the locks
			// lift.
			if(m_iKnifeComboCount == 4)
			{
				yield return new WaitForSeconds(0.2f);
				m_iKnifeComboCount = 0;
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
			}
			
			m_bCanShoot = true;
			m_bMove = true;
			m_bIsWalking = false;
		}
	}
	
	// ..:: CAMP ::..
	public void RecountBullets()
	{
		// Count Bullets
		m_iPistolBullets = PlayerPrefs.GetInt("PistolBullets");
		// Totals are reloaded from PlayerPrefs after a pickup changed them, while the magazines
		// are left as they are.
		m_iRifleBullets = PlayerPrefs.GetInt("RifleBullets");
		m_iShotgunBullets = PlayerPrefs.GetInt("ShotgunBullets");
		
		m_csSC.PistolLabel(m_iLoadedPistol);
		m_csSC.RifleLabel(m_iLoadedRifle);
		m_csSC.ShotgunLabel(m_iLoadedShotgun);
	}
	
	/// <summary>
	/// Sits the player down at a camp: locks all actions, starts the 50 s timer and the heal loop,
	/// spends a camp and advances the journal (except at TheStart), fades into the seated pose and
	/// tells every NPC the player is camping.
	/// </summary>
	public void StartCamp()
	{
		// transiting blocks InterruptCamp and ResumeCamp until FadeIn finishes the sit-down.
		transiting = true;
		
		// Start Campfire
		Instantiate(m_goACamp);
		
		// Start Animation and Sound
		if (this.bRotateLeft)
		{
			// Camp always faces right, turning the player if needed.
			gameObject.transform.Rotate(new Vector3(0,180,0));
			bRotateLeft = false;
		}
		
		// Stop the player from using weaponry
		m_bMove = false;
		m_bCanShoot = false;
		m_bReloading = true;
		
		// Set bool for sit down
		m_bSitDown = true;
		
		// Disable Player Walk Audio
		m_goAStep.audio.volume = 0;
		
		// Display Camp Screen
		m_bIsCamping = true;
		// Both coroutines are started by name so EndCamp and InterruptCamp can stop them by name.
		StartCoroutine("CampTimer");
		StartCoroutine("Camp", gameObject.transform.position);
		
		//reduce camp count
		if(PlayerPrefs.GetString("Environment") != "TheStart")
		{
			// TheStart camps are free: neither the camp count nor the journal changes there.
			int tempCampCount = PlayerPrefs.GetInt("Camps");
			tempCampCount --;
			PlayerPrefs.SetInt("Camps", tempCampCount);
		}
		
		//Bring up the camp log
		if(PlayerPrefs.GetString("Environment") != "TheStart")
		{
			// The journal index cycles 0 to 6. Example: 6 becomes 7, which wraps to 0.
			int tempNotes = PlayerPrefs.GetInt("Notes");
			tempNotes ++;
			if (tempNotes > 6)
			{
				tempNotes = 0;
			}
			PlayerPrefs.SetInt("Notes",tempNotes);
			PlayerPrefs.Save();
			m_csSC.Message("Journal");
		}
		
		
		// Fade Alpha and put to Alpha level
		FadePlayer();
		// Allow The player to quit camp
		Invoke("AllowCampExit", 1.5f);
		
		// SceneController receives the camp position and the camping flag; InterruptCamp makes the
		// same call with the flag still true.
		m_csSC.Camp(transform.position.x, m_bIsCamping);
		
		// Stop enemies from seeing you
		foreach (GameObject npc in GameObject.FindGameObjectsWithTag("NPC"))
		{
			// Every object tagged NPC must carry an NPC component, or GetComponent returns null
			// and the call fails.
			npc.GetComponent<NPC>().PlayerCamping();
		}
	}
	
	/// <summary>
	/// Pins the player to the camp site and heals 2 lives every second while camping; InterruptCamp
	/// stops it and ResumeCamp starts it again.
	/// </summary>
	private IEnumerator Camp(Vector3 site)
	{
		// Take Away Radiation where site is
		transform.position = site;
		// The first heal comes after 1 s; lives still cap at 40 through Heal.
		while(m_bIsCamping)
		{
			// Heal over time
			yield return new WaitForSeconds(1f);
			Heal(2);
		}
	}
	
	/// <summary>
	/// Hides the active object named "Rest", if any, then ends the camp after the full duration.
	/// </summary>
	private IEnumerator CampTimer()
	{
		// GameObject.Find only returns active objects, hence the null check.
		GameObject rest = GameObject.Find("Rest");
		if (rest != null)
		{
			rest.SetActive(false);	
		}
			
		// A camp lasts at most 50 s unless a door ends it earlier. EndCamp stops this timer, so
		// an old camp's timer cannot end a later camp.
		yield return new WaitForSeconds(50f);
		EndCamp();
	}
	
	/// <summary>
	/// Ends any camp and returns control. It runs after every unlocked door and at the end of
	/// OpenClosedDoor even when no camp is active, so doors also reset the move, shoot and reload
	/// locks.
	/// </summary>
	private void EndCamp()
	{
		transiting = true;
		// Stopping the timer first means a door that ends the camp early cannot be followed by a
		// second EndCamp from the timer.
		StopCoroutine("CampTimer");
		StopCoroutine("FadeIn");
		StopCoroutine("FadeOut");
		// Colour is forced opaque, but m_fFade keeps whatever value a stopped fade left, and a
		// following FadePlayer continues from that value.
		sprite.color = new Color(1,1,1,1);
		m_goCampCollider.SetActive(false);
		if (GameObject.Find("Audio_Camp(Clone)"))
		{
			Destroy(GameObject.Find("Audio_Camp(Clone)"));
		}
		// Cleared before CampingEnds, so SceneController already sees the camp as over.
		m_bIsCamping = false;
		m_csSC.TrayItems();
		m_csSC.CampingEnds();
		
		// Give player rushed back to mobility
		m_bMove = true;
		// Movement, shooting and the reload lock are released at once instead of after a fade.
		m_bCanShoot = true;
		m_bReloading = false;
		m_bCampExitAllowed = false;
		
		// Alpha runs 2 s later to force full opacity and clear m_bCampExitAllowed, covering an
		// AllowCampExit Invoke that could still fire after this call.
		Invoke("Alpha",2f);
		
		// A seated player gets the stand-up fade, which clears transiting in FadeIn; a standing
		// player has no fade, so SetTransition clears it 1 s later.
		if (m_bSitDown)
		{
			m_bSitDown = false;
			FadePlayer();	
		}
		else
		{
			Invoke("SetTransition",1);
		}
		
		m_bIsWalking = false;
	}
	
	/// <summary>
	/// Stands the player up without ending the camp: m_bIsCamping stays true, so ResumeCamp can sit
	/// down again at the same camp.
	/// </summary>
	public void InterruptCamp()
	{
		// Ignored unless seated and no fade is running, so repeated presses during the stand-up do
		// nothing.
		if (m_bSitDown && !transiting)
		{
			transiting = true;
			// Set bool for stand up
			m_bSitDown = false;
			m_bCampExitAllowed = false;
			m_goCampCollider.SetActive(false);
			// Healing stops while standing; the camp timer keeps running.
			StopCoroutine("Camp");
			
			// Fade Alpha and put to Alpha level
			m_csSC.Camp(transform.position.x, m_bIsCamping);
			// The fade ends in SetWalk at y 0, then FadeIn sees the player standing and unlocks
			// control.
			FadePlayer();
			m_bIsWalking = false;
		}
	}
	
	/// <summary>
	/// Sits the player down again at a camp left through InterruptCamp. The heal loop restarts at
	/// the given site with the player's current z kept, and the exit delay and the seated fade are
	/// applied as in StartCamp.
	/// </summary>
	public void ResumeCamp(Vector3 site)
	{
		// Requires an active camp, a standing player and no fade in progress.
		if(m_bIsCamping && !m_bSitDown && !transiting)
		{
			transiting = true;
			// Disable Player Walk Audio
			m_goAStep.audio.volume = 0;
			
			// Start Animation and Sound
			if (this.bRotateLeft)
			{
				gameObject.transform.Rotate(new Vector3(0,180,0));
				bRotateLeft = false;
			}
			
			// Set bool for sit down
			m_bSitDown = true;
			
			// Stop the player from using weaponry
			m_bMove = false;
			m_bCanShoot = false;
			m_bReloading = true;
			
			// Keep z the same
			site = new Vector3(site.x, site.y, transform.position.z);
			
			// Start Radiation detection
			StartCoroutine("Camp", site);
			
			// Fade Alpha and put to Alpha level
			FadePlayer();
			// Allow The player to quit camp
			Invoke("AllowCampExit", 1.5f);
		}
	}
	
	/// <summary>
	/// Starts the fade-out; it chains into FadeIn, so one call runs a full fade out and back in.
	/// </summary>
	private void FadePlayer()
	{
		StartCoroutine("FadeOut");
	}
	
	/// <summary>
	/// One fade-in step per run; each step restarts the coroutine by name, so
	/// StopCoroutine("FadeIn") stops whichever step is current.
	/// </summary>
	private IEnumerator FadeIn()
	{
		sprite.color = new Color(1,1,1,m_fFade);
		m_fFade = m_fFade + 0.05f;
		yield return new WaitForSeconds(0.01f);
		
		// From about 0 the alpha needs about 20 steps of 0.05 to reach 1.0.
		if (m_fFade < 1.0f)
		{
			StartCoroutine("FadeIn");
		}
		else
		{
			
			// The end of the fade decides the state: seated enables the camp collider, standing
			// unlocks movement, shooting and reloading.
			if (m_bSitDown)
			{
				// Enable Collider
				m_goCampCollider.SetActive(true);
			}
			else
			{
				// Allow Player Control
				m_bMove = true;
				m_bCanShoot = true;
				m_bReloading = false;
			}
			
			// Clearing transiting here is what lets InterruptCamp and ResumeCamp act again.
			transiting = false;
			m_fFade = 1.0f;
			sprite.color = new Color(1,1,1,1);
		}
	}
	
	/// <summary>
	/// One fade-out step; when the sprite is invisible it swaps pose and height, then starts
	/// FadeIn.
	/// </summary>
	private IEnumerator FadeOut()
	{
		sprite.color = new Color(1,1,1,m_fFade);
		m_fFade = m_fFade - 0.05f;
		yield return new WaitForSeconds(0.01f);
		
		if (m_fFade > 0.0f)
		{
			StartCoroutine("FadeOut");
		}
		else
		{
			// The pose change happens while invisible: seated lifts y to the camp height and plays
			// the camp clip, standing sets the idle clip and returns y to 0.
			if(m_bSitDown)
			{
				// Play Camp Animation
				m_saPlayerAnim.Play("PlayerCamp");
				// SceneController is told the player is seated again each time the seated fade
				// bottoms out.
				m_csSC.PlayerResumedCamping();
				// Move Player Child to Top
				transform.position = new Vector3(transform.position.x, 0.06469122f, transform.position.z);
			}
			else
			{
				// Set Walking Animation
				SetWalk();
				// Move Player Child to Bottom
				transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
			}
			
			StartCoroutine("FadeIn");
		}
	}
	
	/// <summary>
	/// Invoked 2 s after EndCamp to leave the sprite fully opaque and the camp exit disabled.
	/// </summary>
	private void Alpha()
	{
		m_fFade = 1.0f;
		sprite.color = new Color(1,1,1,1);
		m_bCampExitAllowed = false;
	}
	
	/// <summary>
	/// Invoked 1.5 s after sitting down; until then Shoot and PlantBomb cannot stand the player up.
	/// </summary>
	private void AllowCampExit()
	{
		m_bCampExitAllowed = true;
	}
	
	/// <summary>
	/// Plays the idle clip of the current weapon; unlike Walk it ignores m_bMove, which is still
	/// false when FadeOut calls it.
	/// </summary>
	private void SetWalk()
	{
		if (m_bBase)
		{
			m_saPlayerAnim.Play("PlayerBase");
		}
		else if (m_bRifle)
		{
			m_saPlayerAnim.Play("PlayerBaseRifle");
		}
		else if (m_bShotgun)
		{
			m_saPlayerAnim.Play("PlayerBaseShotgun");
		}
		else if (m_bKnife)
		{
			m_saPlayerAnim.Play("PlayerBaseKnife");
		}
		m_bIsWalking = false;
	}
	
	// ..:: PICK UP ITEMS AND STUFF ..::
	private void SetTransition()
	{
		// Invoked 1 s after EndCamp for a player who was not seated, to release the transition
		// guard.
		transiting = false;
		m_bIsWalking = false;
	}
	
	/// <summary>
	/// Handles an item touched inside an interior, matched by its clone name. Each branch plays a
	/// sound, updates PlayerPrefs and the labels, and destroys the item; an unknown name only
	/// reaches the final Save.
	/// </summary>
	private void PickItem(GameObject item)
	{
		// Keys
		if (item.name == "Key(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goKeysPickUp);
			
			// Read, increment, write: each key adds exactly one.
			int tempKeys = PlayerPrefs.GetInt("Key");
			tempKeys ++;
			PlayerPrefs.SetInt("Key", tempKeys);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.KeyLabel();
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "LockPick(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goKeysPickUp);
			
			int tempLockPicks = PlayerPrefs.GetInt("LockPicks");
			// Random.Range(4, 6) yields 4 or 5 lock picks.
			tempLockPicks += Mathf.RoundToInt(Random.Range(4,6));
			PlayerPrefs.SetInt("LockPicks", tempLockPicks);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.LockPickLabel();
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "CrowBar(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goKeysPickUp);
			
			// Crowbars and bolt cutters are set to 5, not added, so a second pickup does not
			// stack.
			PlayerPrefs.SetInt("CrowBars", 5);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.CrowBarLabel(false);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "BoltCutter(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goKeysPickUp);
			
			PlayerPrefs.SetInt("BoltCutters", 5);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.BoltCutterLabel(false);
			m_csSC.Message("BoltCutter");
			
			// Destroy Collider
			Destroy(item);
		}
		// Coins
		else if (item.name == "Wallet(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goCoinsPickUp);
			
			// Money values: wallet 5, coins 1, cash 2, cash roll 2.
			int tempMoney = PlayerPrefs.GetInt("Money");
			tempMoney += 5;
			PlayerPrefs.SetInt("Money", tempMoney);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.MoneyLabel(tempMoney);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Coins(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goCoinsPickUp);
			
			int tempMoney = PlayerPrefs.GetInt("Money");
			tempMoney += 1;
			PlayerPrefs.SetInt("Money", tempMoney);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.MoneyLabel(tempMoney);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Cash(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goCoinsPickUp);
			
			int tempMoney = PlayerPrefs.GetInt("Money");
			tempMoney += 2;
			PlayerPrefs.SetInt("Money", tempMoney);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.MoneyLabel(tempMoney);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "CashRoll(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goCoinsPickUp);
			
			int tempMoney = PlayerPrefs.GetInt("Money");
			tempMoney += 2;
			PlayerPrefs.SetInt("Money", tempMoney);
			PlayerPrefs.Save();
			
			// Update labels in scene controller
			m_csSC.MoneyLabel(tempMoney);
			
			// Destroy Collider
			Destroy(item);
		}
		// Weapons
		else if (item.name == "PistolClip(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int tempBullets = PlayerPrefs.GetInt("PistolBullets");
			// A clip adds one magazine's worth to the total (12 pistol, 25 rifle, 6 shotgun) but
			// does not load it.
			tempBullets += 12;
			PlayerPrefs.SetInt("PistolBullets", tempBullets);
			PlayerPrefs.Save();
			
			// Change Labels
			GotItem("Pistol");
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "RifleClip(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int tempBullets = PlayerPrefs.GetInt("RifleBullets");
			tempBullets += 25;
			PlayerPrefs.SetInt("RifleBullets", tempBullets);
			PlayerPrefs.Save();
			
			// Change Labels
			GotItem("Rifle");
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "ShotgunClip(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int tempBullets = PlayerPrefs.GetInt("ShotgunBullets");
			tempBullets += 6;
			PlayerPrefs.SetInt("ShotgunBullets", tempBullets);
			PlayerPrefs.Save();
			
			// Change Labels
			GotItem("Shotgun");
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "AmmoBox(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			// Get Bullets
			int tempBullets = PlayerPrefs.GetInt("PistolBullets");
			// An ammo box adds 2 to 4 rounds to each of the three totals.
			tempBullets += Mathf.RoundToInt(Random.Range(2,5));
			PlayerPrefs.SetInt("PistolBullets", tempBullets);
			
			tempBullets = PlayerPrefs.GetInt("RifleBullets");
			tempBullets += Mathf.RoundToInt(Random.Range(2,5));
			PlayerPrefs.SetInt("RifleBullets", tempBullets);
			
			tempBullets = PlayerPrefs.GetInt("ShotgunBullets");
			tempBullets += Mathf.RoundToInt(Random.Range(2,5));
			PlayerPrefs.SetInt("ShotgunBullets", tempBullets);
			
			PlayerPrefs.Save();
			
			// Change Labels
			GotItem("Pistol");
			GotItem("Rifle");
			GotItem("Shotgun");
			
			// Destroy Collider
			Destroy(item);
		}
		// Camp Stuff
		else if (item.name == "Bottle(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Bottles");
			temp++;
			PlayerPrefs.SetInt("Bottles", temp);
			
			// Destroy Collider
			Destroy(item);
			
			// Crafting hints: after counting the new part, the message appears only when the other
			// parts are also held; medikits need bottle, medicine and needle, camps need lighter,
			// wood, rope, cans and paper, bombs need chemicals and electronics.
			if ((PlayerPrefs.GetInt("Medicine") > 0) && (PlayerPrefs.GetInt("Needles") > 0))
			{
				m_csSC.Message("Medikit");
			}
		}
		else if (item.name == "CanGoods(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Cans");
			temp++;
			PlayerPrefs.SetInt("Cans", temp);
			
			// Destroy Collider
			Destroy(item);
			
			// The cans branch checks the other four camp parts, since the can itself was just
			// counted.
			if ((PlayerPrefs.GetInt("Lighters") > 0) && (PlayerPrefs.GetInt("Wood") > 0) && (PlayerPrefs.GetInt("Ropes") > 0) && (PlayerPrefs.GetInt("Paper") > 0))
			{
				m_csSC.Message("Camp");
			}
		}
		else if (item.name == "Medicine(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Medicine");
			temp++;
			PlayerPrefs.SetInt("Medicine", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Needles") > 0) && (PlayerPrefs.GetInt("Bottles") > 0))
			{
				m_csSC.Message("Medikit");
			}
		}
		else if (item.name == "MediKit(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("MediKits");
			temp++;
			PlayerPrefs.SetInt("MediKits", temp);
			
			// Change label
			m_csSC.MediLabel();
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Paper(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Paper");
			temp++;
			PlayerPrefs.SetInt("Paper", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Lighters") > 0) && (PlayerPrefs.GetInt("Wood") > 0) && (PlayerPrefs.GetInt("Ropes") > 0) && (PlayerPrefs.GetInt("Cans") > 0))
			{
				m_csSC.Message("Camp");
			}
		}
		else if (item.name == "Pistol(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			// Only the first copy of a weapon adds to the count and refreshes the tray and totals;
			// every copy also repairs the weapon.
			int temp = PlayerPrefs.GetInt("Pistols");
			if (temp < 1)
			{
				temp++;
				PlayerPrefs.SetInt("Pistols", temp);
				m_csSC.TrayItems();
				RecountBullets();
			}
			// Charge the weapon a little
			int repair = Mathf.RoundToInt(Random.Range(25, 50));
			// Pistol repair from a pickup is 25 to 49, rifle 50 to 99 and shotgun 12 to 24, each
			// capped by its Repair method.
			RepairPistol(repair);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Rifle(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Rifles");
			if (temp < 1)
			{
				temp++;
				PlayerPrefs.SetInt("Rifles", temp);
				m_csSC.TrayItems();
				RecountBullets();
			}
			// Random.Range(50, 100) yields 50 to 99.
			int repair = Mathf.RoundToInt(Random.Range(50, 100));
			RepairRifle(repair);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Shotgun(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Shotguns");
			if (temp < 1)
			{
				temp++;
				PlayerPrefs.SetInt("Shotguns", temp);
				m_csSC.TrayItems();
				RecountBullets();
			}
			// Random.Range(12, 25) yields 12 to 24 health for the shotgun.
			int repair = Mathf.RoundToInt(Random.Range(12, 25));
			RepairShotgun(repair);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Rope(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Ropes");
			temp++;
			PlayerPrefs.SetInt("Ropes", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Lighters") > 0) && (PlayerPrefs.GetInt("Wood") > 0) && (PlayerPrefs.GetInt("Cans") > 0) && (PlayerPrefs.GetInt("Paper") > 0))
			{
				m_csSC.Message("Camp");
			}
		}
		else if (item.name == "Wood(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Wood");
			temp++;
			PlayerPrefs.SetInt("Wood", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Lighters") > 0) && (PlayerPrefs.GetInt("Ropes") > 0) && (PlayerPrefs.GetInt("Cans") > 0) && (PlayerPrefs.GetInt("Paper") > 0))
			{
				m_csSC.Message("Camp");
			}
		}
		else if (item.name == "Lighter(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Lighters");
			temp++;
			PlayerPrefs.SetInt("Lighters", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Wood") > 0) && (PlayerPrefs.GetInt("Ropes") > 0) && (PlayerPrefs.GetInt("Cans") > 0) && (PlayerPrefs.GetInt("Paper") > 0))
			{
				m_csSC.Message("Camp");
			}
		}
		else if (item.name == "Needle(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Needles");
			temp++;
			PlayerPrefs.SetInt("Needles", temp);
			
			// Destroy Collider
			Destroy(item);
			
			if ((PlayerPrefs.GetInt("Medicine") > 0) && (PlayerPrefs.GetInt("Bottles") > 0))
			{
				m_csSC.Message("Medikit");
			}
		}
		else if (item.name == "Apple(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goAMediUse);
			// Heal
			Heal(3);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Soda(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goAMediUse);
			// Heal
			Heal(3);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Pizza(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goAMediUse);
			// Heal
			Heal(3);
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "SnackBar(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goAMediUse);
			// Heal
			Heal(3);
			
			// Destroy Collider
			Destroy(item);
		}
		// Bomb pick up
		else if (item.name == "Bomb(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			// Update Tray
			int temp = PlayerPrefs.GetInt("Bombs");
			// Bombs and tools refresh the tray through a fresh lookup of SceneController by name
			// rather than m_csSC.
			temp++;
			PlayerPrefs.SetInt("Bombs", temp);
			GameObject.Find("SceneController").GetComponent<SceneController>().TrayItems();
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Chemicals(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Chemicals");
			temp++;
			PlayerPrefs.SetInt("Chemicals", temp);
			
			// The bomb hint needs the other part, electronics here and chemicals below, to be
			// already held.
			if (PlayerPrefs.GetInt("Electronics") > 0)
			{
				m_csSC.Message("Bomb");
			}
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Electronics(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Electronics");
			temp++;
			PlayerPrefs.SetInt("Electronics", temp);
			
			if (PlayerPrefs.GetInt("Chemicals") > 0)
			{
				m_csSC.Message("Bomb");
			}
			
			// Destroy Collider
			Destroy(item);
		}
		else if (item.name == "Tools(Clone)")
		{
			// Play Pickup Sound
			Instantiate(m_goItemPickUp);
			
			int temp = PlayerPrefs.GetInt("Tools");
			temp++;
			PlayerPrefs.SetInt("Tools", temp);
			GameObject.Find("SceneController").GetComponent<SceneController>().TrayItems();
			
			// Destroy Collider
			Destroy(item);
		}
		// One Save covers the branches that only called SetInt.
		PlayerPrefs.Save();
	}
	
	private void InStorageFalse()
	{
		// Invoked by name 0.1 s after an interior exit.
		m_bInStorage = false;
	}
	
	private void inLobbyFalse()
	{
		m_bInLobby = false;
	}
	
	public bool getInStorage()
	{
		// Reports true in any interior, storage, market, manhole, lobby or room.
		if (m_bInStorage || (m_bInLobby))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// Bombs
	public void PlantBomb()
	{
		// A running shotgun reload is cancelled first, and InterruptReload restores m_bMove so the
		// plant below can still pass its check.
		if (m_bReloading && m_bShotgun)
		{
			InterruptReload();
		}
		
		// While seated past the exit delay the button stands the player up and plants nothing.
		if(m_bSitDown && m_bCampExitAllowed)
		{
			InterruptCamp();
		}
		else if (m_bMove && m_bCanShoot)
		{
			// The bomb count drops now, though the bomb itself appears 0.2 s later in BombIE.
			StartCoroutine("BombIE");
			
			int temp = PlayerPrefs.GetInt("Bombs");
			temp--;
			PlayerPrefs.SetInt("Bombs", temp);
			PlayerPrefs.Save();
			m_csSC.TrayItems();
		}
	}
	
	/// <summary>
	/// Plays the put-down animation, places an armed bomb 0.3 ahead and 0.4 below the player at z
	/// 15.01, then releases movement after a further 0.2 s.
	/// </summary>
	private IEnumerator BombIE()
	{
		m_saPlayerAnim.Play("PlayerPutDown");
		m_bMove = false;
		m_bIsWalking = false;
		
		yield return new WaitForSeconds(0.2f);
		// Spawn Bomb
		Vector3 pos;
		// The side follows the facing flag, so the bomb lands in front of the player.
		if (bRotateLeft)
		{
			pos = new Vector3(transform.position.x - 0.3f, transform.position.y - 0.4f, 15.01f);
		}
		else
		{
			pos = new Vector3(transform.position.x + 0.3f, transform.position.y - 0.4f, 15.01f);
		}
		Instantiate(m_goArmedBomb, pos, Quaternion.identity);
		
		yield return new WaitForSeconds(0.2f);
		
		// Only m_bMove is restored; m_bCanShoot was never cleared here.
		m_bMove = true;
		Walk();
	}
	
	/// <summary>
	/// Public coroutine: callers must run it through StartCoroutine; it locks movement, adds one
	/// bomb after 0.2 s and destroys the picked object.
	/// </summary>
	public IEnumerator BombPickUp(GameObject obj)
	{
		m_saPlayerAnim.Play("PlayerPickUp");
		m_bMove = false;
		m_bIsWalking = false;
		
		yield return new WaitForSeconds(0.2f);
		// Spawn Bomb
		int temp = PlayerPrefs.GetInt("Bombs");
		temp++;
		PlayerPrefs.SetInt("Bombs", temp);
		m_csSC.TrayItems();
		// The picked object is destroyed only after the count and tray update.
		Destroy(obj);
		
		yield return new WaitForSeconds(0.2f);
		
		m_bMove = true;
		Walk();
	}
	
	// ..:: WEAPON HEALTH ::.. 
	public void RepairCurrent()
	{
		// Repairs the current weapon with one tool, but only when that weapon is below its cap:
		// rifle 100 to 124, pistol 50 to 61, shotgun 25 to 31.
		Instantiate(m_goAClick);
		
		int tools = PlayerPrefs.GetInt("Tools");
		
		// The click sounds even without tools; the knife has no branch and spends nothing.
		if (tools > 0)
		{
			if (m_bRifle && m_iRifleHealth < 500)
			{
				int repair = Mathf.RoundToInt(Random.Range(100, 125));
				RepairRifle(repair);
				tools--;
			}
			else if (m_bBase && m_iPistolHealth < 250)
			{
				int repair = Mathf.RoundToInt(Random.Range(50, 62));
				RepairPistol(repair);
				tools--;
			}
			else if (m_bShotgun && m_iShotgunHealth < 125)
			{
				int repair = Mathf.RoundToInt(Random.Range(25, 32));
				RepairShotgun(repair);
				tools--;
			}
			
			// The tool count is written back and the tray refreshed even when no repair took
			// place.
			PlayerPrefs.SetInt("Tools", tools);
			PlayerPrefs.Save();
			m_csSC.TrayItems();
		}
	}
	
	/// <summary>
	/// Adds to the saved health and caps it at 250, then syncs the field. It reads PlayerPrefs, not
	/// the field, as the base. Example: 230 plus 40 is 270, capped to 250; a weapon already at 250
	/// is left alone.
	/// </summary>
	public void RepairPistol(int repair)
	{
		int pistolDamage = PlayerPrefs.GetInt("PistolDamage");
		// At or above the cap, nothing is written and no label is refreshed.
		if (pistolDamage < 250)
		{
			pistolDamage += repair;
			if (pistolDamage > 250)
			{
				pistolDamage = 250;
			}
			
			PlayerPrefs.SetInt("PistolDamage", pistolDamage);
			m_iPistolHealth = pistolDamage;
			PlayerPrefs.Save();
			
			m_csSC.WpnHealth();
		}
	}
	
	/// <summary>
	/// Same as RepairPistol with a cap of 500.
	/// </summary>
	public void RepairRifle(int repair)
	{
		int rifleDamage = PlayerPrefs.GetInt("RifleDamage");
		if (rifleDamage < 500)
		{
			rifleDamage += repair;
			if (rifleDamage > 500)
			{
				rifleDamage = 500;
			}
			
			PlayerPrefs.SetInt("RifleDamage", rifleDamage);
			m_iRifleHealth = rifleDamage;
			PlayerPrefs.Save();
			
			m_csSC.WpnHealth();
		}
	}
	
	/// <summary>
	/// Same as RepairPistol with a cap of 125.
	/// </summary>
	public void RepairShotgun(int repair)
	{
		int shotgunDamage = PlayerPrefs.GetInt("ShotgunDamage");
		if (shotgunDamage < 125)
		{
			shotgunDamage += repair;
			if (shotgunDamage > 125)
			{
				shotgunDamage = 125;
			}
			
			PlayerPrefs.SetInt("ShotgunDamage", shotgunDamage);
			m_iShotgunHealth = shotgunDamage;
			PlayerPrefs.Save();
			
			m_csSC.WpnHealth();
		}
	}
	
	/// <summary>
	/// Copies the three saved health values into the fields; Start calls it after the ammo counts
	/// are loaded.
	/// </summary>
	public void ReCheckHealth()
	{
		// Weapon Health
		m_iPistolHealth = PlayerPrefs.GetInt("PistolDamage");
		m_iRifleHealth = PlayerPrefs.GetInt("RifleDamage");
		m_iShotgunHealth = PlayerPrefs.GetInt("ShotgunDamage");
	}
	
	// ..:: OPEN CLOSED DOORS ::..
	private void KeyPanel()
	{
		// Count the keys
		int keys = PlayerPrefs.GetInt("Key");
		// Missing keys read as 0, so a player without tools falls to the locked-door message.
		int lockPicks = PlayerPrefs.GetInt("LockPicks");
		int bolts = PlayerPrefs.GetInt("BoltCutters");
		
		// Storage-type doors are recognised by sprite name; the same five names are checked again
		// in OpenWithLockPick and OpenWithLockPickSuccess. Example for two locks: 1 key and 1 pick
		// fail the first test and reach the lock-pick game; 2 keys and no picks open the door
		// directly.
		tk2dSprite tempSprite = m_cTempDoor.gameObject.GetComponent<tk2dSprite>();
		// Storage-type doors carry two locks. Two keys and two picks, or a key and a pick with bolt
		// cutters, open the key panel; weaker combinations go to the lock pick game; keys alone
		// open the door outright.
		if (tempSprite.CurrentSprite.name == "Hall_doorStorage" || tempSprite.CurrentSprite.name == "HallB_doorStorage" || tempSprite.CurrentSprite.name == "HallC_doorStorage" || tempSprite.CurrentSprite.name == "AlleyA_Bld_DoorClose" || tempSprite.CurrentSprite.name == "CityA_StoreDoor")
		{
			m_iDoorLocks = 2;
			if((keys > 1 && lockPicks > 1) || (keys > 0 && lockPicks > 0 && bolts > 0))
			{
				StopPlayer();
				// Open Keypad and Disable Main Controls
				Instantiate(m_goKeyPanel);
			}
			else if((keys < 2 && lockPicks > 1) || (keys < 2 && lockPicks > 0 && bolts > 0) || (keys > 0 && lockPicks > 0))
			{
				StopPlayer();
				// Run lockpick Game first
				OpenWithLockPick();
			}
			// Open Closed Door
			else if((keys > 1 && lockPicks < 2) || (keys > 0 && lockPicks < 2 && bolts > 0))
			{
				OpenClosedDoor();
			}
			// We need more gear to open the door
			else
			{
				if (tempSprite.CurrentSprite.name == "AlleyA_GateBClosed" || tempSprite.CurrentSprite.name == "AlleyA_GateAClosed" || tempSprite.CurrentSprite.name == "CityA_GateA_Right" || tempSprite.CurrentSprite.name == "CityA_GateB_Left")
				{
					Instantiate(m_goAGateClosed);
					m_csSC.Message("LockedDoor");
				}
				else
				{
					Instantiate(m_goADoorLocked);
					m_csSC.Message("LockedDoor");
				}
			}
		}
		else
		{
			// Any other locked door has one lock.
			m_iDoorLocks = 1;
			// Try and Open with bolt cutters if open thoguh pad is closed
			if (tempSprite.CurrentSprite.name == "AlleyA_GateAClosed" || tempSprite.CurrentSprite.name == "AlleyA_GateBClosed" || tempSprite.CurrentSprite.name == "CityA_GateA_Right" || tempSprite.CurrentSprite.name == "CityA_GateB_Left" || tempSprite.CurrentSprite.name == "TransRoadA_BldGateClosed")
			{
				// The listed gates open straight away with bolt cutters, skipping keys and picks;
				// OpenClosedDoor then spends the cutter.
				if (bolts > 0)
				{
					OpenClosedDoor();
					return;
				}
			}
			// Check we have a gaurentueed open
			if ((keys > 0 && lockPicks > 0))
			{
				// Holding both a key and a pick opens the key panel, together with the pickup
				// sound.
				StopPlayer();
				// Open Keypad and Disable Main Controls
				Instantiate(m_goKeyPanel);
				Instantiate(m_goItemPickUp);
			}
			// We have no keys but lockpicks so we should lockpick
			else if(keys < 1 && lockPicks > 0)
			{
				StopPlayer();
				OpenWithLockPick();
			}
			// We have keys but no lockpicks so we should key
			else if(keys > 0 && lockPicks < 1)
			{
				OpenClosedDoor();
			}
			// We need more gear to open the door
			else
			{
				if (tempSprite.CurrentSprite.name == "AlleyA_GateBClosed" || tempSprite.CurrentSprite.name == "AlleyA_GateAClosed")
				{
					Instantiate(m_goAGateClosed);
					m_csSC.Message("LockedDoor");
				}
				else
				{
					Instantiate(m_goADoorLocked);
					m_csSC.Message("LockedDoor");
				}
			}
		}
	}
	
	/// <summary>
	/// Called with one lock beaten: it lowers the remaining count, and at 0 OpenWithLockPick opens
	/// the door, while at 1 a storage door goes through the bolt cutter, game or key path.
	/// </summary>
	public void PickOpenedDoor()
	{
		// If its the last one, you want to redo the lockpick anyway
		m_iDoorLocks--;
		OpenWithLockPick();
	}
	
	/// <summary>
	/// Tells how many locks the lock game should show. A double lock shows 2 only when at least two
	/// picks and no bolt cutters are held; a bolt cutter or a key covers one lock, and 1 is
	/// returned.
	/// </summary>
	public int getDoorsToPick()
	{
		// Example: 2 locks, 1 pick, no cutters, no key fails every test and returns m_iDoorLocks,
		// 2.
		if ((m_iDoorLocks == 2) && (PlayerPrefs.GetInt("LockPicks") > 1) && (PlayerPrefs.GetInt("BoltCutters") < 1))
		{
			return m_iDoorLocks;
		}
		else if (m_iDoorLocks == 2)
		{
			if (PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				return 1;
			}
			else if (PlayerPrefs.GetInt("Key") > 0)
			{
				return 1;
			}
		}
		return m_iDoorLocks;
	}
	
	/// <summary>
	/// Decides how the current door's next lock is beaten: lock-pick game, bolt cutters, key, or
	/// direct success once no locks remain. blocked only matters for games spawned in the
	/// double-lock and ordinary-door branches.
	/// </summary>
	public void OpenWithLockPick(bool blocked = true)
	{
		// m_cTempDoor must be set by OnTriggerEnter before any panel calls back here.
		tk2dSprite tempSprite = m_cTempDoor.gameObject.GetComponent<tk2dSprite>();
		if (tempSprite.CurrentSprite.name == "Hall_doorStorage" || 
			tempSprite.CurrentSprite.name == "HallB_doorStorage" || 
			tempSprite.CurrentSprite.name == "HallC_doorStorage" || 
			tempSprite.CurrentSprite.name == "AlleyA_Bld_DoorClose" ||
			tempSprite.CurrentSprite.name == "CityA_StoreDoor")
		{
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			int keys = PlayerPrefs.GetInt("Key");
			int lockPicks = PlayerPrefs.GetInt("LockPicks");
			// Determine case
			if (m_iDoorLocks == 2)
			{
				// If dual, and full lockpicking
				if((lockPicks >= 2) || (lockPicks >= 1 && keys >= 1) || (lockPicks >= 1 && bolts >= 1))
				{
					// Storage Double locked, and we have enough lockpicks to run game
					// Open Lockpick game
					GameObject temp = Instantiate(m_goLockPickPanel) as GameObject;
					// Dont set to blocking
					if(!blocked)
					{
						// DontBlock is applied only when the caller passes false; the single-lock
						// storage case below always applies it.
						temp.GetComponentInChildren<LockSceneController>().DontBlock();
					}
				}
			}
			else if(m_iDoorLocks != 2)
			{
				// Storage single locked, and we have bolt cutters
				if (m_iDoorLocks == 1 && bolts > 0)
				{
					// Spends a key here, but OpenWithLockPickSuccess adds two back; OpenClosedDoor
					// then spends a bolt cutter and takes one key on entry.
					keys--;
					PlayerPrefs.SetInt("Key", keys);
					m_csSC.BoltCutterLabel(true);
					OpenWithLockPickSuccess();
				}
				// Storage single locked and we dont have bolt cutters but we have lockpicks
				else if (m_iDoorLocks == 1 && bolts <= 0 && lockPicks > 0)
				{
					// A storage door with one lock, no bolt cutters and at least one pick opens
					// the game.
					GameObject temp = Instantiate(m_goLockPickPanel) as GameObject;
					// Dont set to blocking
					temp.GetComponentInChildren<LockSceneController>().DontBlock();
				}
				// Storage single locked but we have a key
				else if (m_iDoorLocks == 1 && keys > 0)
				{
					keys--;
					PlayerPrefs.SetInt("Key", keys);
					OpenWithLockPickSuccess();
				}
				// Last lockpick
				else if (m_iDoorLocks == 0)
				{
					// A storage door with no locks left opens through the success path.
					OpenWithLockPickSuccess();
				}
			}
		}
		else
		{
			// Normal Locked
			if (m_iDoorLocks == 1)
			{
				// Open Lockpick game
				GameObject temp = Instantiate(m_goLockPickPanel) as GameObject;
				// Dont set to blocking
				if(!blocked)
				{
					// Ordinary doors: one lock starts the game; when PickOpenedDoor has brought
					// the count to 0, the door opens through the success path.
					temp.GetComponentInChildren<LockSceneController>().DontBlock();
				}
			}
			// Delay Fixer
			else if (m_iDoorLocks == 0)
			{
				// With no locks left the door opens straight away.
				OpenWithLockPickSuccess();
			}
		}
	}
	
	/// <summary>
	/// Refunds the keys OpenClosedDoor will spend, so a picked door costs no keys. Ordinary door: 0
	/// keys plus 1 is 1, and the final branch spends it back to 0. Storage door: 0 plus 2 is 2; one
	/// is spent in the storage check and one in the dispatch.
	/// </summary>
	private void OpenWithLockPickSuccess()
	{
		tk2dSprite tempSprite = m_cTempDoor.gameObject.GetComponent<tk2dSprite>();
		// Storage-type doors need two refunded keys because OpenClosedDoor spends two keys on them
		// when no bolt cutters are held.
		if (tempSprite.CurrentSprite.name == "Hall_doorStorage" || tempSprite.CurrentSprite.name == "HallB_doorStorage" || tempSprite.CurrentSprite.name == "HallC_doorStorage" || tempSprite.CurrentSprite.name == "AlleyA_Bld_DoorClose" || tempSprite.CurrentSprite.name == "CityA_StoreDoor")
		{
			// Increment keys by 2
			int tempKeys = PlayerPrefs.GetInt("Key");
			tempKeys += 2;
			PlayerPrefs.SetInt("Key", tempKeys);
		}
		else
		{
			// Increment keys by 1
			int tempKeys = PlayerPrefs.GetInt("Key");
			tempKeys++;
			PlayerPrefs.SetInt("Key", tempKeys);
		}
		
		// Open Door in the normal fashion
		OpenClosedDoor();
	}
	
	/// <summary>
	/// Finishes a double-locked door once one lock remains: spends one key for it, which the
	/// success path then refunds as it opens the door. Nothing happens without a key or with a
	/// different lock count.
	/// </summary>
	public void CheckLastLock()
	{
		// After the bolt Cutter we need to do one more lock
		int tempKeys = PlayerPrefs.GetInt("Key");
		
		// Deplete a key for one lockpick
		if (m_iDoorLocks == 1 && tempKeys > 0)
		{
			tempKeys --;
			PlayerPrefs.SetInt("Key", tempKeys);
			OpenWithLockPickSuccess();
		}
		
	}
	
	/// <summary>
	/// Opens the stored door and performs the transition it leads to. It updates the route
	/// counters, spends keys or bolt cutters, dispatches to storage, market, lobby, room or a plain
	/// level change, saves the prefs and ends any camp. Every successful transition spends one key
	/// in the dispatch.
	/// </summary>
	public void OpenClosedDoor()
	{
		// Works on the stored door from the last locked-door trigger.
		Collider tempDoor = m_cTempDoor;
		// Remove player from Control
		GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
		// Store Door boolean data
		bool isStorage = false;
		bool isLobby = false;
		bool isRoom = false;
		bool isMarket = false;
		bool newLevel = false;
		bool isMap = false;
		
		tk2dSprite tempSprite = tempDoor.gameObject.GetComponent<tk2dSprite>();
		// Marks this transition as the locked-door path; the unlocked path writes "Open".
		PlayerPrefs.SetString("Door", "Close");
		// Only the storage and store doors clear this, when the player lacks the keys or cutters;
		// the dispatch is then skipped entirely.
		bool canExit = true;
		
		// Check each door type
		if(tempSprite.CurrentSprite.name == "Hall_doorExit")
		{
			tempSprite.SetSprite("Hall_doorExitOpen");
			
			// Hotel exits count toward HotelSize. Example with HotelSize 3: the first two exits
			// set LastDoor 2 and remake the level; the third resets the count to 0 and restarts on
			// RoofTop with Level raised.
			int tempHotelCount = PlayerPrefs.GetInt("HotelKeyCount");
			tempHotelCount ++;
			if(tempHotelCount >= PlayerPrefs.GetInt("HotelSize"))
			{
				tempHotelCount = 0;
				PlayerPrefs.SetString("Environment", "RoofTop");
				PlayerPrefs.SetInt("LastDoor",0);
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			else
			{
				PlayerPrefs.SetInt("LastDoor",2);
			}
			
			PlayerPrefs.SetInt("HotelKeyCount", tempHotelCount);
		}
		else if(tempSprite.CurrentSprite.name == "HallB_doorExit")
		{
			tempSprite.SetSprite("HallB_doorExitOpen");
			
			int tempHotelCount = PlayerPrefs.GetInt("HotelKeyCount");
			tempHotelCount ++;
			if(tempHotelCount >= PlayerPrefs.GetInt("HotelSize"))
			{
				tempHotelCount = 0;
				PlayerPrefs.SetString("Environment", "RoofTop");
				PlayerPrefs.SetInt("LastDoor",0);
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			else
			{
				PlayerPrefs.SetInt("LastDoor",2);
			}
			
			PlayerPrefs.SetInt("HotelKeyCount", tempHotelCount);
		}
		else if(tempSprite.CurrentSprite.name == "HallC_doorExit")
		{
			tempSprite.SetSprite("HallC_doorExitOpen");
			
			int tempHotelCount = PlayerPrefs.GetInt("HotelKeyCount");
			tempHotelCount ++;
			if(tempHotelCount >= PlayerPrefs.GetInt("HotelSize"))
			{
				tempHotelCount = 0;
				PlayerPrefs.SetString("Environment", "RoofTop");
				PlayerPrefs.SetInt("LastDoor",0);
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			else
			{
				PlayerPrefs.SetInt("LastDoor",2);
			}
			
			PlayerPrefs.SetInt("HotelKeyCount", tempHotelCount);
		}
		// We are on the Roof top level so bring back to the hotel
		else if(tempSprite.CurrentSprite.name == "RoofA_DoorClosed")
		{
			// The rooftop door leads back to the Hotel environment with a remake, not a restart.
			tempSprite.SetSprite("RoofA_DoorOpen");
			PlayerPrefs.SetString("Environment", "Hotel");
			PlayerPrefs.SetInt("LastDoor",2);
		}
		// Store Entrance
		else if(tempSprite.CurrentSprite.name == "AlleyA_Bld_DoorClose")
		{
			// Storage doors need two keys, or a key and a bolt cutter. One is spent here (the
			// cutter if held, otherwise a key) and one key in the dispatch. Example: 2 keys and no
			// cutters leave 0 keys.
			int tempKeys = PlayerPrefs.GetInt("Key");
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			
			// When already inside storage nothing is spent and no flag is set, so the dispatch
			// finds nothing to do.
			if(tempKeys > 1 || (tempKeys > 0 && bolts > 0))
			{
				if(!m_bInStorage)
				{
					if (bolts < 1)
					{
						tempKeys--;
						PlayerPrefs.SetInt("Key", tempKeys);
					}
					else
					{
						bolts --;
						PlayerPrefs.SetInt("BoltCutters", bolts);
						m_csSC.BoltCutterLabel(true);
					}
					tempSprite.SetSprite("AlleyA_Bld_DoorOpen");
					isStorage = true;
					// Evil Hack
					tempDoor.GetComponent<BgImage>().SetFirst();
				}
			}
			// We are locked we need a key
			else
			{
				// Too few keys: no transition; the locked sound plays only from outside.
				canExit = false;
				if(!m_bInStorage)
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		else if(tempSprite.CurrentSprite.name == "Hall_doorStorage")
		{
			int tempKeys = PlayerPrefs.GetInt("Key");
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			
			if(tempKeys > 1 || (tempKeys > 0 && bolts > 0))
			{
				if(!m_bInStorage)
				{
					if (bolts < 1)
					{
						tempKeys--;
						PlayerPrefs.SetInt("Key", tempKeys);
					}
					else
					{
						bolts --;
						PlayerPrefs.SetInt("BoltCutters", bolts);
						m_csSC.BoltCutterLabel(true);
					}
					tempSprite.SetSprite("Hall_doorStorageOpen");
					isStorage = true;
					// Evil Hack
					tempDoor.GetComponent<BgImage>().SetFirst();
				}
			}
			// We are locked we need a key
			else
			{
				canExit = false;
				if(!m_bInStorage)
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		else if(tempSprite.CurrentSprite.name == "HallB_doorStorage")
		{
			int tempKeys = PlayerPrefs.GetInt("Key");
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			if(tempKeys > 1 || (tempKeys > 0 && bolts > 0))
			{
				if(!m_bInStorage)
				{
					if (bolts < 1)
					{
						tempKeys--;
						PlayerPrefs.SetInt("Key", tempKeys);
					}
					else
					{
						bolts --;
						PlayerPrefs.SetInt("BoltCutters", bolts);
						m_csSC.BoltCutterLabel(true);
					}
					tempSprite.SetSprite("HallB_doorStorageOpen");
					isStorage = true;
					// Evil Hack
					tempDoor.GetComponent<BgImage>().SetFirst();
				}
			}
			// We are locked we need a key
			else
			{
				canExit = false;
				if(!m_bInStorage)
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		else if(tempSprite.CurrentSprite.name == "HallC_doorStorage")
		{
			int tempKeys = PlayerPrefs.GetInt("Key");
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			if(tempKeys > 1 || (tempKeys > 0 && bolts > 0))
			{
				if(!m_bInStorage)
				{
					if (bolts < 1)
					{
						tempKeys--;
						PlayerPrefs.SetInt("Key", tempKeys);
					}
					else
					{
						bolts --;
						PlayerPrefs.SetInt("BoltCutters", bolts);
						m_csSC.BoltCutterLabel(true);
					}
					tempSprite.SetSprite("HallC_doorStorageOpen");
					isStorage = true;
					// Evil Hack
					tempDoor.GetComponent<BgImage>().SetFirst();
				}
			}
			// We are locked we need a key
			else
			{
				canExit = false;
				if(!m_bInStorage)
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		else if(tempSprite.CurrentSprite.name == "Hall_door")
		{
			// Hall doors lead into a room; the dispatch spends a key and sets m_bInLobby.
			tempSprite.SetSprite("Hall_exit");
			PlayerPrefs.SetInt("LastDoor",0);
			// Evil Hack
			tempDoor.GetComponent<BgImage>().SetFirst();
			isRoom = true;
		}
		else if(tempSprite.CurrentSprite.name == "HallB_door")
		{
			tempSprite.SetSprite("HallB_exit");
			PlayerPrefs.SetInt("LastDoor",0);
			// Evil Hack
			tempDoor.GetComponent<BgImage>().SetFirst();
			isRoom = true;
		}
		else if(tempSprite.CurrentSprite.name == "HallC_door")
		{
			tempSprite.SetSprite("HallC_exit");
			PlayerPrefs.SetInt("LastDoor",0);
			// Evil Hack
			tempDoor.GetComponent<BgImage>().SetFirst();
			isRoom = true;
		}
		else if(tempSprite.CurrentSprite.name == "AlleyA_GateAClosed")
		{
			// Alley gates count toward 5 openings; the fifth resets the count and restarts in
			// CityA with Level raised.
			isMap = true;
			tempSprite.SetSprite("AlleyA_GateAOpen");
			int temp = PlayerPrefs.GetInt("AlleyKeyCount");
			temp ++;
			
			// Example: a stored count of 4 becomes 5, triggering the switch to CityA and a reset
			// to 0.
			if (temp >= 5)
			{
				temp = 0;
				PlayerPrefs.SetString("Environment", "CityA");
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			
			// With a bolt cutter, one cutter is spent and a key added; the dispatch then takes the
			// key back, so the gate costs a cutter instead of a key. Example: 0 keys and 1 cutter
			// end at 0 keys and 0 cutters.
			if(PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				int bolts = PlayerPrefs.GetInt("BoltCutters");
				int keys = PlayerPrefs.GetInt("Key");
				bolts --;
				keys ++;
				PlayerPrefs.SetInt("BoltCutters", bolts);
				PlayerPrefs.SetInt("Key", keys);
				m_csSC.BoltCutterLabel(true);
			}
					
			PlayerPrefs.SetInt("AlleyKeyCount", temp);
			PlayerPrefs.SetInt("LastDoor",0);
		}
		else if(tempSprite.CurrentSprite.name == "AlleyA_GateBClosed")
		{
			isMap = true;
			tempSprite.SetSprite("AlleyA_GateBOpen");
			int temp = PlayerPrefs.GetInt("AlleyKeyCount");
			temp ++;
			if (temp >= 5)
			{
				temp = 0;
				PlayerPrefs.SetString("Environment", "CityA");
				PlayerPrefs.SetInt("LastDoor",0);
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			else
			{
				PlayerPrefs.SetInt("LastDoor",2);
			}
			
			if(PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				int bolts = PlayerPrefs.GetInt("BoltCutters");
				int keys = PlayerPrefs.GetInt("Key");
				bolts --;
				keys ++;
				PlayerPrefs.SetInt("BoltCutters", bolts);
				PlayerPrefs.SetInt("Key", keys);
				m_csSC.BoltCutterLabel(true);
			}
			
			PlayerPrefs.SetInt("AlleyKeyCount", temp);
		}
		else if (tempSprite.CurrentSprite.name == "CityA_HotelDoor")
		{
			tempSprite.SetSprite("CityA_HotelDoorOpen");
			// Evil Hack
			tempDoor.GetComponent<BgImage>().SetFirst();
			isLobby = true;
		}
		else if (tempSprite.CurrentSprite.name == "CityA_StoreDoor")
		{
			int tempKeys = PlayerPrefs.GetInt("Key");
			int bolts = PlayerPrefs.GetInt("BoltCutters");
			
			if(tempKeys > 1 || (tempKeys > 0 && bolts > 0))
			{
				if(!m_bInStorage)
				{
					if (bolts < 1)
					{
						tempKeys--;
						PlayerPrefs.SetInt("Key", tempKeys);
					}
					else
					{
						bolts --;
						PlayerPrefs.SetInt("BoltCutters", bolts);
						m_csSC.BoltCutterLabel(true);
					}
					tempSprite.SetSprite("CityA_StoreDoorOpen");
					isMarket = true;
					// Evil Hack
					tempDoor.GetComponent<BgImage>().SetFirst();
				}
			}
			// We are locked we need a key
			else
			{
				canExit = false;
				if(!m_bInStorage)
				{
					Instantiate(m_goADoorLocked);
				}
			}
		}
		else if(tempSprite.CurrentSprite.name == "CityA_GateA_Right")
		{
			// City gates count toward 5 openings the same way and lead to CityToRoads.
			tempSprite.SetSprite("CityA_GateA_RightOpen");
			PlayerPrefs.SetInt("LastDoor",0);
			isMap = true;
			int temp = PlayerPrefs.GetInt("CityKeyCount");
			temp ++;
			if (temp >= 5)
			{
				temp = 0;
				PlayerPrefs.SetString("Environment", "CityToRoads");
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			if(PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				int bolts = PlayerPrefs.GetInt("BoltCutters");
				int keys = PlayerPrefs.GetInt("Key");
				bolts --;
				keys ++;
				PlayerPrefs.SetInt("BoltCutters", bolts);
				PlayerPrefs.SetInt("Key", keys);
				m_csSC.BoltCutterLabel(true);
			}
			
			PlayerPrefs.SetInt("CityKeyCount", temp);
		}
		else if(tempSprite.CurrentSprite.name == "CityA_GateB_Left")
		{
			tempSprite.SetSprite("CityA_GateB_LeftOpen");
			PlayerPrefs.SetInt("LastDoor",0);
			isMap = true;
			int temp = PlayerPrefs.GetInt("CityKeyCount");
			temp ++;
			if (temp >= 5)
			{
				temp = 0;
				PlayerPrefs.SetString("Environment", "CityToRoads");
				int level = PlayerPrefs.GetInt("Level");
				level ++;
				PlayerPrefs.SetInt("Level", level);
				newLevel = true;
				if (this.m_bKnife)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Knife");
				}
				else if (this.m_bRifle)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Rifle");
				}
				else if (this.m_bBase)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Pistol");
				}
				else if (this.m_bShotgun)
				{
					PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
				}
			}
			if(PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				int bolts = PlayerPrefs.GetInt("BoltCutters");
				int keys = PlayerPrefs.GetInt("Key");
				bolts --;
				keys ++;
				PlayerPrefs.SetInt("BoltCutters", bolts);
				PlayerPrefs.SetInt("Key", keys);
				m_csSC.BoltCutterLabel(true);
			}
			
			PlayerPrefs.SetInt("CityKeyCount", temp);
		}
		else if(tempSprite.CurrentSprite.name == "TransRoadA_BldGateClosed")
		{
			// The building gate always restarts in CityA; with a bolt cutter the cutter replaces
			// the spent key as at the other gates.
			PlayerPrefs.SetString("Environment", "CityA");
			tempSprite.SetSprite("TransRoadA_BldGateOpen");
			PlayerPrefs.SetInt("LastDoor",0);
			isMap = true;
			newLevel = true;
			if (this.m_bKnife)
			{
				PlayerPrefs.SetString("CurrentWeapon", "Knife");
			}
			else if (this.m_bRifle)
			{
				PlayerPrefs.SetString("CurrentWeapon", "Rifle");
			}
			else if (this.m_bBase)
			{
				PlayerPrefs.SetString("CurrentWeapon", "Pistol");
			}
			else if (this.m_bShotgun)
			{
				PlayerPrefs.SetString("CurrentWeapon", "Shotgun");
			}
			if(PlayerPrefs.GetInt("BoltCutters") > 0)
			{
				int bolts = PlayerPrefs.GetInt("BoltCutters");
				int keys = PlayerPrefs.GetInt("Key");
				bolts --;
				keys ++;
				PlayerPrefs.SetInt("BoltCutters", bolts);
				PlayerPrefs.SetInt("Key", keys);
				m_csSC.BoltCutterLabel(true);
			}
		}
		else
		{
			// Unrecognised door sprites fall through to the plain level change with LastDoor 0.
			PlayerPrefs.SetInt("LastDoor",0);
		}
		
		// Do the door open Coroutine etc
		if(canExit)
		{
			// isStorage and isMarket are only set when the player was outside, so the
			// !m_bInStorage checks here agree with those branches.
			StartCoroutine("Invulnerable");
			// MULTI DOOR CASES
			// Storage
			if(isStorage && !m_bInStorage)
			{
				// Entering storage spends the second key of the pair and sets the interior flag
				// the exit branch of OnTriggerEnter checks.
				Instantiate(m_goADoorOpen);
				
				// Update Keys 
				int tempKeys = PlayerPrefs.GetInt("Key");
				tempKeys --;
				PlayerPrefs.SetInt("Key", tempKeys);
				m_csSC.KeyLabel();
				
				// Make sure it is only fired once
				isStorage = false;
				m_bInStorage = true;
				m_csSC.MakeStorage();
			}
			// Market
			else if (isMarket && !m_bInStorage)
			{
				Instantiate(m_goADoorOpen);
				
				// Update Keys 
				int tempKeys = PlayerPrefs.GetInt("Key");
				tempKeys --;
				PlayerPrefs.SetInt("Key", tempKeys);
				m_csSC.KeyLabel();
				
				// Make sure it is only fired once
				isStorage = false;
				m_bInStorage = true;
				m_csSC.MakeMarket();
			}
			// Lobby
			else if (isLobby && !m_bInLobby)
			{
				Instantiate(m_goADoorOpen);
				
				// Update Keys 
				int tempKeys = PlayerPrefs.GetInt("Key");
				tempKeys --;
				PlayerPrefs.SetInt("Key", tempKeys);
				m_csSC.KeyLabel();
				
				// Make sure it is only fired once
				isLobby = false;
				// Lobby and room entries set m_bInLobby, so their exits are matched by the lobby
				// branches of OnTriggerEnter.
				m_bInLobby = true;
				m_csSC.MakeLobby();
			}
			// Room
			else if (isRoom && !m_bInLobby)
			{
				Instantiate(m_goADoorOpen);
				
				// Update Keys 
				int tempKeys = PlayerPrefs.GetInt("Key");
				tempKeys --;
				PlayerPrefs.SetInt("Key", tempKeys);
				m_csSC.KeyLabel();
				
				// Make sure it is only fired once
				isLobby = false;
				m_bInLobby = true;
				m_csSC.MakeRoom();
			}
			// Normal Level Change
			else if (!m_bInStorage)
			{
				// Gates flagged isMap play the gate sound; other doors play the door sound.
				if (isMap)
				{
					isMap = false;
					Instantiate(m_goAGateOpen);
				}
				else
				{
					// Fire Door Open Sound
					Instantiate(m_goADoorOpen);
				}
				
				// The plain level change spends one key too, which is why the lock-pick success
				// path and the bolt-cutter gates add one back first.
				int tempKeys = PlayerPrefs.GetInt("Key");
				tempKeys --;
				PlayerPrefs.SetInt("Key", tempKeys);
				m_csSC.KeyLabel();
				m_bInStorage = false;
				// Do the new scene split Coroutine
				if (!newLevel)
				{
					m_csSC.RemakeLevel(false);
				}
				else
				{
					m_csSC.ReStartLevel();
				}
			}
		}
		
		
		
		// One Save flushes every SetInt and SetString above, including on the locked path.
		PlayerPrefs.Save();
		// End the Camp
		EndCamp();
	}
	
	/// <summary>
	/// Silences footsteps and zeroes the joystick input through InputEventHandler, so the player
	/// stops before a panel opens.
	/// </summary>
	public void StopPlayer()
	{
		// Only the step sound is muted; the direction flags are changed by the input handler call
		// that follows, not here.
		m_goAStep.audio.volume = 0;
		GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
	}
	
	/// <summary>
	/// Marks the player as inside through the storage flag, so item pickups work and door exits use
	/// the interior branches; the sewer exit in OnTriggerEnter clears it.
	/// </summary>
	public void OpenManhole(tk2dSprite manhole)
	{
		
		Instantiate(m_goAManholeOpen);
		// The manhole argument is not used; only the sound and the flag change.
		m_bInStorage = true;
	}
	
	/// <summary>
	/// Plays the closing sound, and prompts about the manhole only when no crowbars are held.
	/// </summary>
	public void ClosedHole()
	{
		
		Instantiate(m_goAManholeClose);
		// A missing CrowBars key reads as 0, so the prompt shows.
		if (PlayerPrefs.GetInt("CrowBars") <= 0)
		{
			m_csSC.Message("Manhole");
		}
	}
	
	// Weapon Contoller
	public void NextWpn()
	{
		// The switch sound plays and a shotgun reload is cancelled even when the switch itself is
		// then refused.
		Instantiate(m_goAWpnSwitch);
		if (m_bReloading && m_bShotgun)
		{
			InterruptReload();
		}
		// Cycle order: knife, pistol, rifle, shotgun, then back to the knife. InterruptReload has
		// already restored m_bMove for a living player, so a cancelled reload does not block the
		// switch.
		if (m_bMove)
		{
			if (m_bKnife)
			{
				this.m_bRifle = false;
				this.m_bShotgun = false;
				this.m_bKnife = false;
				this.m_bBase = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (m_bBase)
			{
				this.m_bBase = false;
				this.m_bShotgun = false;
				this.m_bKnife = false;
				this.m_bRifle = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (m_bRifle)
			{
				this.m_bBase = false;
				this.m_bKnife = false;
				this.m_bRifle = false;
				this.m_bShotgun = true;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonFire_Up");
			}
			else if (m_bShotgun)
			{
				this.m_bBase = false;
				this.m_bKnife = true;
				this.m_bRifle = false;
				this.m_bShotgun = false;
				Walk();
				GameObject.Find("Shoot").GetComponent<tk2dSprite>().SetSprite("ControllerButtonAttack_Up");
			}
		}
	}
	
	// Starting at the Start
	private void StartAtTheStart()
	{
		// Adjust Position to be that of a storage entrance
		float temp = Random.Range(0,2);
		// Random.Range(0, 2) returns 0 or 1, placing the player at x -0.75 or 0.75 with equal
		// chance before the free TheStart camp begins.
		if (temp < 1)
		{
			transform.position = new Vector3(-0.75f, transform.position.y, transform.position.z);
		}
		else
		{
			transform.position = new Vector3(0.75f, transform.position.y, transform.position.z);
		}
		
		// Start of a camp
		StartCamp();
	}
	
	// Temp Invunerability
	private IEnumerator Invulnerable()
	{
		// Started by name at every door transition; while set, Hit ignores all damage, including
		// explosions.
		m_bInvulnerable = true;
		yield return new WaitForSeconds(3f);
		m_bInvulnerable = false;
	}
}
