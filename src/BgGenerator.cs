/*
 * Builds a row of background tiles for the environment named in the "Environment" PlayerPrefs key,
 * plus the two border objects at its ends. CreateLevel, scheduled from Start, or CreateStorage
 * first sets the growth direction m_fSide and places the player on that side. Generate then loads
 * the tile prefab and sets the last index, and lays tiles 0 to boxes in order, each one 1.822917
 * along x from the one before. For each index it asks GetImage for an image name, which GetImage
 * gets from a picker chosen by environment, or by the storage flag first. In Alley and CityA,
 * names on a fixed list of door, gate and junction images get a second prefab. The pickers read
 * fields that Generate sets before the loop (boxes, alleyNum, midJunc, m_fSide), and some keep
 * state between calls (m_iHotelExitDoorCheck, nextTile), so tiles must be requested once each, in
 * ascending order.
 */
using UnityEngine;

public class BgGenerator : MonoBehaviour
{
    /// <summary>
    /// Border at the left end of the row. It goes beside tile 0 when m_fSide is 1 and beside the
    /// last tile when m_fSide is -1. It is assigned in the Inspector; Generate only moves it.
    /// </summary>
    public GameObject m_goBorderLeft;
    /// <summary>
    /// Right-end counterpart of m_goBorderLeft. It goes beside tile 0 when m_fSide is -1 and beside
    /// the last tile when it is 1.
    /// </summary>
    public GameObject m_BorderRight;

    /// <summary>
    /// Tile prefab loaded from Resources by Generate for the current environment. Every tile whose
    /// name is not on a door list is made from it. In storage mode it is not reloaded, so it keeps
    /// whatever an earlier Generate loaded.
    /// </summary>
    GameObject m_goHall;
    /// <summary>
    /// Second prefab, loaded only for Alley ("AlleyDoor") and CityA ("CityADoor"). Generate
    /// instantiates it for names on those areas' door, gate and junction lists.
    /// </summary>
    GameObject m_goAlleyDoor;

    /// <summary>
    /// Direction of growth, -1 or 1. Each new tile sits 1.822917 * m_fSide along x from the
    /// previous one. It also decides which border is set first, and the CityA and Alley pickers use
    /// it to mirror left and right pieces.
    /// </summary>
    float m_fSide;
    /// <summary>
    /// Last tile index, stored as a float. The loop runs from 0 to boxes inclusive, so boxes = 15
    /// makes 16 tiles. The hotel, RtoC and CtoR pickers compare indices with boxes and boxes - 1
    /// (and boxes - 2 in RtoC and CtoR) to place their closing tiles.
    /// </summary>
    float boxes;
    /// <summary>
    /// Toggle shared by GetHotel, GetHotelB and GetHotelC. At 0, the next even index draws from the
    /// ten-way pool that holds exit and storage doors; at 1, it draws from the four-way pool. Each
    /// draw flips it, and the last hotel tile resets it to 0.
    /// </summary>
    int m_iHotelExitDoorCheck;
    /// <summary>
    /// Road type, read from the "CurrentRoad" pref only on CreateLevel's Roads/CityToRoads branch.
    /// For Roads, "Street" and "Path" select those tile sets, and any other value selects the rail
    /// set in both Generate and GetImage.
    /// </summary>
    string currentRoad = string.Empty;
    int alleyDoor;
    /// <summary>
    /// Layout selector: 0 to 3 for Alley and 0 to 7 for CityA. It is a float, but both assignments
    /// in Generate give whole numbers, so the == tests in GetCityA match exactly.
    /// </summary>
    float alleyNum;
    /// <summary>
    /// Set by CreateStorage. GetImage checks it before the environment. GetStorage clears it when
    /// it receives index 2, so the next Generate follows the environment pref again.
    /// </summary>
    bool createStorage;
    /// <summary>
    /// Index of the first junction for the road sets, drawn in Generate: 5 to 7 for Street, 4 to 6
    /// for Path, and 4 or 5 for rail.
    /// </summary>
    int midJunc;
    /// <summary>
    /// Token for a tile that must follow on the next index: "caveRight" for paths, "juncAright" or
    /// "juncBright" for streets, and "stop" or "lights" for city-to-roads. Each consumer sets it
    /// back to "none" when it places the matching piece.
    /// </summary>
    string nextTile = "none";

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("Environment") != "TheStart")
        {
            // Every environment except "TheStart" gets a row automatically after 0.3 s. Invoke
            // finds the method by its string name, so renaming CreateLevel without changing this
            // string would stop the call with no compile error.
            Invoke("CreateLevel", 0.3f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Chooses the side for the environment, moves the player to match, and builds the row. For
    /// Roads and CityToRoads it also loads the road type that Generate and GetImage read.
    /// </summary>
    public void CreateLevel()
    {
        // Int overload with an exclusive upper bound, so fRan is -1 or 0 and each side has even
        // odds. The value is used only on the middle branch.
        float fRan = Random.Range(-1, 1);


        // Roads-to-city always grows toward negative x with the player on the left. The final else
        // (Roads and CityToRoads) always grows toward positive x.
        if (PlayerPrefs.GetString("Environment") == "RoadsToCity")
        {
            m_fSide = -1;
            // The scene must hold an object named "Player" with a Player component. Otherwise this
            // lookup throws before any tile is built, and the same holds for the two lookups
            // below.
            GameObject.Find("Player").GetComponent<Player>().StartLeft();
        }
        else if (PlayerPrefs.GetString("Environment") != "Roads" && PlayerPrefs.GetString("Environment") != "CityToRoads")
        {
            // Hotels, Alley, CityA, RoofTop, Lobby and any other name land here: fRan = -1 gives
            // the left side, 0 the right.
            if (fRan < 0)
            {
                m_fSide = -1;
                GameObject.Find("Player").GetComponent<Player>().StartLeft();
            }
            else
            {
                m_fSide = 1;
                GameObject.Find("Player").GetComponent<Player>().StartRight();
            }
        }
        else
        {
            m_fSide = 1;
            GameObject.Find("Player").GetComponent<Player>().StartRight();

            // currentRoad is read only here. It matters only for "Roads", where Generate loads the
            // prefab and GetImage picks names from the same set.
            currentRoad = PlayerPrefs.GetString("CurrentRoad");
        }
        // Every branch sets m_fSide before this call. Generate needs it both for tile spacing and
        // for choosing which border to place at tile 0.
        Generate();
    }



    /// <summary>
    /// Builds a three-tile storage row. The side is random, as in CreateLevel, and the row uses the
    /// prefabs already loaded.
    /// </summary>
    public void CreateStorage()
    {
        // The flag must be set before Generate. It makes Generate skip the environment setup, and
        // it makes GetImage return storage names for all three tiles.
        createStorage = true;
        // Same -1 or 0 draw as in CreateLevel, so left and right are equally likely.
        float fRan = Random.Range(-1, 1);
        if (fRan < 0)
        {
            m_fSide = -1;
            GameObject.Find("Player").GetComponent<Player>().StartLeft();
        }
        else
        {
            m_fSide = 1;
            GameObject.Find("Player").GetComponent<Player>().StartRight();
        }
        Generate();
    }


    /// <summary>
    /// Sets boxes and the prefabs for the environment, then creates tiles 0 to boxes in ascending
    /// order. Each tile after the first is positioned from the one before it, and each name comes
    /// from a single GetImage call.
    /// </summary>
    private void Generate()
    {
        // Holds the newest tile. Branches for i > 0 read its x to place the next tile, so tile 0
        // must exist before any other.
        GameObject go = null;
        float fx = 0;

        if (createStorage)
        {
            // Storage sets only the count, giving indices 0, 1 and 2 from GetStorage. m_goHall is
            // not reloaded, so it must already hold a prefab from an earlier Generate.
            boxes = 2;
        }
        else
        {


            if (PlayerPrefs.GetString("Environment") == "Alley")
            {
                // Alley is one of the two areas with a separate prefab for doors, gates and
                // junctions. boxes = 15 gives indices 0 to 15, which covers every case in
                // GetAlley.
                m_goHall = Resources.Load<GameObject>("Alley");
                m_goAlleyDoor = Resources.Load<GameObject>("AlleyDoor");
                boxes = 15;

                // Int overload, so alleyNum is 0 to 3; GetAlley compares it with 1, 2 and 3 to
                // choose one of four layouts.
                alleyNum = Random.Range(0, 4);
            }
            else if (PlayerPrefs.GetString("Environment") == "RoofTop")
            {
                // Eleven tiles, indices 0 to 10, one for each explicit case in GetRoofTop. The
                // loop marks tile 5 with SetFirst.
                m_goHall = Resources.Load<GameObject>("RoofTop");
                boxes = 10;
            }
            else if (PlayerPrefs.GetString("Environment") == "Lobby")
            {
                // Three tiles (elevator, door, inner door), matching GetLobby. The loop marks tile
                // 1.
                m_goHall = Resources.Load<GameObject>("Lobby");
                boxes = 2;
            }
            else if (PlayerPrefs.GetString("Environment") == "CityA")
            {
                m_goHall = Resources.Load<GameObject>("CityA");
                m_goAlleyDoor = Resources.Load<GameObject>("CityADoor");
                // Twelve tiles, indices 0 to 11. GetCityA names indices 1 to 10 in each layout,
                // and index 11 falls to its open-gate default.
                boxes = 11;
                // Float overload (7 is inclusive), then rounded: 0.4 gives 0 and 6.6 gives 7. The
                // ends 0 and 7 each cover half as much of the range as 1 to 6, so they come up
                // about half as often.
                alleyNum = Mathf.Round(Random.Range(0.0f, 7.0f));
            }
            else if (PlayerPrefs.GetString("Environment") == "Roads")
            {
                if (currentRoad == "Street")
                {
                    // Street uses the RoadA prefab. Random.Range(5, 8) is the int overload, so
                    // midJunc is 5, 6 or 7, and Mathf.Round leaves the value as it is.
                    m_goHall = Resources.Load<GameObject>("RoadA");
                    midJunc = (int)Mathf.Round(Random.Range(5, 8));
                }
                else if (currentRoad == "Path")
                {
                    // Path: midJunc is 4, 5 or 6, so GetPathA's second junction at midJunc + 3
                    // lands on 7, 8 or 9, before the cave slot at 11.
                    m_goHall = Resources.Load<GameObject>("PathA");
                    midJunc = (int)Mathf.Round(Random.Range(4, 7));
                }
                else
                {
                    // Any other road value uses the rail set. Random.Range(4, 6) gives only 4 or
                    // 5, so GetRailRoad's second junction at midJunc + 5 is 9 or 10.
                    m_goHall = Resources.Load<GameObject>("RailRoadA");
                    midJunc = (int)Mathf.Round(Random.Range(4, 6));
                }

                // Sixteen tiles for all three road sets. GetPathA, GetRailRoad and GetRoadA all
                // put a junction piece at index 15.
                boxes = 15;

            }
            else if (PlayerPrefs.GetString("Environment") == "RoadsToCity" || PlayerPrefs.GetString("Environment") == "CityToRoads")
            {
                // Both transition directions share the TramsRoadA prefab. The int overload gives a
                // last index of 8 to 14, so boxes - 2 is at least 6 and GetRtoC's and GetCtoR's
                // fixed opening indices never reach the closing ones.
                m_goHall = Resources.Load<GameObject>("TramsRoadA");
                boxes = (int)Mathf.Round(Random.Range(8, 15));
            }
            else if (PlayerPrefs.GetString("Environment") == "HotelB")
            {
                m_goHall = Resources.Load<GameObject>("HallB");
                // The int overload already returns 6 to 14, so the Mathf.Round on the next line
                // changes nothing. The same holds for HotelC and the default branch.
                boxes = Random.Range(6, 15);
                boxes = Mathf.Round(boxes);
            }
            else if (PlayerPrefs.GetString("Environment") == "HotelC")
            {
                m_goHall = Resources.Load<GameObject>("HallC");
                boxes = Random.Range(6, 15);
                boxes = Mathf.Round(boxes);
            }
            else
            {
                // Any environment not named above, such as "Hotel", loads the Hall prefab with a
                // last index of 6 to 14. GetImage sends "Hotel" to GetHotel and any unlisted name
                // to the GetRoofTop fallback.
                m_goHall = Resources.Load<GameObject>("Hall");
                boxes = Random.Range(6, 15);
                boxes = Mathf.Round(boxes);
            }
        }

        // Inclusive bound, so boxes + 1 tiles. i is compared with a float, and whole-number boxes
        // values keep i == boxes exact for the closing branch.
        for (int i = 0; i <= boxes; i++)
        {
            // Tile 0 is instantiated at the prefab's own position. Every later tile's x is derived
            // from it, so moving the prefab shifts the whole row.
            if (i == 0)
            {

                if (PlayerPrefs.GetString("Environment") == "CityA")
                {
                    // GetImage is called once and its result is kept. The pickers draw random
                    // numbers and some change fields such as nextTile or the hotel toggle, so a
                    // second call could return a different name or move that state on.
                    string image = GetImage(i);
                    if (image == "CityA_StoreDoorOpen" || image == "CityA_StoreDoor" || image == "CityA_HotelDoorOpen" || image == "CityA_HotelDoor" || image == "CityA_GateA_RightOpen" || image == "CityA_GateA_Right" || image == "CityA_GateB_Left" || image == "CityA_GateB_LeftOpen")
                    {
                        go = Instantiate(m_goAlleyDoor) as GameObject;
                        // Every tile prefab needs a BgImage component. Each branch calls
                        // ImageChange with the chosen name right after instantiating.
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                    else
                    {
                        go = Instantiate(m_goHall) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                }
                else
                {
                    // Outside CityA and Alley there is one prefab, so the name goes straight to
                    // ImageChange.
                    if (PlayerPrefs.GetString("Environment") != "Alley")
                    {
                        go = Instantiate(m_goHall) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(GetImage(i));
                    }
                    else
                    {
                        string image = GetImage(i);
                        // The Alley door list covers the closed or open building door, gates A and
                        // B in both states, and both junctions. Ladders, edges and walls use the
                        // Alley prefab.
                        if (image == "AlleyA_Bld_DoorClose" || image == "AlleyA_Bld_DoorOpen" || image == "AlleyA_GateAClosed" || image == "AlleyA_GateAOpen" || image == "AlleyA_GateBClosed" || image == "AlleyA_GateBOpen" || image == "AlleyA_JunctionA" || image == "AlleyA_JunctionB")
                        {
                            go = Instantiate(m_goAlleyDoor) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                        else
                        {
                            go = Instantiate(m_goHall) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                    }
                }

                // Tile 0 gets SetFirst in every mode except RoofTop, Lobby and storage. Those
                // modes mark tile 5, tile 1 and tile 1 in the middle-tile branch below.
                if (PlayerPrefs.GetString("Environment") != "RoofTop" && !createStorage && PlayerPrefs.GetString("Environment") != "Lobby")
                {
                    go.GetComponent<BgImage>().SetFirst();
                }

                // Border
                if (m_fSide == 1)
                {
                    // 0.9114585 is half the 1.822917 step, so the border sits half a tile behind
                    // tile 0 on the side away from growth. With side 1 and tile 0 at x = 0, the
                    // left border goes to x = -0.9114585.
                    float fBorSize = 0.9114585f;
                    Vector3 vecBorder = new Vector3(go.transform.position.x - fBorSize, 0.1f, 15);
                    m_goBorderLeft.transform.position = vecBorder;
                }
                else
                {
                    // Side -1 grows toward negative x, so here it is the right border that goes
                    // half a tile past tile 0, at x + 0.9114585.
                    float fBorSize = 0.9114585f;
                    Vector3 vecBorder = new Vector3(go.transform.position.x + fBorSize, 0.1f, 15);
                    m_BorderRight.transform.position = vecBorder;
                }
            }
            else if (i == boxes)
            {
                // Last tile: same step as a middle tile. Example: with side -1 and the previous
                // tile at x = -3.645834, fx = -3.645834 - 1.822917 = -5.468751.
                fx = go.transform.position.x + 1.822917f * m_fSide;
                // The last tile uses the same y and z as middle tiles. Only tile 0 takes its
                // position from the prefab.
                Vector3 vecImg = new Vector3(fx, 0.1f, 19);

                if (PlayerPrefs.GetString("Environment") == "CityA")
                {
                    string image = GetImage(i);
                    if (image == "CityA_StoreDoorOpen" || image == "CityA_StoreDoor" || image == "CityA_HotelDoorOpen" || image == "CityA_HotelDoor" || image == "CityA_GateA_RightOpen" || image == "CityA_GateA_Right" || image == "CityA_GateB_Left" || image == "CityA_GateB_LeftOpen")
                    {
                        go = Instantiate(m_goAlleyDoor, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                    else
                    {
                        go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("Environment") != "Alley")
                    {
                        go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(GetImage(i));
                    }
                    else
                    {
                        string image = GetImage(i);
                        if (image == "AlleyA_Bld_DoorClose" || image == "AlleyA_Bld_DoorOpen" || image == "AlleyA_GateAClosed" || image == "AlleyA_GateAOpen" || image == "AlleyA_GateBClosed" || image == "AlleyA_GateBOpen" || image == "AlleyA_JunctionA" || image == "AlleyA_JunctionB")
                        {
                            go = Instantiate(m_goAlleyDoor, vecImg, Quaternion.identity) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                        else
                        {
                            go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                    }
                }

                // Closes the far end with the border not set at tile 0. Side 1 puts the right
                // border at the last x + 0.9114585; side -1 puts the left border at the last x -
                // 0.9114585.
                if (m_fSide == 1)
                {
                    float fBorSize = 0.9114585f;
                    Vector3 vecBorder = new Vector3(go.transform.position.x + fBorSize, 0.1f, 15);
                    m_BorderRight.transform.position = vecBorder;
                }
                else
                {
                    float fBorSize = 0.9114585f;
                    Vector3 vecBorder = new Vector3(go.transform.position.x - fBorSize, 0.1f, 15);
                    m_goBorderLeft.transform.position = vecBorder;
                }
            }
            else
            {
                // Middle tiles step one tile width along m_fSide. With side 1 and tile 0 at x = 0,
                // tile 1 sits at 1.822917 and tile 2 at 3.645834.
                fx = go.transform.position.x + 1.822917f * m_fSide;

                Vector3 vecImg = new Vector3(fx, 0.1f, 19);

                if (PlayerPrefs.GetString("Environment") == "CityA")
                {
                    string image = GetImage(i);
                    if (image == "CityA_StoreDoorOpen" || image == "CityA_StoreDoor" || image == "CityA_HotelDoorOpen" || image == "CityA_HotelDoor" || image == "CityA_GateA_RightOpen" || image == "CityA_GateA_Right" || image == "CityA_GateB_Left" || image == "CityA_GateB_LeftOpen")
                    {
                        go = Instantiate(m_goAlleyDoor, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                    else
                    {
                        go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(image);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("Environment") != "Alley")
                    {

                        go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                        go.GetComponent<BgImage>().ImageChange(GetImage(i));
                    }
                    else
                    {
                        string image = GetImage(i);
                        if (image == "AlleyA_Bld_DoorClose" || image == "AlleyA_Bld_DoorOpen" || image == "AlleyA_GateAClosed" || image == "AlleyA_GateAOpen" || image == "AlleyA_GateBClosed" || image == "AlleyA_GateBOpen" || image == "AlleyA_JunctionA" || image == "AlleyA_JunctionB")
                        {
                            go = Instantiate(m_goAlleyDoor, vecImg, Quaternion.identity) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                        else
                        {
                            go = Instantiate(m_goHall, vecImg, Quaternion.identity) as GameObject;
                            go.GetComponent<BgImage>().ImageChange(image);
                        }
                    }

                }

                // These checks run only for 0 < i < boxes. RoofTop marks tile 5, where GetRoofTop
                // always returns the open door. Storage and Lobby mark tile 1, the exit door from
                // GetStorage and the door from GetLobby.
                if (i == 5 && PlayerPrefs.GetString("Environment") == "RoofTop")
                {
                    go.GetComponent<BgImage>().SetFirst();
                }
                else if (createStorage && i == 1)
                {
                    // createStorage is still true at i = 1, because GetStorage clears it only at
                    // index 2, on the last tile.
                    go.GetComponent<BgImage>().SetFirst();
                }
                else if (i == 1 && PlayerPrefs.GetString("Environment") == "Lobby")
                {
                    go.GetComponent<BgImage>().SetFirst();
                }
            }
        }
    }


    /// <summary>
    /// Returns the image name for one index. The storage flag is tested first, so CreateStorage
    /// overrides any environment.
    /// </summary>
    private string GetImage(int num)
    {
        // Roads splits on currentRoad with the same three-way test Generate uses to load the
        // prefab, so the names always belong to the loaded set.
        string environment = PlayerPrefs.GetString("Environment");

        if (createStorage)
        {
            return GetStorage(num);
        }
        else if (environment == "Hotel")
        {
            return GetHotel(num);
        }
        else if (environment == "HotelB")
        {
            return GetHotelB(num);
        }
        else if (environment == "HotelC")
        {
            return GetHotelC(num);
        }
        else if (environment == "RoofTop")
        {
            return GetRoofTop(num);
        }
        else if (environment == "Alley")
        {
            return GetAlley(num);
        }
        else if (environment == "Lobby")
        {
            return GetLobby(num);
        }
        else if (environment == "CityA")
        {
            return GetCityA(num);
        }
        else if (environment == "Roads")
        {
            if (currentRoad == "Street")
            {
                return GetRoadA(num);
            }
            else if (currentRoad == "Path")
            {
                return GetPathA(num);
            }
            else
            {
                return GetRailRoad(num);
            }
        }
        else if (environment == "RoadsToCity")
        {
            return GetRtoC(num);
        }
        else if (environment == "CityToRoads")
        {
            return GetCtoR(num);
        }

        // Fallback for any environment not matched above. For such names Generate's default branch
        // loads the Hall prefab, while this returns roof images.
        return GetRoofTop(num);
    }



    /// <summary>
    /// Hotel corridor picker. Index 0 follows "LastDoor", the last index is a junction, and the
    /// index before it is decor. Other odd indices are decor; other even indices draw door-type
    /// tiles from two pools in turn, controlled by m_iHotelExitDoorCheck.
    /// </summary>
    private string GetHotel(int num)
    {
        string hallDoorboardsA = "Hall_doorboardsA";
        string hallDoor = "Hall_door";
        string hallDoorExit = "Hall_doorExit";
        string hallExit = "Hall_exit";
        string hallVent = "Hall_vent";
        string hallTable = "Hall_table";
        string hallLight = "Hall_light";
        string hallHallJunctionA = "Hall_HallJunctionA";
        string hallHallJunctionB = "Hall_HallJunctionB";
        string hallDoorStorage = "Hall_doorStorage";

        if (num == 0)
        {
            // LastDoor 1 starts on a junction, 2 on the open exit door, and any other value on the
            // plain exit. Random.Range(0, 100) returns 0 to 99, so < 50 splits evenly.
            if (PlayerPrefs.GetInt("LastDoor") == 1)
            {
                if (Random.Range(0, 100) < 50)
                {
                    return hallHallJunctionA;
                }
                else
                {
                    return hallHallJunctionB;
                }
            }
            else if (PlayerPrefs.GetInt("LastDoor") == 2)
            {
                return "Hall_doorExitOpen";
            }
            else
            {
                return hallExit;
            }
        }
        else if (num == boxes)
        {
            // Resetting the toggle here means the next row from any of the three hotel pickers
            // starts its even indices with the ten-way pool.
            m_iHotelExitDoorCheck = 0;

            // Int overload: 0 or 1, an even split between the two junctions.
            float fRn = Random.Range(0, 2);
            if (fRn < 1)
            {
                return hallHallJunctionA;
            }
            else
            {
                return hallHallJunctionB;
            }
        }
        else if (num == boxes - 1)
        {
            // The index before the last is always decor, even when it is even. Random.Range(0, 3)
            // gives 0, 1 or 2, so vent, table and light have one third each.
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallVent;
            }
            else if (fRn < 2)
            {
                return hallTable;
            }
            else
            {
                return hallLight;
            }
        }


        // Even indices alternate pools. Example with boxes = 8: index 2 uses the ten-way pool, 4
        // the four-way pool, and 6 the ten-way pool again. Index 7 is decor as boxes - 1, and 8
        // closes with a junction and resets the toggle.
        if (num % 2 == 0)
        {
            if (m_iHotelExitDoorCheck == 0)
            {
                m_iHotelExitDoorCheck = 1;

                // Draws 0 to 9: 0-2 give a door (30%), 3-4 an exit door (20%), 5 junction A, 6
                // junction B and 7 a storage door (10% each), and 8-9 a boarded door (20%).
                float fRan = Random.Range(0, 10);

                if (fRan < 3)
                {
                    return hallDoor;
                }
                else if (fRan < 5)
                {
                    return hallDoorExit;
                }
                else if (fRan < 6)
                {
                    return hallHallJunctionA;
                }
                else if (fRan < 7)
                {
                    return hallHallJunctionB;
                }
                else if (fRan < 8)
                {
                    return hallDoorStorage;
                }
                else
                {
                    return hallDoorboardsA;
                }
            }
            else
            {
                m_iHotelExitDoorCheck = 0;

                // Draws 0 to 3: boarded door, door, junction A or junction B, one quarter each.
                // This pool has no exit or storage door.
                float fRnd = Random.Range(0, 4);
                if (fRnd < 1)
                {
                    return hallDoorboardsA;
                }
                else if (fRnd < 2)
                {
                    return hallDoor;
                }
                else if (fRnd < 3)
                {
                    return hallHallJunctionA;
                }
                else
                {
                    return hallHallJunctionB;
                }
            }
        }
        else
        {
            // Odd indices hold only decor: vent, table or light, one third each.
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallVent;
            }
            else if (fRn < 2)
            {
                return hallTable;
            }
            else
            {
                return hallLight;
            }
        }
    }


    /// <summary>
    /// Same indices, odds and "LastDoor" handling as GetHotel, with the HallB image names.
    /// </summary>
    private string GetHotelB(int num)
    {
        string hallBDoorboardsA = "HallB_doorboardsA";
        string hallBDoor = "HallB_door";
        string hallBDoorExit = "HallB_doorExit";
        string hallBExit = "HallB_exit";
        string hallBVent = "HallB_vent";
        string hallBTable = "HallB_table";
        string hallBLight = "HallB_light";
        string hallBHallJunctionA = "HallB_HallJunctionA";
        string hallBHallJunctionB = "HallB_HallJunctionB";
        string hallBDoorStorage = "HallB_doorStorage";

        if (num == 0)
        {
            if (PlayerPrefs.GetInt("LastDoor") == 1)
            {
                if (Random.Range(0, 100) < 50)
                {
                    return hallBHallJunctionA;
                }
                else
                {
                    return hallBHallJunctionB;
                }
            }
            else if (PlayerPrefs.GetInt("LastDoor") == 2)
            {
                return "HallB_doorExitOpen";
            }
            else
            {
                return hallBExit;
            }
        }
        else if (num == boxes)
        {
            // This toggle is shared with GetHotel and GetHotelC, so the reset affects the next row
            // in any hotel.
            m_iHotelExitDoorCheck = 0;

            float fRn = Random.Range(0, 2);
            if (fRn < 1)
            {
                return hallBHallJunctionA;
            }
            else
            {
                return hallBHallJunctionB;
            }
        }
        else if (num == boxes - 1)
        {
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallBVent;
            }
            else if (fRn < 2)
            {
                return hallBTable;
            }
            else
            {
                return hallBLight;
            }
        }


        // Even-index alternation works as in GetHotel: ten-way pool when the toggle is 0, four-way
        // pool when it is 1.
        if (num % 2 == 0)
        {
            if (m_iHotelExitDoorCheck == 0)
            {
                m_iHotelExitDoorCheck = 1;

                float fRan = Random.Range(0, 10);

                if (fRan < 3)
                {
                    return hallBDoor;
                }
                else if (fRan < 5)
                {
                    return hallBDoorExit;
                }
                else if (fRan < 6)
                {
                    return hallBHallJunctionA;
                }
                else if (fRan < 7)
                {
                    return hallBHallJunctionB;
                }
                else if (fRan < 8)
                {
                    return hallBDoorStorage;
                }
                else
                {
                    return hallBDoorboardsA;
                }
            }
            else
            {
                m_iHotelExitDoorCheck = 0;

                float fRnd = Random.Range(0, 4);
                if (fRnd < 1)
                {
                    return hallBDoorboardsA;
                }
                else if (fRnd < 2)
                {
                    return hallBDoor;
                }
                else if (fRnd < 3)
                {
                    return hallBHallJunctionA;
                }
                else
                {
                    return hallBHallJunctionB;
                }
            }
        }
        else
        {
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallBVent;
            }
            else if (fRn < 2)
            {
                return hallBTable;
            }
            else
            {
                return hallBLight;
            }
        }



    }

    /// <summary>
    /// Same rules as GetHotel with the HallC image names. It shares m_iHotelExitDoorCheck with the
    /// other two hotel pickers.
    /// </summary>
    private string GetHotelC(int num)
    {
        string hallCDoorboardsA = "HallC_doorboardsA";
        string hallCDoor = "HallC_door";
        string hallCDoorExit = "HallC_doorExit";
        string hallCExit = "HallC_exit";
        string hallCVent = "HallC_vent";
        string hallCTable = "HallC_table";
        string hallCLight = "HallC_light";
        string hallCHallJunctionA = "HallC_HallJunctionA";
        string hallCHallJunctionB = "HallC_HallJunctionB";
        string hallCDoorStorage = "HallC_doorStorage";

        if (num == 0)
        {
            if (PlayerPrefs.GetInt("LastDoor") == 1)
            {
                if (Random.Range(0, 100) < 50)
                {
                    return hallCHallJunctionA;
                }
                else
                {
                    return hallCHallJunctionB;
                }
            }
            else if (PlayerPrefs.GetInt("LastDoor") == 2)
            {
                return "HallC_doorExitOpen";
            }
            else
            {
                return hallCExit;
            }
        }
        else if (num == boxes)
        {
            m_iHotelExitDoorCheck = 0;

            float fRn = Random.Range(0, 2);
            if (fRn < 1)
            {
                return hallCHallJunctionA;
            }
            else
            {
                return hallCHallJunctionB;
            }
        }
        else if (num == boxes - 1)
        {
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallCVent;
            }
            else if (fRn < 2)
            {
                return hallCTable;
            }
            else
            {
                return hallCLight;
            }
        }


        // Even indices alternate pools through the shared toggle, with the same 30/20/10/10/10/20
        // and quarter-each splits as GetHotel.
        if (num % 2 == 0)
        {
            if (m_iHotelExitDoorCheck == 0)
            {
                m_iHotelExitDoorCheck = 1;

                float fRan = Random.Range(0, 10);

                if (fRan < 3)
                {
                    return hallCDoor;
                }
                else if (fRan < 5)
                {
                    return hallCDoorExit;
                }
                else if (fRan < 6)
                {
                    return hallCHallJunctionA;
                }
                else if (fRan < 7)
                {
                    return hallCHallJunctionB;
                }
                else if (fRan < 8)
                {
                    return hallCDoorStorage;
                }
                else
                {
                    return hallCDoorboardsA;
                }
            }
            else
            {
                m_iHotelExitDoorCheck = 0;

                float fRnd = Random.Range(0, 4);
                if (fRnd < 1)
                {
                    return hallCDoorboardsA;
                }
                else if (fRnd < 2)
                {
                    return hallCDoor;
                }
                else if (fRnd < 3)
                {
                    return hallCHallJunctionA;
                }
                else
                {
                    return hallCHallJunctionB;
                }
            }
        }
        else
        {
            float fRn = Random.Range(0, 3);
            if (fRn < 1)
            {
                return hallCVent;
            }
            else if (fRn < 2)
            {
                return hallCTable;
            }
            else
            {
                return hallCLight;
            }
        }
    }

    /// <summary>
    /// Fixed sequence with no randomness: exit wall at 0, drain and pipe walls alternating, the
    /// open door at 5, and the exit wall again at 10 and any higher index. It is also GetImage's
    /// fallback, so it returns a name for every index.
    /// </summary>
    private string GetRoofTop(int num)
    {
        string roofADoorOpen = "RoofA_DoorOpen";
        string roofAWallDrain = "RoofA_WallDrain";
        string roofAWallExit = "RoofA_WallExit";
        string roofAWallPipes = "RoofA_WallPipes";


        if (num == 0)
        {
            return roofAWallExit;
        }
        else if (num == 1)
        {
            return roofAWallDrain;
        }
        else if (num == 2)
        {
            return roofAWallPipes;
        }
        else if (num == 3)
        {
            return roofAWallDrain;
        }
        else if (num == 4)
        {
            return roofAWallPipes;
        }
        else if (num == 5)
        {
            // Index 5 is the tile Generate marks with SetFirst for RoofTop. Moving the door means
            // changing that check in Generate as well.
            return roofADoorOpen;
        }
        else if (num == 6)
        {
            return roofAWallDrain;
        }
        else if (num == 7)
        {
            return roofAWallPipes;
        }
        else if (num == 8)
        {
            return roofAWallDrain;
        }
        else if (num == 9)
        {
            return roofAWallPipes;
        }
        else
        {
            // Index 10 is RoofTop's last tile. Any larger index, possible only through the
            // fallback with a longer row, also gets the exit wall.
            return roofAWallExit;
        }
    }

    /// <summary>
    /// Three fixed names for Generate's three Lobby tiles. Index 1 is the door that gets SetFirst,
    /// and every index from 2 up is the inner door.
    /// </summary>
    private string GetLobby(int num)
    {
        string lobbyAElevator = "LobbyA_Elevator";
        string lobbyADoorOpen = "LobbyA_DoorOpen";
        string lobbyAInnerDoorOpen = "LobbyA_InnerDoorOpen";

        if (num == 0)
        {
            return lobbyAElevator;
        }
        else if (num == 1)
        {
            return lobbyADoorOpen;
        }
        else
        {
            return lobbyAInnerDoorOpen;
        }
        
    }

    /// <summary>
    /// City street picker for twelve tiles. alleyNum (0 to 7) chooses one of eight fixed layouts
    /// for indices 1 to 10, and m_fSide mirrors gates and building edges. Some slots draw a shop
    /// front or a hotel/store door at random. Index 0 and every index a layout does not name, such
    /// as the last index 11, return an open gate.
    /// </summary>
    private string GetCityA(int num)
    {
        string cityABuildingLeft = "CityA_BuildingLeft";
        string cityABuildingRight = "CityA_BuildingRight";
        string cityACafe = "CityA_Cafe";
        string cityACleaners = "CityA_Cleaners";
        string cityADoubleDoors = "CityA_DoubleDoors";
        string cityAGateACenter = "CityA_GateA_Center";
        string cityAGateALeft = "CityA_GateA_Left";
        string cityAGateARight = "CityA_GateA_Right";
        string cityAGateARightOpen = "CityA_GateA_RightOpen";
        string cityAGateBCenter = "CityA_GateB_Center";
        string cityAGateBRight = "CityA_GateB_Right";
        string cityAGateBLeft = "CityA_GateB_Left";
        string cityAGateBLeftOpen = "CityA_GateB_LeftOpen";
        string cityAHotelDoor = "CityA_HotelDoor";
        string cityAMarket = "CityA_Market";
        string cityAStoreDoor = "CityA_StoreDoor";
        string cityATeaCoffee = "CityA_TeaCoffee";


        // The entrance gate depends on layout and side. For alleyNum 1, 4, 5 or 6, side 1 gives
        // GateA_RightOpen and side -1 gives GateB_LeftOpen; the other layouts swap the pair. Both
        // names are on Generate's door list, so the entrance always uses the CityADoor prefab.
        if (num == 0)
        {
            if (alleyNum == 1 || alleyNum == 4 || alleyNum == 5 || alleyNum == 6)
            {
                if (m_fSide == 1)
                {
                    return cityAGateARightOpen;
                }
                else
                {
                    return cityAGateBLeftOpen;
                }
            }
            else
            {
                if (m_fSide == -1)
                {
                    return cityAGateARightOpen;
                }
                else
                {
                    return cityAGateBLeftOpen;
                }
            }
        }
        else
        {
            // Layout 0, side 1: 0 GateB_LeftOpen, 1 shop, 2 BuildingRight, 3 BuildingLeft, 4 shop,
            // 5 hotel/store, 6 shop, 7 hotel/store, 8 shop, 9 GateB_Right, 10 GateB_Center, 11
            // GateB_LeftOpen.
            if (alleyNum == 0)
            {
                if (num == 1 || num == 4 || num == 6 || num == 8)
                {
                    // Int draw 0 to 4: cafe, cleaners, double doors, market or tea/coffee, one
                    // fifth each. The same five-way shop pick recurs in every layout.
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 2)
                {
                    // On side 1 the pair is BuildingRight then BuildingLeft, and side -1 reverses
                    // it. The pair always spans two adjacent indices.
                    if (m_fSide == 1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 3)
                {
                    if (m_fSide == -1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 5 || num == 7)
                {
                    // Random.Range(0, 2) is the int overload (0 or 1), so ri < 0.2 holds only for
                    // 0. Hotel door and store door therefore have even odds here and in every
                    // hotel/store slot below.
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else if (num == 9)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 10)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else
                {
                    // Index 11 for layout 0 repeats the entrance gate for the same side. In
                    // layouts 2 to 7 the closing gate is instead the other gate of the pair.
                    if (m_fSide == -1)
                    {
                        return cityAGateARightOpen;
                    }
                    else
                    {
                        return cityAGateBLeftOpen;
                    }
                }
            }
            else if (alleyNum == 1)
            {
                // Layout 1, side 1: 1 GateA_Center, 2 GateA_Left, 3 and 4 shops, 5 hotel/store, 6
                // shop, 7 BuildingRight, 8 BuildingLeft, 9 hotel/store, 10 shop. Index 11 is
                // GateA_RightOpen, the same as its entrance.
                if (num == 1)
                {
                    if (m_fSide == 1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 2)
                {
                    if (m_fSide == 1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 3 || num == 4 || num == 6 || num == 10)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 5 || num == 9)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else if (num == 7)
                {
                    if (m_fSide == 1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 8)
                {
                    if (m_fSide == -1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else
                {
                    // Layout 1 closes with the gate its entrance used: side 1 gives
                    // GateA_RightOpen at both 0 and 11.
                    if (m_fSide == 1)
                    {
                        return cityAGateARightOpen;
                    }
                    else
                    {
                        return cityAGateBLeftOpen;
                    }
                }
            }
            else if (alleyNum == 2)
            {
                // Layout 2, side -1: 0 GateA_RightOpen, 1 shop, 2 BuildingLeft, 3 BuildingRight, 4
                // hotel/store, 5 shop, 6 GateA_Left, 7 GateA_Center, 8 GateA_Right, 9 hotel/store,
                // 10 shop, 11 GateB_LeftOpen.
                if (num == 2)
                {
                    if (m_fSide == 1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 3)
                {
                    if (m_fSide == -1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 4 || num == 9)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else if (num == 1 || num == 5 || num == 10)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 6)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 7)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 8)
                {
                    // GateA_Right and GateB_Left are on Generate's door list, so this slot uses
                    // the CityADoor prefab, while the left and centre gate pieces at 6 and 7 use
                    // the CityA prefab.
                    if (m_fSide == -1)
                    {
                        return cityAGateARight;
                    }
                    else
                    {
                        return cityAGateBLeft;
                    }
                }
                else
                {
                    // Side 1 closes with GateA_RightOpen after entering through GateB_LeftOpen, so
                    // layout 2 ends with the opposite gate.
                    if (m_fSide == 1)
                    {
                        return cityAGateARightOpen;
                    }
                    else
                    {
                        return cityAGateBLeftOpen;
                    }
                }
            }
            else if (alleyNum == 3)
            {
                // Layout 3 has two building pairs (2-3 and 5-6), shops at 1, 4, 7, 9 and 10, one
                // hotel/store door at 8, and no gate pieces between the ends.
                if (num == 2 || num == 5)
                {
                    if (m_fSide == 1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 3 || num == 6)
                {
                    if (m_fSide == -1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 4 || num == 1 || num == 7 || num == 9 || num == 10)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 8)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else
                {
                    // Index 11 closes with GateA_RightOpen on side 1 and GateB_LeftOpen on side
                    // -1, the opposite of layout 3's entrance.
                    if (m_fSide == 1)
                    {
                        return cityAGateARightOpen;
                    }
                    else
                    {
                        return cityAGateBLeftOpen;
                    }
                }
            }
            else if (alleyNum == 4)
            {
                // Layout 4 has no buildings and no hotel/store door. It has shops at 3, 4, 8 and
                // 9, and gate pieces at 1, 2, 5, 6, 7 and 10; side 1 gives GateB_Center at 1 and 6
                // and GateA_Left at 2 and 7.
                if (num == 4 || num == 9 || num == 3 || num == 8)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 7 || num == 2)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateBRight;
                    }
                    else
                    {
                        return cityAGateALeft;
                    }
                }
                else if (num == 10)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 6 || num == 1)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 5)
                {
                    // GateB_Left (side -1) or GateA_Right (side 1): both are on the door list, so
                    // index 5 uses the CityADoor prefab.
                    if (m_fSide == -1)
                    {
                        return cityAGateBLeft;
                    }
                    else
                    {
                        return cityAGateARight;
                    }
                }
                else
                {
                    // Layouts 4 to 6 close with the opposite gate: side 1 enters through
                    // GateA_RightOpen and leaves through GateB_LeftOpen.
                    if (m_fSide == 1)
                    {
                        return cityAGateBLeftOpen;
                    }
                    else
                    {
                        return cityAGateARightOpen;
                    }
                }
            }
            else if (alleyNum == 5)
            {
                // Layout 5 has shops only at 8 and 9 and its single hotel/store door at 3. Centre
                // pieces sit at 1, 5 and 6, side pieces at 2, 7 and 10, and the door-list piece at
                // 4.
                if (num == 9 || num == 8)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 7)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateBRight;
                    }
                    else
                    {
                        return cityAGateALeft;
                    }
                }
                else if (num == 6 || num == 1 || num == 5)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 4)
                {
                    // Side -1 gives GateB_Left and side 1 GateA_Right. Either way the CityADoor
                    // prefab is used.
                    if (m_fSide == -1)
                    {
                        return cityAGateBLeft;
                    }
                    else
                    {
                        return cityAGateARight;
                    }
                }
                else if (num == 10)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 2)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateBRight;
                    }
                    else
                    {
                        return cityAGateALeft;
                    }
                }
                else if (num == 3)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else
                {
                    if (m_fSide == 1)
                    {
                        return cityAGateBLeftOpen;
                    }
                    else
                    {
                        return cityAGateARightOpen;
                    }
                }
            }
            else if (alleyNum == 6)
            {
                // Layout 6 has shops at 4 and 8, a hotel/store door at 7, side gate pieces at 3,
                // 5, 6 and 9, and centre pieces at 1, 2 and 10.
                if (num == 8 || num == 4)
                {
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 3 || num == 6)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateBRight;
                    }
                    else
                    {
                        return cityAGateALeft;
                    }
                }
                else if (num == 5 || num == 9)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 1 || num == 2 || num == 10)
                {
                    // Unlike every other centre-gate slot, this one ignores m_fSide. The int draw
                    // (0 or 1) picks GateA_Center or GateB_Center with even odds.
                    float ri = Random.Range(0, 2);
                    if (ri < 1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 7)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else
                {
                    if (m_fSide == 1)
                    {
                        return cityAGateBLeftOpen;
                    }
                    else
                    {
                        return cityAGateARightOpen;
                    }
                }
            }
            else
            {
                // Reached only for alleyNum 7, which has no separate case.
                if (num == 1 || num == 6 || num == 10)
                {
                    // Layout 7 has shops at 1, 6 and 10, gate pieces at 2 to 4, hotel/store doors
                    // at 5 and 9, and buildings at 7-8, the same building and door slots as layout
                    // 1.
                    float ri = Random.Range(0, 5);
                    if (ri < 1)
                    {
                        return cityACafe;
                    }
                    else if (ri < 2)
                    {
                        return cityACleaners;
                    }
                    else if (ri < 3)
                    {
                        return cityADoubleDoors;
                    }
                    else if (ri < 4)
                    {
                        return cityAMarket;
                    }
                    else
                    {
                        return cityATeaCoffee;
                    }
                }
                else if (num == 2)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateALeft;
                    }
                    else
                    {
                        return cityAGateBRight;
                    }
                }
                else if (num == 3)
                {
                    if (m_fSide == -1)
                    {
                        return cityAGateACenter;
                    }
                    else
                    {
                        return cityAGateBCenter;
                    }
                }
                else if (num == 4)
                {
                    // GateA_Right (side -1) or GateB_Left (side 1), both on the door list, so
                    // index 4 uses the CityADoor prefab.
                    if (m_fSide == -1)
                    {
                        return cityAGateARight;
                    }
                    else
                    {
                        return cityAGateBLeft;
                    }
                }
                else if (num == 5 || num == 9)
                {
                    float ri = Random.Range(0, 2);
                    if (ri < 0.2)
                    {
                        return cityAHotelDoor;
                    }
                    else
                    {
                        return cityAStoreDoor;
                    }
                }
                else if (num == 7)
                {
                    if (m_fSide == 1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else if (num == 8)
                {
                    if (m_fSide == -1)
                    {
                        return cityABuildingRight;
                    }
                    else
                    {
                        return cityABuildingLeft;
                    }
                }
                else
                {
                    // Side 1 closes with GateA_RightOpen after entering through GateB_LeftOpen.
                    if (m_fSide == 1)
                    {
                        return cityAGateARightOpen;
                    }
                    else
                    {
                        return cityAGateBLeftOpen;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Alley picker for sixteen tiles, indices 0 to 15. Index 0 follows "LastDoor", index 1 is a
    /// building edge, index 14 is a door-type tile, and index 15 or above is a junction. Indices 2
    /// to 13 follow one of four layouts chosen by alleyNum, and m_fSide swaps EdgeL and EdgeR
    /// throughout.
    /// </summary>
    private string GetAlley(int num)
    {
        string alleyABldLadder = "AlleyA_Bld_Ladder";
        string alleyABldEdgeL = "AlleyA_Bld_EdgeL";
        string alleyABldEdgeR = "AlleyA_Bld_EdgeR";
        string alleyABldDoorClose = "AlleyA_Bld_DoorClose";
        string alleyAWallChipped = "AlleyA_WallChipped";
        string alleyAWallClean = "AlleyA_WallClean";
        string alleyAWallCracked = "AlleyA_WallCracked";
        string alleyAWallDoorBoards = "AlleyA_WallDoorBoards";
        string alleyAWallDumpster = "AlleyA_WallDumpster";
        string alleyAGateAClosed = "AlleyA_GateAClosed";
        string alleyAGateAOpen = "AlleyA_GateAOpen";
        string alleyAGateBClosed = "AlleyA_GateBClosed";
        string alleyAGateBOpen = "AlleyA_GateBOpen";
        string alleyAJunctionA = "AlleyA_JunctionA";
        string alleyAJunctionB = "AlleyA_JunctionB";


        if (num == 0)
        {
            // LastDoor 5 starts at a ladder, 2 at open gate B, 1 at a random junction, and any
            // other value at open gate A. Every choice except the ladder is on Generate's door
            // list, so it uses the AlleyDoor prefab.
            if (PlayerPrefs.GetInt("LastDoor") == 5)
            {
                return alleyABldLadder;
            }
            else if (PlayerPrefs.GetInt("LastDoor") == 2)
            {
                return alleyAGateBOpen;
            }
            else if (PlayerPrefs.GetInt("LastDoor") == 1)
            {
                float fRan = Random.Range(0, 2);
                if (fRan < 1)
                {
                    return alleyAJunctionA;
                }
                else
                {
                    return alleyAJunctionB;
                }
            }
            else
            {
                return alleyAGateAOpen;
            }
        }
        else if (num == 1)
        {
            // Side 1 opens with EdgeR and side -1 with EdgeL. Edges below are described as the
            // same as, or opposite to, this one.
            if (m_fSide == 1)
            {
                return alleyABldEdgeR;
            }
            else
            {
                return alleyABldEdgeL;
            }
        }
        else if (num == 2)
        {
            // alleyNum is 0 to 3 from Generate; the else branches build the fourth layout.
            if (alleyNum < 3)
            {
                // Int draw 0 to 3: cracked, clean, dumpster or chipped wall, one quarter each. The
                // same four-way wall pick recurs at indices 6, 7, 8, 10, 11 and 12, depending on
                // the layout.
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
            else
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
        }
        else if (num == 3)
        {
            // Layouts 0 to 2 put the edge opposite index 1 here. Layout 3 puts a closed gate here
            // instead, A or B with even odds.
            if (alleyNum < 3)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
            else
            {
                float fRan = Random.Range(0, 2);
                if (fRan < 1)
                {
                    return alleyAGateAClosed;
                }
                else
                {
                    return alleyAGateBClosed;
                }
            }
        }
        else if (num == 4)
        {
            if (alleyNum < 3)
            {
                // Int draw 0 to 4, so the 0.75 threshold matches only 0. Closed door, boarded
                // door, closed gate A, closed gate B and ladder each get one fifth.
                float fRan = Random.Range(0, 5);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else if (fRan < 3)
                {
                    return alleyAGateAClosed;
                }
                else if (fRan < 4)
                {
                    return alleyAGateBClosed;
                }
                else
                {
                    return alleyABldLadder;
                }

            }
            else
            {
                // Layout 3 uses the same edge as index 1 here, after its opposite edge at 2 and
                // its gate at 3.
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
        }
        else if (num == 5)
        {
            // Layouts 0 and 1 get a door-type tile here, layout 2 the same edge as index 1, and
            // layout 3 the opposite edge.
            if (alleyNum < 2)
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else if (fRan < 2.5)
                {
                    return alleyAJunctionB;
                }
                else if (fRan < 3)
                {
                    return alleyAJunctionA;
                }
                else
                {
                    return alleyABldLadder;
                }
            }
            else if (alleyNum < 3)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
            else
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
        }
        else if (num == 6)
        {
            // Layouts 0 and 1 place the same edge as index 1, layout 2 a wall, and layout 3 a
            // three-way door-type pick.
            if (alleyNum < 2)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
            else if (alleyNum < 3)
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
            else
            {
                // Int draw 0 to 2: closed door for 0, boarded door for 1 and ladder for 2, one
                // third each.
                float fRan = Random.Range(0, 3);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else
                {
                    return alleyABldLadder;
                }
            }
        }
        else if (num == 7)
        {
            // Walls for layouts 0 to 2. Layout 3 gets its second closed gate here (A or B), after
            // the one at index 3.
            if (alleyNum < 3)
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
            else
            {
                float fRan = Random.Range(0, 2);
                if (fRan < 1)
                {
                    return alleyAGateAClosed;
                }
                else
                {
                    return alleyAGateBClosed;
                }
            }
        }
        else if (num == 8)
        {
            // Walls for layouts 0 to 2, and the three-way closed door, boarded door or ladder pick
            // for layout 3.
            if (alleyNum < 3)
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
            else
            {
                float fRan = Random.Range(0, 3);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else 
                {
                    return alleyABldLadder;
                }
            }
        }
        else if (num == 9)
        {
            // Every layout puts an edge here: layouts 0 to 2 the edge opposite index 1, layout 3
            // the same edge as index 1.
            if (alleyNum < 3)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
            else
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
        }
        else if (num == 10)
        {
            // Layouts 0 to 2 use the five-way door, gate or ladder pick, with the same one-fifth
            // split as at index 4. Layout 3 uses a wall.
            if (alleyNum < 3)
            {
                float fRan = Random.Range(0, 5);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else if (fRan < 3)
                {
                    return alleyAGateAClosed;
                }
                else if (fRan < 4)
                {
                    return alleyAGateBClosed;
                }
                else
                {
                    return alleyABldLadder;
                }
            }
            else
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
        }
        else if (num == 11)
        {
            // From here the layouts split three ways: alleyNum 0, alleyNum 1 or 2, and alleyNum 3.
            // Layout 0 places the same edge as index 1 at 11.
            if (alleyNum < 1)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
            else if (alleyNum < 3)
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else if (fRan < 2.5)
                {
                    return alleyAJunctionA;
                }
                else if (fRan < 3)
                {
                    return alleyAJunctionB;
                }
                else
                {
                    return alleyABldLadder;
                }
            }
            else
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
        }
        else if (num == 12)
        {
            // Layout 0 puts the edge opposite index 1 here, layouts 1 and 2 the same edge as index
            // 1, and layout 3 a wall.
            if (alleyNum < 1)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
            else if (alleyNum < 3)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeR;
                }
                else
                {
                    return alleyABldEdgeL;
                }
            }
            else
            {
                float fRan = Random.Range(0, 4);
                if (fRan < 1)
                {
                    return alleyAWallCracked;
                }
                else if (fRan < 2)
                {
                    return alleyAWallClean;
                }
                else if (fRan < 3)
                {
                    return alleyAWallDumpster;
                }
                else
                {
                    return alleyAWallChipped;
                }
            }
        }
        else if (num == 13)
        {
            // Layout 0 draws the five-way door, gate or ladder pick. Layouts 1 to 3 all place the
            // edge opposite index 1.
            if (alleyNum < 1)
            {
                float fRan = Random.Range(0, 5);
                if (fRan < 0.75f)
                {
                    return alleyABldDoorClose;
                }
                else if (fRan < 2)
                {
                    return alleyAWallDoorBoards;
                }
                else if (fRan < 3)
                {
                    return alleyAGateAClosed;
                }
                else if (fRan < 4)
                {
                    return alleyAGateBClosed;
                }
                else
                {
                    return alleyABldLadder;
                }
            }
            else if (alleyNum < 3)
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
            else
            {
                if (m_fSide == 1)
                {
                    return alleyABldEdgeL;
                }
                else
                {
                    return alleyABldEdgeR;
                }
            }
        }
        else if (num == 14)
        {

            // Index 14 ignores the layout and always uses the three-way pick: 0 closed door, 1
            // boarded door, 2 ladder, one third each.
            float fRan = Random.Range(0, 3);
            if (fRan < 0.75f)
            {
                return alleyABldDoorClose;
            }
            else if (fRan < 2)
            {
                return alleyAWallDoorBoards;
            }
            else
            {
                return alleyABldLadder;
            }
        }

        // Index 15, the last Alley tile, and any higher index end on junction A or B with even
        // odds. Both are on the door list.
        float fRn = Random.Range(0, 2);
        if (fRn < 1)
        {
            return alleyAJunctionA;
        }
        else
        {
            return alleyAJunctionB;
        }
    }

    /// <summary>
    /// Picks path images. Junctions go at midJunc, midJunc + 3 and index 15; the midJunc checks run
    /// before the pending cave piece so a junction is never replaced.
    /// </summary>
    private string GetPathA(int num)
    {
        string pathA01 = "PathA_01";
        string pathA02 = "PathA_02";
        string pathA03 = "PathA_03";
        string pathA04 = "PathA_04";
        string pathACaveLeft = "PathA_CaveLeft";
        string pathACaveRight = "PathA_CaveRight";
        string pathAJuncLeft = "PathA_JuncLeft";
        string pathAJuncRight = "PathA_JuncRight";
        string pathAJuncRailLeft = "PathA_JuncRailLeft";
        string pathAJuncRailRight = "PathA_JuncRailRight";
        string pathARoadJuncRight = "PathA_RoadJuncRight";

        // Tested before the pending cave piece and the per-index pairs, so a junction slot always
        // gets a junction.
        if (num == midJunc)
        {
            // Int draw 0 to 4: path junction left, path junction right, rail junction left, rail
            // junction right or road junction right, one fifth each. The same pick is used at
            // midJunc + 3 and at 15.
            float fRan = Random.Range(0, 5);


            if (fRan < 1)
            {
                return pathAJuncLeft;
            }
            else if (fRan < 2)
            {
                return pathAJuncRight;
            }
            else if (fRan < 3)
            {
                return pathAJuncRailLeft;
            }
            else if (fRan < 4)
            {
                return pathAJuncRailRight;
            }
            else
            {
                return pathARoadJuncRight;
            }
        }
        else if (num == (midJunc + 3))
        {
            float fRan = Random.Range(0, 5);


            if (fRan < 1)
            {
                return pathAJuncLeft;
            }
            else if (fRan < 2)
            {
                return pathAJuncRight;
            }
            else if (fRan < 3)
            {
                return pathAJuncRailLeft;
            }
            else if (fRan < 4)
            {
                return pathAJuncRailRight;
            }
            else
            {
                return pathARoadJuncRight;
            }
        }

        // A pending cave half replaces the per-index choice below and is cleared at once, so it
        // fills exactly the next non-junction index. Example: with midJunc 5 the junctions are 5,
        // 8 and 15, and a CaveLeft drawn at 11 makes index 12 a CaveRight.
        if (nextTile == "caveRight")
        {
            nextTile = "none";
            return pathACaveRight;
        }


        // Indices 0 to 14 each pair two of the four plain pieces and choose between them with a
        // 0-or-1 draw, so neighbouring indices favour different pieces.
        if (num == 0)
        {
            float fRan = Random.Range(0, 2);
            if (fRan < 1)
            {
                return pathA01;
            }
            else
            {
                return pathA02;
            }
        }
        else if (num == 1)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA03;
            }
            else if (fRan < 2)
            {
                return pathA04;
            }
            else
            {
                nextTile = "caveRight";
                return pathACaveLeft;
            }
        }
        else if (num == 2)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA02;
            }
            else if (fRan < 2)
            {
                return pathA01;
            }
            else
            {
                nextTile = "caveRight";
                return pathACaveLeft;
            }
        }
        else if (num == 3)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA02;
            }
            else
            {
                return pathA03;
            }
        }
        else if (num == 4)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA04;
            }
            else
            {
                return pathA03;
            }
        }
        else if (num == 5)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA01;
            }
            else
            {
                return pathA02;
            }
        }
        else if (num == 6)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA03;
            }
            else
            {
                return pathA04;
            }
        }
        else if (num == 7)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA04;
            }
            else
            {
                return pathA01;
            }
        }
        else if (num == 8)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA02;
            }
            else
            {
                return pathA03;
            }
        }
        else if (num == 9)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA04;
            }
            else
            {
                return pathA01;
            }
        }
        else if (num == 10)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA01;
            }
            else
            {
                return pathA02;
            }
        }
        else if (num == 11)
        {
            // Index 11 draws 0 to 2, so a value of 2 (one third) gives CaveLeft and queues
            // CaveRight for index 12. midJunc + 3 is at most 9, so index 12 is never a junction
            // slot.
            float fRan = Random.Range(0, 3);


            if (fRan < 1)
            {
                return pathA03;
            }
            else if (fRan < 2)
            {
                return pathA04;
            }
            else
            {
                nextTile = "caveRight";
                return pathACaveLeft;
            }
        }
        else if (num == 12)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA02;
            }
            else if (fRan < 2)
            {
                return pathA01;
            }
            else
            {
                nextTile = "caveRight";
                return pathACaveLeft;
            }
        }
        else if (num == 13)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA02;
            }
            else
            {
                return pathA03;
            }
        }
        else if (num == 14)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return pathA04;
            }
            else
            {
                return pathA03;
            }
        }
        else if (num == 15)
        {
            // Final junction at index 15, using the same five-way pick as the midJunc slots.
            float fRan = Random.Range(0, 5);


            if (fRan < 1)
            {
                return pathAJuncLeft;
            }
            else if (fRan < 2)
            {
                return pathAJuncRight;
            }
            else if (fRan < 3)
            {
                return pathAJuncRailLeft;
            }
            else if (fRan < 4)
            {
                return pathAJuncRailRight;
            }
            else
            {
                return pathARoadJuncRight;
            }
        }
        else
        {
            // Beyond index 15, which a Roads row with boxes = 15 never reaches: any of the four
            // plain pieces.
            float fRan = Random.Range(0, 4);


            if (fRan < 1)
            {
                return pathA01;
            }
            else if (fRan < 2)
            {
                return pathA02;
            }
            else if (fRan < 3)
            {
                return pathA03;
            }
            else
            {
                return pathA04;
            }
        }

    }

    /// <summary>
    /// Rail picker. Junctions fall at midJunc, midJunc + 5 and 15, with plain pieces from fixed
    /// per-index pairs elsewhere. With midJunc 4 the junctions are 4, 9 and 15; with midJunc 5 they
    /// are 5, 10 and 15. It reads midJunc and writes no fields.
    /// </summary>
    private string GetRailRoad(int num)
    {
        string railA01 = "RailA_01";
        string railA02 = "RailA_02";
        string railA03 = "RailA_03";
        string railA04 = "RailA_04";
        string railAJuncPathA = "RailA_JuncPathA";
        string railAJuncPathB = "RailA_JuncPathB";
        string railAJuncXLeft = "RailA_JuncXLeft";
        string railAJuncXRight = "RailA_JuncXRight";


        if (num == midJunc || num == midJunc + 5)
        {
            // Int draw 0 to 3: path junction A or B, or crossing left or right, one quarter each.
            float fRan = Random.Range(0, 4);


            if (fRan < 1)
            {
                return railAJuncPathA;
            }
            else if (fRan < 2)
            {
                return railAJuncPathB;
            }
            else if (fRan < 3)
            {
                return railAJuncXLeft;
            }
            else
            {
                return railAJuncXRight;
            }
        }


        else if (num == 0)
        {
            // The per-index pairs below apply only where the junction check above did not match.
            // Each pair is chosen with a 0-or-1 draw.
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA02;
            }
        }
        else if (num == 1)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA03;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 2)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 3)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA03;
            }
            else
            {
                return railA02;
            }
        }
        else if (num == 4)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA02;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 5)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA03;
            }
        }
        else if (num == 6)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA02;
            }
        }
        else if (num == 7)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA03;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 8)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA02;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 9)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA03;
            }
        }
        else if (num == 10)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA02;
            }
        }
        else if (num == 11)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA03;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 12)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA02;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 13)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA01;
            }
            else
            {
                return railA03;
            }
        }
        else if (num == 14)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return railA02;
            }
            else
            {
                return railA04;
            }
        }
        else if (num == 15)
        {
            // Closing junction at index 15, with the same four-way pick as the midJunc slots.
            float fRan = Random.Range(0, 4);


            if (fRan < 1)
            {
                return railAJuncPathA;
            }
            else if (fRan < 2)
            {
                return railAJuncPathB;
            }
            else if (fRan < 3)
            {
                return railAJuncXLeft;
            }
            else
            {
                return railAJuncXRight;
            }
        }
        else
        {
            float fRan = Random.Range(0, 4);


            if (fRan < 1)
            {
                return railA01;
            }
            else if (fRan < 2)
            {
                return railA02;
            }
            else if (fRan < 3)
            {
                return railA03;
            }
            else
            {
                return railA04;
            }
        }
    }

    /// <summary>
    /// Street picker. At midJunc and at 14, one third of draws start a two-tile junction: they
    /// return its left half and queue the right half in nextTile. The index after (midJunc + 1, or
    /// 15) returns that right half, or the path junction if nothing is queued.
    /// </summary>
    private string GetRoadA(int num)
    {
        string roadA01 = "RoadA_01";
        string roadA02 = "RoadA_02";
        string roadA03 = "RoadA_03";
        string roadA04 = "RoadA_04";
        string roadAJuncALeft = "RoadA_JuncALeft";
        string roadAJuncARight = "RoadA_JuncARight";
        string roadAJuncBLeft = "RoadA_JuncBLeft";
        string roadAJuncBRight = "RoadA_JuncBRight";
        string roadAJuncPathA = "RoadA_JuncPathA";


        if (num == midJunc || num == 14)
        {
            // Int draw 0 to 5: 0 to 3 give a plain piece (one sixth each), and 4 or 5 (one third)
            // give a junction, where a 0-or-1 draw then picks A or B.
            float fRan = Random.Range(0, 6);
            if (fRan < 1)
            {
                return roadA01;
            }
            else if (fRan < 2)
            {
                return roadA02;
            }
            else if (fRan < 3)
            {
                return roadA03;
            }
            else if (fRan < 4)
            {
                return roadA04;
            }
            else
            {
                float fRn = Random.Range(0, 2);

                if (fRn < 1)
                {
                    nextTile = "juncAright";
                    return roadAJuncALeft;
                }
                else
                {
                    nextTile = "juncBright";
                    return roadAJuncBLeft;
                }
            }
        }
        else if (num == (midJunc + 1) || num == 15)
        {
            // Example: midJunc 6, and index 6 draws 5 then 1, giving JuncBLeft with nextTile
            // "juncBright". Index 7 then returns JuncBRight and clears the token. Had index 6
            // drawn 2, index 7 would be JuncPathA.
            if (nextTile == "juncAright")
            {
                nextTile = "none";
                return roadAJuncARight;
            }
            else if (nextTile == "juncBright")
            {
                nextTile = "none";
                return roadAJuncBRight;
            }
            else
            {
                return roadAJuncPathA;
            }
        }


        else if (num == 0)
        {
            // midJunc and midJunc + 1 are tested first, so the fixed pairs below apply only to the
            // other indices. midJunc + 1 is at most 8, so it never collides with 14 or 15.
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 1)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA04;
            }
        }
        else if (num == 2)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA03;
            }
        }
        else if (num == 3)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA04;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 4)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 5)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA04;
            }
        }
        else if (num == 6)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 7)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA04;
            }
        }
        else if (num == 8)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 9)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA01;
            }
        }
        else if (num == 10)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA04;
            }
            else
            {
                return roadA01;
            }
        }
        else if (num == 11)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA02;
            }
        }
        else if (num == 12)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA01;
            }
            else
            {
                return roadA04;
            }
        }
        else if (num == 13)
        {
            float fRan = Random.Range(0, 2);

            if (fRan < 1)
            {
                return roadA03;
            }
            else
            {
                return roadA02;
            }
        }


        else
        {
            // Index 16 and above, unused when boxes is 15: any plain piece, one quarter each.
            float fRan = Random.Range(0, 4);


            if (fRan < 1)
            {
                return roadA01;
            }
            else if (fRan < 2)
            {
                return roadA02;
            }
            else if (fRan < 3)
            {
                return roadA03;
            }
            else
            {
                return roadA04;
            }
        }
    }

    /// <summary>
    /// Roads-to-city picker: four fixed opening pieces, then random road pieces, then three fixed
    /// building pieces at boxes - 2 to boxes. Example with boxes = 8: 0 CurbEnd, 1 03, 2 01, 3 02,
    /// 4 and 5 random, 6 BldEdge, 7 BldMid, 8 BldGateClosed.
    /// </summary>
    private string GetRtoC(int num)
    {
        string transRoadA01 = "TransRoadA_01";
        string transRoadA02 = "TransRoadA_02";
        string transRoadA03 = "TransRoadA_03";
        string transRoadABldEdge = "TransRoadA_BldEdge";
        string transRoadABldGateClosed = "TransRoadA_BldGateClosed";
        string transRoadABldMid = "TransRoadA_BldMid";
        string transRoadACurbEnd = "TransRoadA_CurbEnd";

        // Fixed indices are tested before the boxes-relative ones. boxes is at least 8, so boxes -
        // 2 is at least 6 and the two groups never overlap.
        if (num == 0)
        {
            return transRoadACurbEnd;
        }
        else if (num == 1)
        {
            return transRoadA03;
        }
        else if (num == 2)
        {
            return transRoadA01;
        }
        else if (num == 3)
        {
            return transRoadA02;
        }
        else if (num == boxes - 2)
        {
            return transRoadABldEdge;
        }
        else if (num == boxes - 1)
        {
            return transRoadABldMid;
        }
        else if (num == boxes)
        {
            return transRoadABldGateClosed;
        }
        else
        {
            // Int draw 0 to 2: one of the three plain road pieces, one third each.
            float fRan = Random.Range(0, 3);
            if (fRan < 1)
            {
                return transRoadA01;
            }
            else if (fRan < 2)
            {
                return transRoadA02;
            }
            else
            {
                return transRoadA03;
            }
        }
    }


    /// <summary>
    /// City-to-roads picker, mirroring GetRtoC: the open building gate and fixed pieces at 0 to 5,
    /// then random road, a curb end at boxes - 2, and a two-tile junction on the last two indices.
    /// With boxes = 8 there are no random tiles: 0 to 5 fixed, 6 CurbEnd, 7 and 8 the junction.
    /// </summary>
    private string GetCtoR(int num)
    {
        string transRoadA01 = "TransRoadA_01";
        string transRoadA02 = "TransRoadA_02";
        string transRoadA03 = "TransRoadA_03";
        string transRoadABldEdge = "TransRoadA_BldEdge";
        string transRoadABldGateOpen = "TransRoadA_BldGateOpen";
        string transRoadABldMid = "TransRoadA_BldMid";
        string transRoadACurbEnd = "TransRoadA_CurbEnd";
        string transRoadAJncBLeft = "TransRoadA_JncBLeft";
        string transRoadAJncBRight = "TransRoadA_JncBRight";
        string transRoadAJncALeft = "TransRoadA_JncALeft";
        string transRoadAJncARight = "TransRoadA_JncARight";

        if (num == 0)
        {
            return transRoadABldGateOpen;
        }
        else if (num == 1)
        {
            return transRoadABldMid;
        }
        else if (num == 2)
        {
            return transRoadABldEdge;
        }
        else if (num == 3)
        {
            return transRoadA02;
        }
        else if (num == 4)
        {
            return transRoadA01;
        }
        else if (num == 5)
        {
            return transRoadA03;
        }
        else if (num == boxes - 2)
        {
            // boxes is at least 8, so boxes - 2 is at least 6 and never equals one of the fixed
            // indices 0 to 5.
            return transRoadACurbEnd;
        }
        else if (num == boxes - 1)
        {
            // The 0-or-1 draw picks the junction's left half and records which right half must
            // follow: "stop" for B, "lights" for A.
            float fRan = Random.Range(0, 2);
            if (fRan < 1)
            {
                nextTile = "stop";
                return transRoadAJncBLeft;
            }
            else
            {
                nextTile = "lights";
                return transRoadAJncALeft;
            }

        }
        else if (num == boxes)
        {
            // Any token other than "stop" gives the A right half. The token is set back to "none"
            // in both cases, so the next row's nextTile checks start clear.
            if (nextTile == "stop")
            {
                nextTile = "none";
                return transRoadAJncBRight;
            }
            else
            {
                nextTile = "none";
                return transRoadAJncARight;
            }
        }
        else
        {
            // Middle indices draw 0 to 2 for one of the three plain road pieces.
            float fRan = Random.Range(0, 3);
            if (fRan < 1)
            {
                return transRoadA01;
            }
            else if (fRan < 2)
            {
                return transRoadA02;
            }
            else
            {
                return transRoadA03;
            }
        }
    }

    /// <summary>
    /// Storage picker for Generate's three storage tiles: large rack, exit door, small rack.
    /// </summary>
    private string GetStorage(int num)
    {
        string storageARackLarge = "StorageA_RackLarge";
        string storageARackSmall = "StorageA_RackSmall";
        string storageADoorExit = "StorageA_DoorExit";

        if (num == 0)
        {
            return storageARackLarge;
        }
        else if (num == 1)
        {
            return storageADoorExit;
        }
        else
        {
            // Index 2 is the last storage tile, since Generate sets boxes = 2. GetImage has
            // already routed here, so this tile still gets a storage name, and clearing the flag
            // now makes the next Generate follow the environment pref.
            createStorage = false;
            return storageARackSmall;
        }
    }

}
