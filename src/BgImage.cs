/*
 * Decorates a background tile whose tk2dSprite image decides what pickups it spawns and whether it
 * acts as an exit. Start rolls random floor pickups, or sewer pickups when sewer is set, unless
 * the tile shows a rack, market or exit image. The public ImageChange takes a sprite name, swaps
 * the image, then works through a fixed sequence. CheckDoor classifies the image and sets the
 * door, key, junction and lobby-stair flags, and CreateExit reads those flags to shape a trigger
 * collider. After that, racks get stocked, hall exits get two number objects once, alley and city
 * tiles may get a manhole, and crows and a delayed rat are placed through sibling components.
 * Every roll uses Random.Range with integer bounds, so it is a whole number from 0 to 99, and a
 * test "roll < t" passes for ceil(t) of the 100 values.
 */
using UnityEngine;

public class BgImage : MonoBehaviour
{
	/// <summary>
	/// Prefabs for the pickups that FloorItem, FillLargeRack, FillSmallRack and SewerItems
	/// instantiate; each is used as-is, so an unassigned one makes the matching Instantiate call
	/// fail.
	/// </summary>
	public GameObject m_goAmmoBox;
	
	public GameObject m_goBottle;
	
	public GameObject m_goCanGoods;
		
	public GameObject m_goMedicine;

	public GameObject m_goMedicineKit;

	public GameObject m_goPaper;
	
	public GameObject m_goPistol;
	
	public GameObject m_goRifle;
	
	public GameObject m_goShotgun;
	
	public GameObject m_goWallet;

	public GameObject m_goCoins;

	public GameObject m_goCash;
	
	public GameObject m_goCashRoll;
	
	public GameObject m_goKey;
	
	public GameObject m_goRifleBullets;
	
	public GameObject m_goPistolBullets;
	
	public GameObject m_goShotgunBullets;
	
	public GameObject m_goLockPick;
	
	public GameObject m_goRope;
	
	public GameObject m_goWood;
	
	public GameObject m_goLighter;
	
	public GameObject m_goNeedle;
	
	public GameObject m_goApple;
	
	public GameObject m_goSoda;
	
	public GameObject m_goPizza;
	
	public GameObject m_goBomb;
	
	public GameObject m_goChemicals;
	
	public GameObject m_goElectronics;
	
	public GameObject m_goTools;
	
	public GameObject m_goCrowBar;
	
	public GameObject m_goBoltCutter;
	
	public GameObject m_goSnackBar;
	
	/// <summary>
	/// Starts true and is rewritten by CheckDoor whenever a door image is set. It becomes false for
	/// open exits, lobby stairs and junctions, and true for the remaining door images.
	/// </summary>
	public bool m_bNeedsKey = true;
	
	/// <summary>
	/// Once true, it stays true in this class. It widens the exit collider in CreateExit and stops
	/// SetFirst from marking the tile.
	/// </summary>
	public bool m_bIsJunction;
	
	/// <summary>
	/// Moves the floor pickup lower (y -0.55 instead of -0.4) in FloorItem and suppresses the rat
	/// in ImageChange.
	/// </summary>
	public bool m_bFirstDoor;
	
	/// <summary>
	/// Chosen before Start runs; it routes the tile's pickup roll to SewerItems instead of
	/// FloorItem.
	/// </summary>
	public bool sewer;
	
	/// <summary>
	/// Set by CheckDoor for any listed door image and never cleared here, so a tile that was once a
	/// door rebuilds its collider on every later ImageChange.
	/// </summary>
	bool m_bIsDoor;
	
	public GameObject m_goNumber;
	
	/// <summary>
	/// Guards the number placement in ImageChange so a hall exit gets its two number objects only
	/// once, even if the image is set repeatedly.
	/// </summary>
	bool m_bHasNumber;
	
	public GameObject m_goManhole;
	
	/// <summary>
	/// Set only for the lobby inner-door images. It moves the exit collider centre to x -0.45 in
	/// CreateExit, unless one of the earlier sprite cases matched first.
	/// </summary>
	bool m_bIsLobbyStair;
	
	/// <summary>
	/// Newspaper prefabs, unlocked one at a time by score in FloorItem; newspaper N is spawned only
	/// while the PlayerPrefs key "NewsN" is 0.
	/// </summary>
	public GameObject m_goNews1;
	
	public GameObject m_goNews2;
	
	public GameObject m_goNews3;
	
	public GameObject m_goNews4;
	
	public GameObject m_goNews5;
	
	public GameObject m_goNews6;
	
	public GameObject m_goNews7;
	
	public GameObject m_goNews8;
	
	public GameObject m_goNews9;
	
	/// <summary>
	/// When true, ImageChange never schedules a rat for this tile.
	/// </summary>
	public bool m_bIsRoad;
	
	public bool m_bTheStart;
	
	// Use this for initialization
	void Start ()
	{
		// Start reads the sprite the tile already shows; the images listed below get their
		// contents through ImageChange instead, so they skip the random floor pickup.
		tk2dSprite _spr = gameObject.GetComponent<tk2dSprite>();
		
		if(_spr.CurrentSprite.name != "StorageA_RackLarge"
		&& _spr.CurrentSprite.name != "StorageA_RackSmall"
		&& _spr.CurrentSprite.name != "StorageA_DoorExit"
		&& _spr.CurrentSprite.name != "StorageA_DoorExitClosed"
		&& _spr.CurrentSprite.name != "StorageB_RackLarge"
		&& _spr.CurrentSprite.name != "StorageB_RackSmall"
		&& _spr.CurrentSprite.name != "StorageB_DoorExit"
		&& _spr.CurrentSprite.name != "StorageB_DoorExitClosed"
		&& _spr.CurrentSprite.name != "CityMarketA_DoorOpen"
		&& _spr.CurrentSprite.name != "CityMarketB_DoorOpen"
		&& _spr.CurrentSprite.name != "CityMarketA_Door"
		&& _spr.CurrentSprite.name != "CityMarketB_Door"
		&& _spr.CurrentSprite.name != "CityMarketA_Left"
		&& _spr.CurrentSprite.name != "CityMarketB_Left"
		&& _spr.CurrentSprite.name != "CityMarketA_Right"
		&& _spr.CurrentSprite.name != "CityMarketB_Right"
		&& _spr.CurrentSprite.name != "PathACave_Enter")
		{
			// Exactly one of the two pickup routines runs per Start, chosen by the sewer flag.
			if(!sewer)
				FloorItem();
			else
				SewerItems();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Junction tiles are never marked as the first door. Calling this before the tile's Start
	/// changes the floor pickup height, since FloorItem reads m_bFirstDoor.
	/// </summary>
	public void SetFirst()
	{
		if(!m_bIsJunction)
			m_bFirstDoor = true;
	}
	
	/// <summary>
	/// The order matters. SetSprite must run first so that CheckDoor, CreateExit (which reads
	/// CurrentSprite) and the rack test below all see the new image. CheckDoor must also run before
	/// CreateExit, because the exit's size and centre depend on the flags it sets.
	/// </summary>
	public void ImageChange(string img)
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite(img);
		
		CheckDoor(img);

		// Because m_bIsDoor is never reset here, this runs for every later image too, once any
		// door image has been set.
		if(m_bIsDoor)
		{
			CreateExit();
		}
		
		// CurrentSprite.name is compared after SetSprite, so it normally equals img. The rack test
		// uses the sprite's own name, while the hall test further down uses img.
		tk2dSprite _spr = gameObject.GetComponent<tk2dSprite>();
		
		// Only large and small storage racks and the market side shelves get stock. FillStorage
		// then sends each name to the large or small layout.
		if(_spr.CurrentSprite.name == "StorageA_RackLarge"
		|| _spr.CurrentSprite.name == "StorageA_RackSmall"
		|| _spr.CurrentSprite.name == "StorageB_RackLarge"
		|| _spr.CurrentSprite.name == "StorageB_RackSmall"
		|| _spr.CurrentSprite.name == "CityMarketA_Right"
		|| _spr.CurrentSprite.name == "CityMarketA_Left"
		|| _spr.CurrentSprite.name == "CityMarketB_Right"
		|| _spr.CurrentSprite.name == "CityMarketB_Left")
			FillStorage(_spr.CurrentSprite.name);
		
		// Both the closed and open hall exit variants qualify. m_bHasNumber keeps a later switch
		// between them from adding a second pair.
		if(img == "Hall_doorExit" || img == "Hall_doorExitOpen"
		|| img == "HallB_doorExit" || img == "HallB_doorExitOpen"
		|| img == "HallC_doorExit" || img == "HallC_doorExitOpen")
		{
			if(m_bHasNumber == false)
			{
				m_bHasNumber = true;
				
				// The two number objects sit 0.6 left and right of the tile centre, 0.4 up, and
				// 0.1 lower in z than the tile.
				Vector3 _left = new Vector3(transform.position.x - 0.6f, transform.position.y + 0.4f, transform.position.z - 0.1f);
				Vector3 _right = new Vector3(transform.position.x + 0.6f, transform.position.y + 0.4f, transform.position.z - 0.1f);
				
				Instantiate(m_goNumber, _left, Quaternion.identity);

				Instantiate(m_goNumber, _right, Quaternion.identity);
			}
		}
		
		// Unity names instantiated copies "<prefab>(Clone)", so these tests match tile instances
		// by their prefab name. Every alley image except the ladder building gets a manhole
		// chance.
		if(transform.name == "Alley(Clone)" && img != "AlleyA_Bld_Ladder")
			SetManhole();

		// City tiles get a manhole chance only on the two gate-centre images.
		if(transform.name == "CityA(Clone)")
		{
			if(img == "CityA_GateA_Center" || img == "CityA_GateB_Center")
				SetManhole();
		}
		
		// These three tile types must carry a SetCrow component, since GetComponent is used
		// without a null check.
		if(transform.name == "Alley(Clone)"
		|| transform.name == "RoofTop(Clone)"
		|| transform.name == "CityA(Clone)")
				gameObject.GetComponent<SetCrow>().SetCrowInBG(img);
		
		// Invoke looks the method up by its string name, so renaming Rat stops the rat without a
		// compile error. The 0.35 s delay is measured from this call, and the tile must carry a
		// SetRat component.
		if(!m_bFirstDoor && !m_bIsRoad)
			Invoke("Rat", 0.35f);
	}

	/// <summary>
	/// Invoked only by name from ImageChange, after the delay.
	/// </summary>
	void Rat()
	{
		gameObject.GetComponent<SetRat>().SetRatInBG();	
	}
	
	/// <summary>
	/// Reads the flags CheckDoor has just set, and the current sprite name, to shape a trigger on
	/// this tile.
	/// </summary>
	void CreateExit()
	{
		// A tile that is a door already keeps its one collider, set up again for the new image.
		if(gameObject.GetComponent("BoxCollider") == null)
			gameObject.AddComponent("BoxCollider");
		
		BoxCollider _exit = gameObject.GetComponent("BoxCollider") as BoxCollider;
		
		// Junctions get a 0.6-wide trigger, while plain doors get a 0.01-wide one. Depth is 1.0
		// for junctions and 2.0 for doors.
		if(m_bIsJunction)
			_exit.size = new Vector3(0.6f, 0.01f, 1.0f);
		else
			_exit.size = new Vector3(0.01f, 0.01f, 2.0f);
		
		// With a trigger collider, contacts are reported as trigger events and do not physically
		// block.
		_exit.isTrigger = true;
		
		string _spr = gameObject.GetComponent<tk2dSprite>().CurrentSprite.name;
		
		// Cave and road-junction images move the centre off the middle: +0.4 for the cave, +0.35
		// for left junctions and -0.35 for right junctions. The sprite-specific cases are tested
		// before the lobby-stair flag, so a matching sprite wins over it.
		if(_spr == "PathA_CaveLeft")
			_exit.center = new Vector3(0.4f, 0.38f, -4.0f);
		else if(_spr == "RoadA_JuncALeft"
		|| _spr == "RoadA_JuncBLeft"
		|| _spr == "TransRoadA_JncALeft"
		|| _spr == "TransRoadA_JncBLeft")
			_exit.center = new Vector3(0.35f, 0.38f, -4.0f);
		else if(_spr == "RoadA_JuncBRight"
		|| _spr == "RoadA_JuncARight"
		|| _spr == "TransRoadA_JncARight"
		|| _spr == "TransRoadA_JncBRight")
			_exit.center = new Vector3(-0.35f, 0.38f, -4.0f);
		else if(!m_bIsLobbyStair)
			_exit.center = new Vector3(0.0f, 0.38f, -4.0f);
		else
			_exit.center = new Vector3(-0.45f, 0.38f, -4.0f);
	}
	
	/// <summary>
	/// Does nothing for images outside the big list, so non-door images leave all flags as they
	/// were. Within the list, exactly one of the four branches runs and sets m_bNeedsKey.
	/// </summary>
	void CheckDoor(string img)
	{
		if(img == "Hall_door"
		|| img == "HallB_door"
		|| img == "HallC_door"
		|| img == "Hall_doorExit"
		|| img == "HallB_doorExit"
		|| img == "HallC_doorExit"
		|| img == "Hall_exit"
		|| img == "HallB_exit"
		|| img == "HallC_exit"
		|| img == "Hall_HallJunctionA"
		|| img == "HallB_HallJunctionA"
		|| img == "HallC_HallJunctionA"
		|| img == "Hall_HallJunctionB"
		|| img == "HallB_HallJunctionB"
		|| img == "HallC_HallJunctionB"
		|| img == "RoofA_DoorClosed"
		|| img == "RoofA_DoorOpen"
		|| img == "RoofA_WallExit"
		|| img == "AlleyA_Bld_DoorClose"
		|| img == "AlleyA_Bld_DoorOpen"
		|| img == "StorageA_DoorExit"
		|| img == "StorageB_DoorExit"
		|| img == "StorageA_DoorExitClosed"
		|| img == "StorageB_DoorExitClosed"
		|| img == "Hall_doorStorage"
		|| img == "HallB_doorStorage"
		|| img == "HallC_doorStorage"
		|| img == "AlleyA_GateAClosed"
		|| img == "AlleyA_GateBClosed"
		|| img == "AlleyA_JunctionA"
		|| img == "AlleyA_JunctionB"
		|| img == "Sewer_Entry"
		|| img == "LobbyA_InnerDoorOpen"
		|| img == "LobbyB_InnerDoorOpen"
		|| img == "CityA_GateA_Right"
		|| img == "CityA_GateA_RightOpen"
		|| img == "CityA_GateB_Left"
		|| img == "CityA_GateB_LeftOpen"
		|| img == "CityA_HotelDoor"
		|| img == "CityA_HotelDoorOpen"
		|| img == "CityA_StoreDoor"
		|| img == "CityA_StoreDoorOpen"
		|| img == "LobbyA_Door"
		|| img == "LobbyB_Door"
		|| img == "HotelRoomA_DoorOpen"
		|| img == "HotelRoomA_Door"
		|| img == "CityMarketA_Door"
		|| img == "CityMarketB_Door"
		|| img == "PathACave_Enter"
		|| img == "PathA_CaveLeft"
		|| img == "PathA_JuncLeft"
		|| img == "PathA_JuncRailLeft"
		|| img == "PathA_JuncRailRight"
		|| img == "PathA_JuncRight"
		|| img == "PathA_RoadJuncRight"
		|| img == "RailA_JuncPathA"
		|| img == "RailA_JuncPathB"
		|| img == "RailA_JuncXLeft"
		|| img == "RailA_JuncXRight"
		|| img == "RoadA_JuncALeft"
		|| img == "RoadA_JuncARight"
		|| img == "RoadA_JuncBLeft"
		|| img == "RoadA_JuncBRight"
		|| img == "RoadA_JuncPathA"
		|| img == "TransRoadA_JncALeft"
		|| img == "TransRoadA_JncBLeft"
		|| img == "TransRoadA_JncARight"
		|| img == "TransRoadA_JncBRight"
		|| img == "TransRoadA_BldGateOpen"
		|| img == "TransRoadA_BldGateClosed")
		{
			
			// Open exits and always-passable doors need no key. The storage exit images are in
			// this group both closed and open.
			if(img == "Hall_exit"
			|| img == "HallB_exit"
			|| img == "HallC_exit"
			|| img == "AlleyA_Bld_DoorOpen"
			|| img == "RoofA_WallExit"
			|| img == "RoofA_DoorOpen"
			|| img == "StorageA_DoorExit"
			|| img == "StorageB_DoorExit"
			|| img == "StorageA_DoorExitClosed"
			|| img == "StorageB_DoorExitClosed"
			|| img == "Sewer_Entry"
			|| img == "CityA_GateA_RightOpen"
			|| img == "CityA_HotelDoorOpen"
			|| img == "CityA_StoreDoorOpen"
			|| img == "CityA_GateB_LeftOpen"
			|| img == "LobbyA_Door"
			|| img == "LobbyB_Door"
			|| img == "HotelRoomA_DoorOpen"
			|| img == "HotelRoomA_Door"
			|| img == "CityMarketA_Door"
			|| img == "CityMarketB_Door"
			|| img == "PathA_CaveLeft"
			|| img == "PathACave_Enter"
			|| img == "TransRoadA_BldGateOpen")
			{
				// Example: "Hall_exit" lands here, so the tile needs no key and is not a junction.
				// "Hall_door" misses every inner list and falls to the final else, so it needs a
				// key.
				m_bNeedsKey = false;
			}
			else if(img == "LobbyA_InnerDoorOpen"
			|| img == "LobbyB_InnerDoorOpen")
			{
				// Lobby inner doors are keyless and also flag the stair, which shifts the exit
				// collider in CreateExit.
				m_bNeedsKey = false;
				m_bIsLobbyStair = true;
			}
			else if(img == "Hall_HallJunctionA"
			|| img == "HallB_HallJunctionA"
			|| img == "HallC_HallJunctionA"
			|| img == "Hall_HallJunctionB"
			|| img == "HallB_HallJunctionB"
			|| img == "HallC_HallJunctionB"
			|| img == "AlleyA_JunctionA"
			|| img == "AlleyA_JunctionB"
			|| img == "PathA_JuncLeft"
			|| img == "PathA_JuncRailLeft"
			|| img == "PathA_JuncRailRight"
			|| img == "PathA_JuncRight"
			|| img == "PathA_RoadJuncRight"
			|| img == "RoadA_JuncALeft"
			|| img == "RoadA_JuncARight"
			|| img == "RoadA_JuncBLeft"
			|| img == "RoadA_JuncBRight"
			|| img == "RoadA_JuncPathA"
			|| img == "RailA_JuncPathA"
			|| img == "RailA_JuncPathB"
			|| img == "RailA_JuncXLeft"
			|| img == "RailA_JuncXRight"
			|| img == "TransRoadA_JncALeft"
			|| img == "TransRoadA_JncBLeft"
			|| img == "TransRoadA_JncARight"
			|| img == "TransRoadA_JncBRight")
			{
				// Junctions are keyless and switch CreateExit to the wide collider. The flag is
				// not cleared when a later image is not a junction.
				m_bNeedsKey = false;
				m_bIsJunction = true;
			}
			else
				m_bNeedsKey = true;

			// Reached for every image in the outer list, whichever branch set the key flag.
			m_bIsDoor = true;
		}
	}
	
	/// <summary>
	/// Places at most one pickup on the floor under the tile. One roll decides whether anything
	/// spawns, and a second roll picks the item from cumulative bands.
	/// </summary>
	void FloorItem()
	{
		// Integer roll 0..99. With the chance at 4, only 0..3 pass, so 4%. With 7, values 0..6
		// pass, so 7%.
		float _roll = Random.Range(0, 100);
		int _chance;
	
		// A LastDoor preference equal to 1 lowers the chance from 7% to 4%. Any other value,
		// including an unset key read as 0, keeps 7%.
		if(PlayerPrefs.GetInt("LastDoor") == 1)
			_chance = 4;
		else
			_chance = 7;
		
		if(_roll < _chance)
		{
			// Also an integer 0..99. Example: 0 and 1 are below 1.7 and give tools; 2 is the only
			// value below 2.7 and gives the medicine kit; 7..10 fall in the newspaper band below
			// 11.
			float _which = Random.Range(0, 100);

			Vector3 _spawn;
			
			tk2dSprite _spr = gameObject.GetComponent<tk2dSprite>();
			
			// The first door and the lobby, hotel-room and storage exit images use the lower floor
			// height. The z of 15.1 is absolute, not relative to the tile.
			if(m_bFirstDoor
			|| _spr.CurrentSprite.name == "LobbyA_Door"
			|| _spr.CurrentSprite.name == "LobbyB_Door"
			|| _spr.CurrentSprite.name == "LobbyA_DoorOpen"
			|| _spr.CurrentSprite.name == "LobbyB_DoorOpen"
			|| _spr.CurrentSprite.name == "HotelRoomA_DoorOpen"
			|| _spr.CurrentSprite.name == "HotelRoomA_Door"
			|| _spr.CurrentSprite.name == "StorageA_DoorExitClosed"
			|| _spr.CurrentSprite.name == "StorageA_DoorExit"
			|| _spr.CurrentSprite.name == "StorageB_DoorExitClosed"
			|| _spr.CurrentSprite.name == "StorageB_DoorExit")
			{
				// This is the lower floor height, used for the door images listed above.
				_spawn = new Vector3(transform.position.x, -0.55f, 15.1f);
			}
			else
				_spawn = new Vector3(transform.position.x, -0.4f, 15.1f);
			
			float _bound = 0.0f;
			
			float _step = 7.4f;
			
			// Each test stores its bound in _bound as it is evaluated. By the time the += tests
			// run, _bound holds 33.4, and each one adds 7.4 to give about 40.8, 48.2, 55.6, 63.0,
			// 70.4, 77.8, 85.2 and 92.6, leaving the top values for the apple. Inserting or
			// reordering a branch shifts every later band.
			if(_which < (_bound = 1.7f))
			{
				Instantiate(m_goTools, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 2.7f))
			{
				Instantiate(m_goMedicineKit, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 4.5f))
			{
				Instantiate(m_goCrowBar, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 6.5f))
			{
				Instantiate(m_goBoltCutter, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 11.0f))
			{
				// Each 300 points of score unlocks one more newspaper, up to nine at 2400 or more.
				// Within the unlocked set, the first whose "NewsN" key is still 0 spawns. If all
				// unlocked keys are nonzero, nothing spawns and the roll is used up.
				int _score = PlayerPrefs.GetInt("Score");
				
				// Example: a score of 650 falls in the 600..899 tier, so News1, then News2, then
				// News3 are checked in that order.
				if(_score < 300)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 600)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 900)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 1200)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 1500)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News5") == 0)
					{
						Instantiate(m_goNews5, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 1800)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News5") == 0)
					{
						Instantiate(m_goNews5, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News6") == 0)
					{
						Instantiate(m_goNews6, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 2100)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News5") == 0)
					{
						Instantiate(m_goNews5, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News6") == 0)
					{
						Instantiate(m_goNews6, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News7") == 0)
					{
						Instantiate(m_goNews7, _spawn, Quaternion.identity);
					}
				}
				
				else if(_score < 2400)
				{
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News5") == 0)
					{
						Instantiate(m_goNews5, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News6") == 0)
					{
						Instantiate(m_goNews6, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News7") == 0)
					{
						Instantiate(m_goNews7, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News8") == 0)
					{
						Instantiate(m_goNews8, _spawn, Quaternion.identity);
					}
				}
				
				else
				{
					// A score of 2400 or more unlocks all nine newspapers.
					if(PlayerPrefs.GetInt("News1") == 0)
					{
						Instantiate(m_goNews1, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News2") == 0)
					{
						Instantiate(m_goNews2, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News3") == 0)
					{
						Instantiate(m_goNews3, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News4") == 0)
					{
						Instantiate(m_goNews4, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News5") == 0)
					{
						Instantiate(m_goNews5, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News6") == 0)
					{
						Instantiate(m_goNews6, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News7") == 0)
					{
						Instantiate(m_goNews7, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News8") == 0)
					{
						Instantiate(m_goNews8, _spawn, Quaternion.identity);
					}
					else if(PlayerPrefs.GetInt("News9") == 0)
					{
						Instantiate(m_goNews9, _spawn, Quaternion.identity);
					}
				}
			}
			else if(_which < (_bound = 13.8f))
			{
				// This band covers 11..13 and gives the ammo box.
				Instantiate(m_goAmmoBox, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 16.6f))
			{
				Instantiate(m_goLighter, _spawn, Quaternion.identity);			
			}
			else if(_which < (_bound = 21.2f))
			{
				Instantiate(m_goWood, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 25.8f))
			{
				Instantiate(m_goPaper, _spawn, Quaternion.identity);			
			}
			else if(_which < (_bound = 30.4f))
			{
				Instantiate(m_goCanGoods, _spawn, Quaternion.identity);			
			}
			else if(_which < (_bound = 33.4f))
			{
				Instantiate(m_goNeedle, _spawn, Quaternion.identity);					
			}			
			
			else if(_which < (_bound += _step))
			{
				// This is the first band that grows by _step, covering 34..40 and giving the
				// bottle.
				Instantiate(m_goBottle, _spawn, Quaternion.identity);			
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goMedicine, _spawn, Quaternion.identity);
			}			
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goRope, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goSoda, _spawn, Quaternion.identity);					
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goPizza, _spawn, Quaternion.identity);					
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goElectronics, _spawn, Quaternion.identity);			
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goChemicals, _spawn, Quaternion.identity);					
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goSnackBar, _spawn, Quaternion.identity);					
			}			
			else if(_which <= 100.0f)
			{
				// Catches every value past the last stepped bound, about 93..99, since _which
				// never exceeds 99.
				Instantiate(m_goApple, _spawn, Quaternion.identity);					
			}
		}
	}
	
	/// <summary>
	/// Sends the four large names to the large layout and the four small names to the small one.
	/// Any other name stocks nothing.
	/// </summary>
	void FillStorage(string rack)
	{ 
		if(rack == "StorageA_RackLarge"
		|| rack == "StorageB_RackLarge"
		|| rack == "CityMarketA_Right"
		|| rack == "CityMarketB_Right")
				FillLargeRack();
		else if(rack == "StorageA_RackSmall"
		|| rack == "StorageB_RackSmall"
		|| rack == "CityMarketA_Left"
		|| rack == "CityMarketB_Left")
			FillSmallRack();
	}
	
	/// <summary>
	/// Each shelf slot rolls on its own, so any number of items, from none to all seventeen, can
	/// appear together. Positions are fixed offsets from the tile, with an absolute z of 15.1.
	/// </summary>
	void FillLargeRack()
	{
		Vector3 _which;
		
		float _roll = Random.Range(0, 100);
		
		// Integer roll below 2.0 means values 0 and 1, so 2%.
		if(_roll < 2.0f)
		{
			_which = new Vector3(transform.position.x - 0.43f, transform.position.y + 0.36f, 15.1f);
			Instantiate(m_goMedicineKit, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		// Values 0..14 pass, so cash shows on 15% of large racks.
		if(_roll < 15.0f)
		{
			_which = new Vector3(transform.position.x - 0.14f, transform.position.y + 0.34f, 15.1f);
		Instantiate(m_goCash, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.21f, transform.position.y + 0.33f, 15.1f);
			Instantiate(m_goKey, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.43f, transform.position.y + 0.33f, 15.1f);
			Instantiate(m_goPaper, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x - 0.41f, transform.position.y + 0.1f, 15.1f);
			Instantiate(m_goPizza, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		// A threshold of 1.5 still passes two integers, 0 and 1, so the bullets and guns here each
		// appear 2% of the time, not 1.5%.
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x - 0.16f, transform.position.y + 0.05f, 15.1f);
			Instantiate(m_goRifleBullets, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x + 0.17f, transform.position.y + 0.05f, 15.1f);
			Instantiate(m_goPistolBullets, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.46f, transform.position.y + 0.05f, 15.1f);
			Instantiate(m_goMedicine, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x - 0.45f, transform.position.y - 0.24f, 15.1f);
			Instantiate(m_goShotgunBullets, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x - 0.15f, transform.position.y - 0.2f, 15.1f);
			Instantiate(m_goSoda, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.14f, transform.position.y - 0.24f, 15.1f);
			Instantiate(m_goLockPick, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.41f, transform.position.y - 0.21f, 15.1f);
			Instantiate(m_goWood, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 10.0f)
		{
			_which = new Vector3(transform.position.x - 0.5f, transform.position.y - 0.51f, 15.1f);
			Instantiate(m_goCashRoll, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x - 0.3f, transform.position.y - 0.57f, 15.1f);
			Instantiate(m_goShotgun, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		// The coins have the highest chance on the large rack: values 0..19, so 20%.
		if(_roll < 20.0f)
		{
			_which = new Vector3(transform.position.x + 0.11f, transform.position.y - 0.58f, 15.1f);
			Instantiate(m_goCoins, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x + 0.37f, transform.position.y - 0.5f, 15.1f);
			Instantiate(m_goPistol, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.47f, transform.position.y - 0.61f, 15.1f);
			
			Instantiate(m_goApple, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 7.0f)
		{
			_which = new Vector3(transform.position.x - 0.2f, transform.position.y - 0.7f, 15.1f);
			Instantiate(m_goElectronics, _which, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Same independent per-slot rolls as the large rack, with thirteen slots in the small rack's
	/// layout.
	/// </summary>
	void FillSmallRack()
	{
		Vector3 _which;
		
		float _roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x - 0.16f, transform.position.y + 0.35f, 15.1f);
			Instantiate(m_goBottle, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		// This threshold of 1.5 passes 0 and 1, so 2%.
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x + 0.16f, transform.position.y + 0.37f, 15.1f);
			Instantiate(m_goAmmoBox, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 3.0f)
		{
			_which = new Vector3(transform.position.x - 0.17f, transform.position.y + 0.06f, 15.1f);
			Instantiate(m_goLighter, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 3.0f)
		{
			_which = new Vector3(transform.position.x + 0.17f, transform.position.y + 0.05f, 15.1f);
			Instantiate(m_goCanGoods, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		// The wallet is the likeliest small-rack item: values 0..14, so 15%.
		if(_roll < 15.0f)
		{
			_which = new Vector3(transform.position.x - 0.16f, transform.position.y - 0.23f, 15.1f);
			Instantiate(m_goWallet, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x + 0.16f, transform.position.y - 0.23f, 15.1f);
			Instantiate(m_goNeedle, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 1.5f)
		{
			_which = new Vector3(transform.position.x - 0.26f, transform.position.y - 0.55f, 15.1f);
			Instantiate(m_goRifle, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 3.0f)
		{
			_which = new Vector3(transform.position.x + 0.34f, transform.position.y - 0.49f, 15.1f);
			Instantiate(m_goPaper, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 2.0f)
		{
			_which = new Vector3(transform.position.x + 0.04f, transform.position.y - 0.65f, 15.1f);
			Instantiate(m_goBomb, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x - 0.26f, transform.position.y - 0.66f, 15.1f);
			Instantiate(m_goChemicals, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 2.0f)
		{
			_which = new Vector3(transform.position.x + 0.37f, transform.position.y - 0.67f, 15.1f);
			Instantiate(m_goTools, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 4.0f)
		{
			_which = new Vector3(transform.position.x + 0.15f, transform.position.y - 0.47f, 15.1f);
			Instantiate(m_goCrowBar, _which, Quaternion.identity);
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < 5.0f)
		{
			_which = new Vector3(transform.position.x - 0.39f, transform.position.y - 0.45f, 15.1f);
			Instantiate(m_goBoltCutter, _which, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Rolls twice, independently, with the same 15% chance: once for a spot left of the tile and
	/// once for a spot right of it. So a sewer tile can get zero, one or two pickups.
	/// </summary>
	void SewerItems()
	{
		// Values 0..14 pass the check against 15.
		float _roll = Random.Range(0, 100);
		int _chance = 15;
		
		if(_roll < _chance)
		{
			float _which = Random.Range(0, 100);
		
			// The left spot sits 0.55 left and 0.617 below the tile.
			Vector3 _spawn = new Vector3(transform.position.x - 0.55f, transform.position.y - 0.617f, 15.1f);
			
			float _bound = 0.0f;
			
			float _step = 6.8f;
			
			// The left table gives tools only for a roll of 0. Rolls 6..65 split into four
			// 15-value money bands (cash, cash roll, wallet, coins).
			if(_which < (_bound = 1.0f))		
			{
				Instantiate(m_goTools, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 3.0f))
			{
				Instantiate(m_goCrowBar, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 6.0f))
			{
				Instantiate(m_goBoltCutter, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 21.0f))
			{
				Instantiate(m_goCash, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 36.0f))
			{
				Instantiate(m_goCashRoll, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 51.0f))
			{
				Instantiate(m_goWallet, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 66.0f))
			{
				Instantiate(m_goCoins, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goBottle, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goCanGoods, _spawn, Quaternion.identity);
			}			
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goMedicine, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goPaper, _spawn, Quaternion.identity);
			}
			else if(_which <= 100.0f)
			{
				Instantiate(m_goRope, _spawn, Quaternion.identity);			
			}
		}
		
		_roll = Random.Range(0, 100);
		
		if(_roll < _chance)
		{
			float _which = Random.Range(0, 100);
		
			// The right spot sits 0.55 right and 0.443 below the tile, higher than the left one.
			Vector3 _spawn = new Vector3(transform.position.x + 0.55f, transform.position.y - 0.443f, 15.1f);
			
			float _bound = 0.0f;
			
			float _step = 6.8f;
			
			// Unlike the left table, tools here cover 0 and 1, and the crowbar covers only 2 and
			// 3.
			if(_which < (_bound = 2.0f))		
			{
				Instantiate(m_goTools, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 4.0f))
			{
				Instantiate(m_goCrowBar, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 6.0f))
			{
				Instantiate(m_goBoltCutter, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 21.0f))
			{
				Instantiate(m_goCash, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 36.0f))
			{
				Instantiate(m_goCashRoll, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 51.0f))
			{
				Instantiate(m_goWallet, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound = 66.0f))
			{
				Instantiate(m_goCoins, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goWood, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goLighter, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goNeedle, _spawn, Quaternion.identity);
			}
			else if(_which < (_bound += _step))
			{
				Instantiate(m_goElectronics, _spawn, Quaternion.identity);			
			}
			else if(_which <= 100.0f)
			{
				Instantiate(m_goChemicals, _spawn, Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Public and called from ImageChange for alley and city tiles; each call is a fresh 4% chance,
	/// so setting images repeatedly gives more tries.
	/// </summary>
	public void SetManhole()
	{
		float _roll = Random.Range(0, 100);
		
		// Only rolls 0 to 3 of 0 to 99 pass, so 4% per call, and only when no other manhole is near.
		if(_roll < 4.0f && CheckCloseManholes() == true)
		{
			// The manhole is placed 0.65 below the tile centre and 0.01 lower in z than the tile.
			Vector3 _spawn = new Vector3(transform.position.x, transform.position.y - 0.65f, transform.position.z - 0.01f);
			
			Instantiate(m_goManhole, _spawn, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Returns true when no object tagged "Manhole" lies strictly within 2.3 units of this tile in
	/// x. The y and z positions are ignored.
	/// </summary>
	bool CheckCloseManholes()
	{
		if(GameObject.FindGameObjectsWithTag("Manhole") != null)
		{
			// FindGameObjectsWithTag gives an empty array when nothing has the tag, so the loop is
			// skipped and the method returns true.
			foreach(GameObject _hole in GameObject.FindGameObjectsWithTag("Manhole"))
			{
				// Example: for a tile at x 10, a manhole at 12.0 falls between 7.7 and 12.3 and
				// blocks a new one. A manhole at exactly 12.3 does not, because both bounds are
				// strict.
				if(_hole.transform.position.x > transform.position.x - 2.3f)
				{
					if(_hole.transform.position.x < transform.position.x + 2.3f)
						return false;
				}
			}
				return true;
		}
		else
			return true;
	}
}
