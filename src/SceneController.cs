/*
 * Runs one gameplay scene: it reads saved progress from PlayerPrefs (wave, money, score, inventory
 * counts), fills the HUD, and then, depending on the saved "Environment" string, either shows the
 * intro prefabs or starts the zombie spawner, door closing and visitor roll. A coroutine that
 * restarts itself spawns zombies in waves. m_iZombiesNow goes up on each spawn and down through
 * AddScore, RePositionZombies and RemoveAllZombies, and spawning pauses while it is at 10 or more.
 * Entering and leaving the storage, market, cave, lobby, hotel room and sewer sections follow one
 * pattern: place a fader, clear tagged objects, move the player, switch the side borders,
 * instantiate or destroy the section prefab, reset the camera, fade back, and on exit restart the
 * spawner. Lives drives the health bar, the heartbeat speed and a single game over sequence. The
 * label and tray methods reread PlayerPrefs, so callers save a count first and then call the
 * matching method.
 */
using UnityEngine;
using System.Collections;

public class SceneController : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Zombie prefab cloned by ZombieCreator with no position argument, so each clone starts from
    /// the prefab's own transform.
    /// </summary>
    public GameObject m_goZombie;
    /// <summary>
    /// Fader instantiated at the start of every transition and at game over; transitions keep the
    /// clone so they can destroy it once the new section is built.
    /// </summary>
    public GameObject m_goFader;
    /// <summary>
    /// Instantiated after a transition has rebuilt the scene, just before the fader clone is
    /// destroyed.
    /// </summary>
    public GameObject m_goFadeOut;

    /// <summary>
    /// Each HUD text mesh below is changed in this class only by setting text and then calling
    /// Commit().
    /// </summary>
    public tk2dTextMesh m_tkmMoney;
    public tk2dTextMesh m_tkmKey;
    public tk2dTextMesh m_tkmLockPick;
    public tk2dTextMesh m_tkmRifleBullets;
    public tk2dTextMesh m_tkmPistolBullets;
    public tk2dTextMesh m_tkmShotgunBullets;
    public tk2dTextMesh m_tkmMediKits;

    /// <summary>
    /// Instantiated once in Start; CheckMusic finds the clone by the name "Audio_GameMusic(Clone)",
    /// so the prefab name has to match.
    /// </summary>
    public GameObject m_goAMusic;

    /// <summary>
    /// Its x scale is 0.025 per life, so 40 lives gives a full bar of 1.0 and 20 lives gives 0.5.
    /// </summary>
    public GameObject m_goHealthBar;
    public GameObject m_goEquipPanel;
    public GameObject m_goPistol;
    public GameObject m_goRifle;
    public GameObject m_goShotgun;
    /// <summary>
    /// Instantiated by Pack together with the equip panel.
    /// </summary>
    public GameObject m_goAItemPickUp;
    public GameObject m_goTent;
    public GameObject m_goRestCamp;
    public GameObject m_goADoorClosed;
    public GameObject m_goBorderL;
    public GameObject m_goBorderR;
    public GameObject m_goAGateClosed;
    /// <summary>
    /// The three weapon bars are scaled by WpnHealth and shown or hidden by TrayItems together with
    /// their weapon icons.
    /// </summary>
    public GameObject m_goPistolHealth;
    public GameObject m_goRifleHealth;
    public GameObject m_goShotgunHealth;
    public GameObject m_goBomb;
    public GameObject m_goRepair;
    /// <summary>
    /// Heartbeat animation whose frame rate Lives raises as lives fall, and which is paused at game
    /// over.
    /// </summary>
    public GameObject m_goHearthRate;
    public GameObject m_goCrowBarIcon;
    public GameObject m_goBoltCutterIcon;
    public GameObject m_goAManholeOpen;
    /// <summary>
    /// Also instantiated when a crowbar or bolt cutter label is refreshed with no items left and
    /// broken set.
    /// </summary>
    public GameObject m_goALockPickBroken;
    /// <summary>
    /// Message finds the clone by the name "Message(Clone)" to allow only one message at a time.
    /// </summary>
    public GameObject m_goMessage;
    public GameObject m_goNPC;
    /// <summary>
    /// Shown by GameOver four seconds after the final life is lost.
    /// </summary>
    public GameObject m_goContinue;

    /// <summary>
    /// The section prefabs below are loaded from Resources in Start only for the environments that
    /// use them, and stay null in all other environments.
    /// </summary>
    private GameObject m_goStorage;
    private GameObject m_goMarket;
    private GameObject m_goSewer;
    private GameObject m_goLobbySet;
    private GameObject m_goHotelRoomASet;
    private GameObject m_goCave;

    /// <summary>
    /// Loaded from the "Score" key in Start and saved again on every AddScore call.
    /// </summary>
    private int m_iScore;
    /// <summary>
    /// Loaded from the "Wave" key in Start and raised and saved by WaveCompleted.
    /// </summary>
    private int m_iWave;
    /// <summary>
    /// Raised on each spawn, lowered by AddScore and RePositionZombies, and set to 0 by
    /// RemoveAllZombies; ZombieCreator spawns only while it is below 10.
    /// </summary>
    private int m_iZombiesNow; //current zombies count


    /// <summary>
    /// Spawns made in the current wave, raised by 1 or 2 per ZombieCreator pass and reset to 0 when
    /// a wave ends.
    /// </summary>
    private int m_iWaveCount;
    /// <summary>
    /// Spawn budget of the current wave; a wave ends once m_iWaveCount is greater than it.
    /// </summary>
    private int m_iWaveTotal;

    /// <summary>
    /// Set true when NPC schedules a visitor, and false when the visitor spawns or RemakeLevelIE
    /// clears the schedule.
    /// </summary>
    private bool m_bSpawnNPC;

    /// <summary>
    /// The one rest camp instance; Camp creates it once and reuses it, and CampingEnds destroys it.
    /// </summary>
    private GameObject m_goActiveCamp;
    /// <summary>
    /// Sprite of m_goActiveCamp, cached by Camp and tinted by FadeIn and FadeOut.
    /// </summary>
    private tk2dSprite sprite;
    /// <summary>
    /// Alpha shared by FadeIn and FadeOut, stepped by 0.05 per pass.
    /// </summary>
    private float m_fFade = 1.0f;
    /// <summary>
    /// Score before the most recent AddScore, used to detect rank thresholds being crossed.
    /// </summary>
    private float m_fPrevScore;

    /// <summary>
    /// Set by the first Lives call with zero or fewer lives, so the game over sequence runs only
    /// once.
    /// </summary>
    private bool m_bGameOver;



    #endregion Fields

    #region Methods

    private void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here so that this
        // scene runs at normal speed.
        Time.timeScale = 1.0f;
        Instantiate(m_goAMusic); //play the audio source

        // The int overload of Random.Range excludes its maximum, so the first wave's budget is 4
        // or 5; RoundToInt does not change an int.
        m_iWaveTotal = Mathf.RoundToInt(Random.Range(4, 6));

        // GetInt returns 0 for a missing key, so a new save starts at wave 1 and stores that
        // value.
        if (PlayerPrefs.GetInt("Wave") == 0)
        {
            PlayerPrefs.SetInt("Wave", 1);
            m_iWave = 1;
        }
        else
        {
            m_iWave = PlayerPrefs.GetInt("Wave");
        }

        m_tkmMoney.text = PlayerPrefs.GetInt("Money").ToString();
        m_tkmMoney.Commit();

        // false means that a crowbar or bolt cutter count of 0 at load simply hides the icon, with
        // no broken effect.
        KeyLabel();
        LockPickLabel();
        CrowBarLabel(false);
        BoltCutterLabel(false);
        MediLabel();

        m_iScore = PlayerPrefs.GetInt("Score");
        // Takes the loaded score as the baseline, so the first kill's rank check compares against
        // the saved score rather than 0.
        m_fPrevScore = m_iScore;

        // TrayItems looks up the "Player" object, so that object must already exist in the scene
        // when Start runs.
        TrayItems();

        // The "TheStart" environment only instantiates the intro prefabs and skips the spawner,
        // door closing and visitor roll.
        if (PlayerPrefs.GetString("Environment") == "TheStart")
        {
            GameObject go = Resources.Load("TheStart", typeof(GameObject)) as GameObject;
            Instantiate(go);
            GameObject text = Resources.Load("Text", typeof(GameObject)) as GameObject;
            Instantiate(text);
        }
        else
        {
            // The spawner starts after 1 second, and the first door closes 1.5 seconds after that.
            Invoke("CloseFirstDoor", 2.5f);
            Invoke("StartZombies", 1.0f);
            NPC();
        }

        // Must come after the music prefab is instantiated, because CheckMusic looks up its clone
        // by name.
        CheckMusic();

        // Each environment loads only the section prefabs that its Make or Enter methods
        // instantiate.
        string environment = PlayerPrefs.GetString("Environment");
        if (environment == "Alley")
        {
            m_goSewer = Resources.Load("Sewer", typeof(GameObject)) as GameObject;
            m_goStorage = Resources.Load("Storage", typeof(GameObject)) as GameObject;
        }
        else if (environment == "Hotel" || environment == "HotelB" || environment == "HotelC")
        {
            m_goHotelRoomASet = Resources.Load("HotelRoomASet", typeof(GameObject)) as GameObject;
            m_goStorage = Resources.Load("Storage", typeof(GameObject)) as GameObject;
        }
        else if (environment == "CityA")
        {
            m_goSewer = Resources.Load("Sewer", typeof(GameObject)) as GameObject;
            m_goLobbySet = Resources.Load("LobbySet", typeof(GameObject)) as GameObject;
            m_goMarket = Resources.Load("MarketASet", typeof(GameObject)) as GameObject;
        }
        else if (environment == "Roads" || environment == "CityToRoads" || environment == "RoadsToCity")
        {
            // Five leaf clones are made, each at the prefab's own position.
            GameObject go = Resources.Load("Leaf", typeof(GameObject)) as GameObject;
            for (int i = 0; i < 5; ++i)
            {
                Instantiate(go);
            }
            m_goCave = Resources.Load("CaveSet", typeof(GameObject)) as GameObject;
        }
    }//Start

    private void Update()
    {
    }//Update

    #region Zombies

    /// <summary>
    /// Spawn and control zombies.
    /// </summary>
    private void StartZombies()
    {
        // Started by name, because only coroutines started with a string can be stopped with
        // StopCoroutine("ZombieCreator"), which several methods here rely on.
        StartCoroutine("ZombieCreator");
    } //StartZombies

    /// <summary>
    /// Spawner loop. Each pass spawns one zombie and sometimes a second, then starts a fresh copy
    /// of itself instead of looping. The wave ends once m_iWaveCount passes m_iWaveTotal. A pass
    /// spawns only while fewer than 10 zombies are counted alive, so a second zombie can bring the
    /// count to 11; at the cap it polls every 2 seconds.
    /// </summary>
    private IEnumerator ZombieCreator()
    {
        // Example with m_iWaveTotal 4 and no extra spawns: counts 0 to 4 each spawn one zombie,
        // and at count 5 the wave ends, so a wave has at least m_iWaveTotal + 1 zombies.
        if (m_iWaveCount <= m_iWaveTotal)
        {
            if (m_iZombiesNow < 10)
            {
                // Both counters are raised before the clone is made, so the cap check on the next
                // pass already includes it.
                ++m_iWaveCount;
                ++m_iZombiesNow;

                Instantiate(m_goZombie);

                // The score tier sets the pause after a spawn and the chance of an extra zombie:
                // below 100 it is 3.5 s and 11%, below 500 it is 4 s and 21%, below 2000 it is 4.5
                // s and 31%, below 6000 it is 4.5 s and 41%, and otherwise 4.5 s and 51%.
                if (m_iScore < 100)
                {
                    yield return new WaitForSeconds(3.5f);
                    // The int overload gives 0 to 99, so "<= 10" matches 11 of the 100 values.
                    float another = Random.Range(0, 100);
                    if (another <= 10)
                    {
                        // The extra zombie's counters are raised only after the 2-second wait, so
                        // during that wait m_iZombiesNow does not include it.
                        Instantiate(m_goZombie);
                        yield return new WaitForSeconds(2.0f);
                        m_iWaveCount += 1;
                        m_iZombiesNow += 1;
                    }
                }
                else if (m_iScore < 500)
                {
                    yield return new WaitForSeconds(4.0f);
                    float another = Random.Range(0, 100);
                    if (another <= 20)
                    {
                        Instantiate(m_goZombie);
                        yield return new WaitForSeconds(2.0f);
                        m_iWaveCount += 1;
                        m_iZombiesNow += 1;
                    }
                }
                else if (m_iScore < 2000)
                {
                    yield return new WaitForSeconds(4.5f);
                    float another = Random.Range(0, 100);
                    if (another <= 30)
                    {
                        Instantiate(m_goZombie);
                        yield return new WaitForSeconds(2.0f);
                        m_iWaveCount += 1;
                        m_iZombiesNow += 1;
                    }
                }
                else if (m_iScore < 6000)
                {
                    yield return new WaitForSeconds(4.5f);
                    float another = Random.Range(0, 100);
                    if (another <= 40)
                    {
                        Instantiate(m_goZombie);
                        yield return new WaitForSeconds(2.0f);
                        m_iWaveCount += 1;
                        m_iZombiesNow += 1;
                    }
                }
                else
                {
                    yield return new WaitForSeconds(4.5f);
                    float another = Random.Range(0, 100);
                    if (another <= 50)
                    {
                        Instantiate(m_goZombie);
                        yield return new WaitForSeconds(2.0f);
                        m_iWaveCount += 1;
                        m_iZombiesNow += 1;
                    }
                }
                // A new coroutine is started by name, so the chain can still be stopped by name;
                // this pass ends right after.
                StartCoroutine("ZombieCreator");
            }
            else
            {
                // At the cap the spawner checks again every 2 seconds without touching the
                // counters.
                yield return new WaitForSeconds(2.0f);
                StartCoroutine("ZombieCreator");
            }
        }
        else
        {
            // Raises and saves the wave number and updates the high score before the next budget
            // is drawn.
            WaveCompleted();
            if (m_iScore > 2000)
            {
                // Above 2000 points the next budget is 8 or 9; otherwise it is 6 or 7.
                m_iWaveTotal = Mathf.RoundToInt(Random.Range(8, 10));
            }
            else
            {
                m_iWaveTotal = Mathf.RoundToInt(Random.Range(6, 8));
            }
            // Only the wave counter is reset; m_iZombiesNow still counts zombies left from the
            // last wave against the cap.
            m_iWaveCount = 0;
            // A fixed 6-second pause between waves.
            yield return new WaitForSeconds(6);
            StartCoroutine("ZombieCreator");
        }
    }

    /// <summary>
    /// Each call is treated as one zombie removed, since it lowers m_iZombiesNow by 1 before adding
    /// sc to the score.
    /// </summary>
    public void AddScore(int sc)
    {
        m_iZombiesNow = m_iZombiesNow - 1;
        m_iScore = m_iScore + sc;
        // The new score is written and saved at once, so a restart reloads it in Start.
        PlayerPrefs.SetInt("Score", m_iScore);
        PlayerPrefs.Save();

        // Shows the rank hint once when the score crosses any threshold in this call (100, 300,
        // 1000, 3000). m_fPrevScore holds the score before the kill. A single kill that jumps past
        // two thresholds shows one message.
        if ((m_fPrevScore < 100 && m_iScore >= 100)||(m_fPrevScore < 300 && m_iScore >= 300)||(m_fPrevScore < 1000 && m_iScore >= 1000)||(m_fPrevScore < 3000 && m_iScore >= 3000))
        {
            Message("Rank");
        }

        // Updated after the check, so the check compares against the score before this kill.
        m_fPrevScore = m_iScore;
    }
    #endregion Zombies

    #region Lives
    /// <summary>
    /// SceneController lives update method, if lives are > 0
    /// creates player health bar, if 0 - ends the game
    /// </summary>
    public void Lives(int lives)
    {
        // Zero passes this test, so 0 lives gives a bar scale of 0 and matches none of the tiers
        // below; negative values skip straight to the game over check.
        if (lives >= 0)
        {
            m_goHealthBar.transform.localScale = new Vector3(0.025f * lives, 1, 5);
            PlayerPrefs.SetInt("Lives", lives);

            // Tiers: above 30 lives is green at 15 fps, 21 to 30 is green at 25 fps, 11 to 20 is
            // yellow at 35 fps, and 1 to 10 is red at 45 fps.
            if (lives > 30)
            {
                m_goHearthRate.GetComponent<tk2dSpriteAnimator>().ClipFps = 15;
                m_goHealthBar.GetComponent<tk2dSprite>().SetSprite("ZH_HealthBar");
            }
            else if (lives > 20)
            {
                m_goHearthRate.GetComponent<tk2dSpriteAnimator>().ClipFps = 25;
                m_goHealthBar.GetComponent<tk2dSprite>().SetSprite("ZH_HealthBar");
            }
            else if (lives > 10)
            {
                m_goHearthRate.GetComponent<tk2dSpriteAnimator>().ClipFps = 35;
                m_goHealthBar.GetComponent<tk2dSprite>().SetSprite("ZH_HealthBarYellow");
            }
            else if (lives > 0)
            {
                m_goHearthRate.GetComponent<tk2dSpriteAnimator>().ClipFps = 45;
                m_goHealthBar.GetComponent<tk2dSprite>().SetSprite("ZH_HealthBarRed");
                // Called on every update in the red tier, but Message shows nothing while a
                // message is already on screen or hints are off.
                Message("Health");
            }
        }

        // m_bGameOver keeps further hits after death from starting the sequence again.
        if (lives <= 0 && !m_bGameOver)
        {
            m_goHealthBar.transform.localScale = new Vector3(0, 1, 5);
            m_bGameOver = true;
            m_goHearthRate.GetComponent<tk2dSpriteAnimator>().Pause();
            // The heartbeat animation is paused and then set to frame 15.
            m_goHearthRate.GetComponent<tk2dSpriteAnimator>().SetFrame(15);
            // The saved lives go back to 40 and IncompleteGameOver is set to 1 for the next load.
            PlayerPrefs.SetInt("Lives", 40);
            PlayerPrefs.SetInt("IncompleteGameOver", 1);
            // Zombies are frozen, and no more are spawned, before the game over sequence so they
            // stop attacking during the fades.
            StopCoroutine("ZombieCreator");
            StopZombies();
            StartCoroutine("GameOver");
        }

        // Runs on every call, so the "Lives" value set above is also saved outside game over.
        PlayerPrefs.Save();
    }
    #endregion Lives

    #region Game_over

    /// <summary>
    /// Waits 2 seconds, places the fader, then after 2 more seconds shows the continue prefab; the
    /// fader clone is never destroyed here.
    /// </summary>
    private IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2);
        Instantiate(m_goFader);
        yield return new WaitForSeconds(2);
        Instantiate(m_goContinue);
    }//GameOver

    /// <summary>
    /// Public, and also called by ZombieCreator at the end of each wave.
    /// </summary>
    public void WaveCompleted()
    {
        ++m_iWave;
        PlayerPrefs.SetInt("Wave", m_iWave);

        // The high score is only raised, never lowered, and is saved together with the wave.
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        PlayerPrefs.Save();
    }//WaveCompleted

    /// <summary>
    /// Fade to black before level loads.
    /// Logic for restarting the current level.
    /// </summary>
    public void ReStartLevel()
    {
        StartCoroutine("ReStartLevelIE");
    }//ReStartLevel

    /// <summary>
    /// The high score is updated before the scene reloads, so Start in the reloaded scene reads the
    /// latest values.
    /// </summary>
    private IEnumerator ReStartLevelIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        Instantiate(m_goFader);
       // Every transition makes this same call before its fade, giving the handler the "Joy"
       // object with zero values and false.
       GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.7f);
        // Reloading GameScene runs Start again, so wave, score and inventory all come back from
        // PlayerPrefs.
        Application.LoadLevel("GameScene");
    }//ReStartLevelIE

    /// <summary>
    /// Clean up level by removing items, tile backgrounds, etc., and the zombies unless junction
    /// is true.
    /// Next trigger the BgGenerator singleton CreateLevel() method.
    /// </summary> 
    public void RemakeLevel(bool junction)
    {
        // Passes junction as the coroutine's single argument in the string form of StartCoroutine.
        StartCoroutine("RemakeLevelIE", junction);
    }//RemakeLevel

    private IEnumerator RemakeLevelIE(bool junction)
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        // The fader clone is kept so it can be destroyed once the new level is in place.
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        // Freezes the zombies at once; MoveZombies later releases whichever ones are kept.
        StopZombies();
        // The camera x is read before ResetCamera moves it, so RePositionZombies can tell which
        // zombies were on screen.
        float pos = Camera.main.transform.position.x;

        // The half-second wait lets the fader cover the screen before objects are removed.
        yield return new WaitForSeconds(0.5f);

        RemoveBg();
        RemoveNumbers();
        RemoveManhole();
        RemoveCrows();
        RemoveRats();

        // Both coroutines and a pending visitor call are stopped by name before the level is
        // rebuilt, so a pending visitor does not appear in the new section.
        StopCoroutine("ZombieCreator");
        StopCoroutine("PrepareForNPCIE");
        CancelInvoke("PrepareForNPC");
        // The visitor flag is cleared here, and NPC() rolls again for the new level below.
        m_bSpawnNPC = false;
        RemoveNPC();

        // At a junction the zombies are kept, and RePositionZombies culls them later.
        if (!junction)
        {
            RemoveAllZombies();
        }

        RemoveAllItems();
        // The background and camera objects are found by name, so scenes must contain
        // "BgGenerator" and "Main Camera".
        GameObject.Find("BgGenerator").GetComponent<BgGenerator>().CreateLevel();
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);

        // Zombies within half a screen width of the old camera x are restarted; all others are
        // destroyed and removed from the count.
        if (junction)
        {
            RePositionZombies(pos);
        }

        // m_iWaveCount is not reset here, so the spawner continues the current wave in the new
        // level.
        StartCoroutine("ZombieCreator");
        NPC();
        Destroy(fade);
        Invoke("CloseFirstDoor", 0.7f);
        // Runs after 0.5 s and releases every zombie that StopZombies froze, including those kept
        // at a junction.
        Invoke("MoveZombies", 0.5f);
    }//RemakeLevelIE

    #endregion Game_over

    #region StorageLevel

    public void MakeStorage()
    {
        StartCoroutine("MakeStorageIE");
    }//MakeStorage

    /// <summary>
    /// The same steps as every section entry: save the high score, fade, clear the zombies (which
    /// also stops the spawner), items, crows and visitor, then put the section at the player's x.
    /// </summary>
    private IEnumerator MakeStorageIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        // No spawner is started during the section, so no zombies spawn until ExitStorageIE
        // restarts it.
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        // The visitor retry loop is stopped, but a PrepareForNPC invoke that is still pending is
        // not cancelled; when it fires, PrepareForNPCIE keeps waiting while Player.getInStorage()
        // returns true.
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        // The player keeps its x and z; only y is set, to the value every transition here uses.
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        // Every section is placed at the player's x, at y 0.1 and z 18.
        Vector3 storagePos = new Vector3(pos.x, 0.1f, 18);

        // The side borders are switched off while inside a section and switched on again by the
        // matching exit.
        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        // The clone gets the name "Storage(Clone)", which ExitStorageIE uses to find and destroy
        // it.
        Instantiate(m_goStorage, storagePos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);
    }//MakeStorageIE

    public void ExitStorage()
    {
        StartCoroutine("ExitStorageIE");
    }//ExitStorage

    /// <summary>
    /// No high score update and no zombie removal here; the exit clears items and the visitor,
    /// restores the borders, destroys the section clone by name and restarts the spawner.
    /// </summary>
    private IEnumerator ExitStorageIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllItems();
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        // Destroy is given the result of a name lookup, so it depends on the clone keeping its
        // default name.
        Destroy(GameObject.Find("Storage(Clone)"));

        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        // The wave continues with the m_iWaveCount it had before the player entered the section.
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        // Closes the door the player left through, 0.7 s after the fade out starts.
        Invoke("CloseFirstDoor", 0.7f);
    }//ExitStorageIE

    #endregion StorageLevel

    #region NewHome

    #region Zone1

    public void MakeMarket()
    {
        StartCoroutine("MakeMarketIE");
    }//MakeMarket

    /// <summary>
    /// Same steps as MakeStorageIE, but with the market prefab loaded only in the CityA
    /// environment.
    /// </summary>
    private IEnumerator MakeMarketIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        Vector3 marketPos = new Vector3(pos.x, 0.1f, 18);

        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        Instantiate(m_goMarket, marketPos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);
    }//MakeMarketIE

    public void ExitMarket()
    {
        StartCoroutine("ExitMarketIE");
    }//ExitMarket

    /// <summary>
    /// Same steps as ExitStorageIE, destroying the clone named "MarketASet(Clone)".
    /// </summary>
    private IEnumerator ExitMarketIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllItems();
        RemoveNPC();
        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        Destroy(GameObject.Find("MarketASet(Clone)"));

        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        Invoke("CloseFirstDoor", 0.7f);
    }//ExitMarketIE

    public void EnterCave()
    {
        StartCoroutine("EnterCaveIE");
    }//EnterCave

    /// <summary>
    /// Same steps as MakeStorageIE, with the cave prefab loaded only for the Roads environments.
    /// </summary>
    private IEnumerator EnterCaveIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        Vector3 cavePos = new Vector3(pos.x, 0.1f, 18);

        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        Instantiate(m_goCave, cavePos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);
    }//EnterCaveIE

    public void ExitCave()
    {
        StartCoroutine("ExitCaveIE");
    }//ExitCave

    /// <summary>
    /// Same steps as ExitStorageIE, destroying the "CaveSet(Clone)" object.
    /// </summary>
    private IEnumerator ExitCaveIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllItems();
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        Destroy(GameObject.Find("CaveSet(Clone)"));

        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        Invoke("CloseFirstDoor", 0.7f);

        // The last step tells the player's Player component that the cave can be used again.
        GameObject.Find ("Player").GetComponent<Player>().ReEnableCave();
    }//ExitCaveIE

    #endregion Zone1

    #region Zone2

    public void MakeLobby()
    {
        StartCoroutine("MakeLobbyIE");
    }//MakeLobby

    /// <summary>
    /// Same steps as MakeStorageIE, with the lobby prefab loaded only in CityA.
    /// </summary>
    private IEnumerator MakeLobbyIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        Vector3 lobbyPos = new Vector3(pos.x, 0.1f, 18);

        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        Instantiate(m_goLobbySet, lobbyPos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);
    }//MakeLobbyIE

    public void ExitLobby()
    {
        StartCoroutine("ExitLobbyIE");
    }//ExitLobby

    /// <summary>
    /// Same steps as ExitStorageIE, destroying "LobbySet(Clone)".
    /// </summary>
    private IEnumerator ExitLobbyIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllItems();
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        Destroy(GameObject.Find("LobbySet(Clone)"));

        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        Invoke("CloseFirstDoor", 0.7f);
    }//ExitLobbyIE

    public void MakeRoom()
    {
        StartCoroutine("MakeRoomIE");
    }//MakeRoom

    /// <summary>
    /// Same steps as MakeStorageIE, with the room prefab loaded only in the Hotel, HotelB and
    /// HotelC environments.
    /// </summary>
    private IEnumerator MakeRoomIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        Vector3 roomPos = new Vector3(pos.x, 0.1f, 18);

        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        Instantiate(m_goHotelRoomASet, roomPos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);

    }//MakeRoomIE

    public void ExitRoom()
    {
        StartCoroutine("ExitRoomIE");
    }//ExitRoom

    /// <summary>
    /// Unlike the other exits, this one also removes all zombies, which stops the spawner and
    /// zeroes the count before the spawner is started again.
    /// </summary>
    private IEnumerator ExitRoomIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        Destroy(GameObject.Find("HotelRoomASet(Clone)"));
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        Invoke("CloseFirstDoor", 0.7f);
    }//ExitRoomIE

    #endregion
    #endregion NewHome


    #region Sewer

    public void MakeSewer()
    {
        StartCoroutine("MakeSewerIE");
    }//MakeSewer

    /// <summary>
    /// Same steps as MakeStorageIE, with the sewer prefab loaded in Alley and CityA.
    /// </summary>
    private IEnumerator MakeSewerIE()
    {
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }

        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllZombies();
        RemoveAllItems();
        RemoveCrows();
        StopCoroutine("PrepareForNPCIE");
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);
        Vector3 sewerPos = new Vector3(pos.x, 0.1f, 18);

        m_goBorderL.SetActive(false);
        m_goBorderR.SetActive(false);

        Instantiate(m_goSewer, sewerPos, Quaternion.identity);
        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);
        Instantiate(m_goFadeOut);
        Destroy(fade);
    }//MakeSewerIE

    public void ExitSewer()
    {
        StartCoroutine("ExitSewerIE");
    }//ExitSewer

    /// <summary>
    /// Same steps as ExitStorageIE, destroying "Sewer(Clone)".
    /// </summary>
    private IEnumerator ExitSewerIE()
    {
        GameObject fade = Instantiate(m_goFader) as GameObject;
        GameObject.Find("Handler").GetComponent<InputEventHandler>().SetData(GameObject.Find("Joy"), 0, 0, 0, false);
        yield return new WaitForSeconds(0.5f);
        RemoveAllItems();
        RemoveNPC();

        Vector3 pos = GameObject.Find("Player").transform.position;
        GameObject.Find("Player").transform.position = new Vector3(pos.x, -0.03136481f, pos.z);

        m_goBorderL.SetActive(true);
        m_goBorderR.SetActive(true);

        Destroy(GameObject.Find("Sewer(Clone)"));

        GameObject.Find("Main Camera").GetComponent<MainCameraScript>().ResetCamera();

        yield return new WaitForSeconds(0.5f);

        Instantiate(m_goFadeOut);
        StartCoroutine("ZombieCreator");
        Destroy(fade);
        // Closes the last manhole instead of a door.
        Invoke("CloseSewer", 0.7f);
    }//ExitSewerIE

    #endregion Sewer


    #region UI

    /// <summary>
    /// Shows the saved money value.
    /// </summary>
    public void MoneyLabel()
    {
        m_tkmMoney.text = PlayerPrefs.GetInt("Money").ToString();
        m_tkmMoney.Commit();
    }//MoneyLabel

    /// <summary>
    /// Shows the given value without saving it, so the next parameterless call shows the saved
    /// value again.
    /// </summary>
    public void MoneyLabel(int money)
    {
        m_tkmMoney.text = money.ToString();
        m_tkmMoney.Commit();
    }//MoneyLabel

    public void KeyLabel()
    {
        m_tkmKey.text = PlayerPrefs.GetInt("Key").ToString();
        m_tkmKey.Commit();
    }//KeyLabel

    public void LockPickLabel()
    {
        m_tkmLockPick.text = PlayerPrefs.GetInt("LockPicks").ToString();
        m_tkmLockPick.Commit();
    }//LockPickLabel

    /// <summary>
    /// CrowBar UI logic for 5 possible number of crowbars and broken crowbar.
    /// </summary>
    public void CrowBarLabel(bool broken = false)
    {
        // A count of 5 shows the whole crowbar, and 4 down to 1 show sprites DMG_000 down to
        // DMG_003; any count above 5 falls through to the final branch and hides the icon.
        int items = PlayerPrefs.GetInt("CrowBars");
        if (items == 1)
        {
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("BonusCrowbarDMG_003");
            m_goCrowBarIcon.SetActive(true);
        }
        else if (items == 2)
        {
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("BonusCrowbarDMG_002");
            m_goCrowBarIcon.SetActive(true);
        }
        else if (items == 3)
        {
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("BonusCrowbarDMG_001");
            m_goCrowBarIcon.SetActive(true);
        }
        else if (items == 4)
        {
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("BonusCrowbarDMG_000");
            m_goCrowBarIcon.SetActive(true);
        }
        else if (items == 5)
        {
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("Bonus_CrowBar");
            m_goCrowBarIcon.SetActive(true);
        }
        else if (items <= 0 && broken)
        {
            Instantiate(m_goALockPickBroken);
            m_goCrowBarIcon.GetComponent<tk2dSprite>().SetSprite("BonusCrowbarDMG_004");
            Invoke("CrowBarActive", 3);
        }
        else
        {
            m_goCrowBarIcon.SetActive(false);
        }
    }//CrowBarLabel

    /// <summary>
    /// Invoked 3 seconds after the broken state to hide the icon.
    /// </summary>
    private void CrowBarActive()
    {
        m_goCrowBarIcon.SetActive(false);
    }

    /// <summary>
    /// BoltCutter UI logic for 5 possible number of boltcutters and broken boltcutter.
    /// </summary>
    public void BoltCutterLabel(bool broken = false)
    {
        int items = PlayerPrefs.GetInt("BoltCutters");
        if (items == 1)
        {
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("BonusBoltCutterDMG_003");
            m_goBoltCutterIcon.SetActive(true);
        }
        else if (items == 2)
        {
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("BonusBoltCutterDMG_002");
            m_goBoltCutterIcon.SetActive(true);
        }
        else if (items == 3)
        {
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("BonusBoltCutterDMG_001");
            m_goBoltCutterIcon.SetActive(true);
        }
        else if (items == 4)
        {
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("BonusBoltCutterDMG_000");
            m_goBoltCutterIcon.SetActive(true);
        }
        else if (items == 5)
        {
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("Bonus_BoltCutter");
            m_goBoltCutterIcon.SetActive(true);
        }
        else if (items <= 0 && broken)
        {
            Instantiate(m_goALockPickBroken);
            m_goBoltCutterIcon.GetComponent<tk2dSprite>().SetSprite("BonusBoltCutterDMG_004");
            Invoke("BoltActive", 3);
        }
        else
        {
            m_goBoltCutterIcon.SetActive(false);
        }
    }//BoltCutterLabel

    private void BoltActive()
    {
        m_goBoltCutterIcon.SetActive(false);
    }

    public void MediLabel()
    {
        m_tkmMediKits.text = PlayerPrefs.GetInt("MediKits").ToString();
        m_tkmMediKits.Commit();
    }//MediLabel

    /// <summary>
    /// UI logic for rifle weapon.
    /// </summary>
    public void RifleLabel(int loaded)
    {
        int total = PlayerPrefs.GetInt("RifleBullets") - loaded;

        if (total < 0)
        {
            total = 0;
        }

        m_tkmRifleBullets.text = loaded.ToString() + "/" + total.ToString();
        m_tkmRifleBullets.Commit();
    }//RifleLabel

    /// <summary>
    /// UI logic for pistol weapon.
    /// </summary>
    public void PistolLabel(int loaded)
    {
        int total = PlayerPrefs.GetInt("PistolBullets") - loaded;

        if (total < 0)
        {
            total = 0;
        }

        m_tkmPistolBullets.text = loaded.ToString() + "/" + total.ToString();
        m_tkmPistolBullets.Commit();
    }//PistolLabel

    /// <summary>
    /// UI logic for shotgun weapon.
    /// </summary>
    public void ShotgunLabel(int loaded)
    {
        int total = PlayerPrefs.GetInt("ShotgunBullets") - loaded;

        if (total < 0)
        {
            total = 0;
        }

        m_tkmShotgunBullets.text = loaded.ToString() + "/" + total.ToString();
        m_tkmShotgunBullets.Commit();
    }//ShotgunLabel

    #endregion UI

    #region Helper_methods

    /// <summary>
    /// Stops the spawner every time, even when it then returns false, and returns true as soon as
    /// any zombie has m_bHitPlayer set.
    /// </summary>
    private bool CheckForZombieHit()
    {
        StopCoroutine("ZombieCreator");

        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");

        foreach (GameObject go in zombies)
        {
            if (go.GetComponent<Zombie>().m_bHitPlayer)
            {
                return true;
            }
        }

        return false;
    }//CheckForZombieHit

    private void RePositionZombies(float pos)
    {
        // Half the visible width is orthographicSize times aspect: with size 5 and aspect 1.6 that
        // is 8, so at camera x 20 the zombies kept are those strictly between 12 and 28.
        float height = 2f * Camera.main.orthographicSize;
        float width = height * Camera.main.aspect;
        width = width / 2f;

        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");

        foreach (GameObject go in zombies)
        {
            if (go.transform.position.x > pos - width && go.transform.position.x < pos + width)
            {
                go.GetComponent<Zombie>().ReStart();
            }
            else
            {
                Destroy(go);
                // The count is lowered for each zombie destroyed here, keeping the spawner's cap
                // in step.
                --m_iZombiesNow;
            }
        }
    }//RePositionZombies

    /// <summary>
    /// Sets the same three flags on every zombie that MoveZombies later sets back.
    /// </summary>
    private void StopZombies()
    {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (GameObject go in zombies)
        {
            go.GetComponent<Zombie>().m_bMove = false;
            go.GetComponent<Zombie>().m_bMoveY = false;
            go.GetComponent<Zombie>().m_bBlockAttack = true;
        }
    }//StopZombies
    private void MoveZombies()
    {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (GameObject go in zombies)
        {
            go.GetComponent<Zombie>().m_bMove = true;
            go.GetComponent<Zombie>().m_bMoveY = true;
            go.GetComponent<Zombie>().m_bBlockAttack = false;
        }
    }//MoveZombies

    /// <summary>
    /// Stops the spawner first so that no new zombie appears while the others are removed; the
    /// count is zeroed at once, even though Destroy takes effect at the end of the frame.
    /// </summary>
    private void RemoveAllZombies()
    {
        StopCoroutine("ZombieCreator");

        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");

        foreach (GameObject go in zombies)
        {
            Destroy(go);
        }
        m_iZombiesNow = 0;
    }//RemoveAllZombies

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so inactive ones with these tags survive
    /// every Remove helper below.
    /// </summary>
    private void RemoveBg()
    {
        GameObject[] bgs = GameObject.FindGameObjectsWithTag("BG");

        foreach (GameObject go in bgs)
        {
            Destroy(go);
        }
    }//RemoveBg

    private void RemoveAllItems()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveAllItems

    private void RemoveNumbers()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("Number");

        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveNumbers

    private void RemoveNPC()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("NPC");

        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveNPC

    private void RemoveManhole()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("Manhole");

        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveManhole

    private void RemoveCrows()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("Crow");

        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveCrows

    private void RemoveRats()
    {
        GameObject[] items = GameObject.FindGameObjectsWithTag("Rat");

        foreach (GameObject go in items)
        {
            Destroy(go);
        }
    }//RemoveRats

    #endregion Helper_methods

    /// <summary>
    /// Saves the high score, mutes the step audio found by name, and shows the pickup effect and
    /// the equip panel.
    /// </summary>
    public void Pack()
    {
        //Update high score
        if (m_iScore > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", m_iScore);
        }
        PlayerPrefs.Save();
        GameObject.Find("Audio_Step").audio.volume = 0f;

        Instantiate(m_goAItemPickUp);
        Instantiate(m_goEquipPanel);
    }

    /// <summary>
    /// With music on, only the game music plays at 0.5; with it off, SFX on plays wilderness
    /// ambience on the Roads environments and tunnel wind everywhere else; with both off, all three
    /// are silent.
    /// </summary>
    public void CheckMusic()
    {
        if (PlayerPrefs.GetString("Music") == "On")
        {
            // The audio objects are found by name, so they must exist when this runs, and the
            // music clone must come from Start's instantiate.
            GameObject.Find("Audio_GameMusic(Clone)").audio.volume = 0.5f;
            GameObject.Find("Audio_TunnelWind").audio.volume = 0f;
            GameObject.Find("Audio_WildernessAmbient").audio.volume = 0f;
        }
        else
        {
            GameObject.Find("Audio_GameMusic(Clone)").audio.volume = 0f;
            if (PlayerPrefs.GetString("SFX") == "On")
            {
                if (PlayerPrefs.GetString("Environment") == "Roads" || PlayerPrefs.GetString("Environment") == "RoadsToCity" || PlayerPrefs.GetString("Environment") == "CityToRoads")
                {
                    GameObject.Find("Audio_TunnelWind").audio.volume = 0f;
                    GameObject.Find("Audio_WildernessAmbient").audio.volume = 0.5f;
                }
                else
                {
                    GameObject.Find("Audio_TunnelWind").audio.volume = 0.5f;
                    GameObject.Find("Audio_WildernessAmbient").audio.volume = 0f;
                }
            }
            else
            {
                GameObject.Find("Audio_TunnelWind").audio.volume = 0f;
                GameObject.Find("Audio_WildernessAmbient").audio.volume = 0f;
            }
        }
    }//CheckMusic


    /// <summary>
    /// Rebuilds the tray from saved counts, so callers save a count first and then call this.
    /// </summary>
    public void TrayItems()
    {
        // The tent shows only with at least one camp and while the player is not camping.
        if (PlayerPrefs.GetInt("Camps") > 0 && !GameObject.Find("Player").GetComponent<Player>().m_bIsCamping)
        {
            m_goTent.SetActive(true);
        }
        else
        {
            m_goTent.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Pistols") >= 1)
        {
            m_goPistol.SetActive(true);
            // The bullet label is moved to z 12 when the weapon is owned and to -12 when it is
            // not, instead of being deactivated.
            m_tkmPistolBullets.transform.position = new Vector3(m_tkmPistolBullets.transform.position.x, m_tkmPistolBullets.transform.position.y, 12);
            m_goPistolHealth.SetActive(true);
        }
        else
        {
            m_goPistol.SetActive(false);
            m_tkmPistolBullets.transform.position = new Vector3(m_tkmPistolBullets.transform.position.x, m_tkmPistolBullets.transform.position.y, -12);
            m_goPistolHealth.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Rifles") >= 1)
        {
            m_goRifle.SetActive(true);
            m_tkmRifleBullets.transform.position = new Vector3(m_tkmRifleBullets.transform.position.x, m_tkmRifleBullets.transform.position.y, 12);
            m_goRifleHealth.SetActive(true);
        }
        else
        {
            m_goRifle.SetActive(false);
            m_tkmRifleBullets.transform.position = new Vector3(m_tkmRifleBullets.transform.position.x, m_tkmRifleBullets.transform.position.y, -12);
            m_goRifleHealth.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Shotguns") >= 1)
        {
            m_goShotgun.SetActive(true);
            m_tkmShotgunBullets.transform.position = new Vector3(m_tkmShotgunBullets.transform.position.x, m_tkmShotgunBullets.transform.position.y, 12);
            m_goShotgunHealth.SetActive(true);
        }
        else
        {
            m_goShotgun.SetActive(false);
            m_tkmShotgunBullets.transform.position = new Vector3(m_tkmShotgunBullets.transform.position.x, m_tkmShotgunBullets.transform.position.y, -12);
            m_goShotgunHealth.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Bombs") >= 1)
        {
            m_goBomb.SetActive(true);
        }
        else
        {
            m_goBomb.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Tools") >= 1)
        {
            m_goRepair.SetActive(true);
        }
        else
        {
            m_goRepair.SetActive(false);
        }
        // The weapon bars are rescaled every time the tray is rebuilt.
        WpnHealth();
    }//TrayItems

    /// <summary>
    /// Does nothing when isCamping is false; the first camping call makes the camp at x, using the
    /// prefab's y and z, and later calls reactivate that same instance.
    /// </summary>
    public void Camp(float x, bool isCamping)
    {
        if (isCamping)
        {
            if (m_goActiveCamp == null)
            {
                m_goActiveCamp = Instantiate(m_goRestCamp, new Vector3(x, m_goRestCamp.transform.position.y, m_goRestCamp.transform.position.z), Quaternion.identity) as GameObject;
                sprite = m_goActiveCamp.GetComponent<tk2dSprite>();
                return;
            }
            else
            {
                m_goActiveCamp.SetActive(true);
            }
        }
    }//Camp

    /// <summary>
    /// Deactivates the existing camp 0.3 s later; ChangeCampActiveStateFalse checks again in case
    /// the camp was destroyed in the meantime.
    /// </summary>
    public void PlayerResumedCamping()
    {
        if (m_goActiveCamp != null)
        {
            Invoke("ChangeCampActiveStateFalse", 0.3f);
        }
    }

    public void CampingEnds()
    {
        // The field is not cleared, but once the camp is destroyed Unity's null check reports it
        // as null, so the next Camp call creates a new one.
        Destroy(m_goActiveCamp, 0.3f);
    }//CampingEnds

    /// <summary>
    /// Each pass applies the current alpha, adds 0.05, waits about 0.01 s and starts again while
    /// alpha is at most 1; starting from 0.1 it takes about 19 passes.
    /// </summary>
    private IEnumerator FadeIn()
    {
        sprite.color = new Color(1f, 1f, 1f, m_fFade);
        m_fFade = m_fFade + 0.05f;
        yield return new WaitForSeconds(0.01f);
        if (m_fFade <= 1f)
        {
            StartCoroutine("FadeIn");
        }
    }//FadeIn

    /// <summary>
    /// Same stepping downward; once alpha is at 0.1 or lower, the camp is deactivated instead of
    /// another pass starting.
    /// </summary>
    private IEnumerator FadeOut()
    {
        sprite.color = new Color(1f, 1f, 1f, m_fFade);
        m_fFade = m_fFade - 0.05f;
        yield return new WaitForSeconds(0.01f);
        if (m_fFade > 0.1f)
        {
            StartCoroutine("FadeOut");
        }
        else
        {
            m_goActiveCamp.SetActive(false);
        }
    }//FadeOut

    private void ChangeCampActiveStateFalse()
    {
        if(m_goActiveCamp != null)
        {
            m_goActiveCamp.SetActive(false);
        }
    }


    private void CloseFirstDoor()
    {
        // Doors are closed only when the saved LastDoor is 0 or 2, and only on backgrounds marked
        // m_bFirstDoor.
        if (PlayerPrefs.GetInt("LastDoor") == 0 || PlayerPrefs.GetInt("LastDoor") == 2)
        {
            GameObject[] bgs = GameObject.FindGameObjectsWithTag("BG");
            foreach (GameObject g in bgs)
            {
                if (g.GetComponent<BgImage>().m_bFirstDoor)
                {

                    // Each open sprite name maps to its closed counterpart; gates play the gate
                    // sound and doors the door sound, and any other sprite is left as it is.
                    if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "Hall_exit")
                    {
                        g.GetComponent<BgImage>().ImageChange("Hall_door");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallB_exit")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallB_door");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallC_exit")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallC_door");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "RoofA_DoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("RoofA_DoorClosed");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "AlleyA_Bld_DoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("AlleyA_Bld_DoorClose");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "StorageA_DoorExit")
                    {
                        g.GetComponent<BgImage>().ImageChange("StorageA_DoorExitClosed");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "Hall_doorStorageOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("Hall_doorStorage");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallB_doorStorageOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallB_doorStorage");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallC_doorStorageOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallC_doorStorage");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "Hall_doorExitOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("Hall_doorExit");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallB_doorExitOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallB_doorExit");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "HallC_doorExitOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("HallC_doorExit");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "AlleyA_GateAOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("AlleyA_GateAClosed");
                        Instantiate(m_goAGateClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "AlleyA_GateBOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("AlleyA_GateBClosed");
                        Instantiate(m_goAGateClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "LobbyA_DoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("LobbyA_Door");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "LobbyB_DoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("LobbyB_Door");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "CityA_GateA_RightOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("CityA_GateA_Right");
                        Instantiate(m_goAGateClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "CityA_GateB_LeftOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("CityA_GateB_Left");
                        Instantiate(m_goAGateClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "CityA_HotelDoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("CityA_HotelDoor");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "CityA_StoreDoorOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("CityA_StoreDoor");
                        Instantiate(m_goADoorClosed);
                    }
                    else if (g.GetComponent<tk2dSprite>().CurrentSprite.name == "TransRoadA_BldGateOpen")
                    {
                        g.GetComponent<BgImage>().ImageChange("TransRoadA_BldGateClosed");
                        Instantiate(m_goAGateClosed);
                    }
                }
            }
        }
    }//CloseFirstDoor

    /// <summary>
    /// Each manhole marked as last gets m_goAManholeOpen instantiated, its mark cleared and its
    /// sprite set to "Manhole_Closed".
    /// </summary>
    private void CloseSewer()
    {
        GameObject[] manholes = GameObject.FindGameObjectsWithTag("Manhole");
        foreach (GameObject g in manholes)
        {
            if (g.GetComponent<Manhole>().m_bLast)
            {
                Instantiate(m_goAManholeOpen);
                g.GetComponent<Manhole>().m_bLast = false;
                g.GetComponent<tk2dSprite>().SetSprite("Manhole_Closed");
            }
        }
    }//CloseSewer

    public void WpnHealth()
    {
        int p = PlayerPrefs.GetInt("PistolDamage");
        int r = PlayerPrefs.GetInt("RifleDamage");
        int s = PlayerPrefs.GetInt("ShotgunDamage");

        // Each weapon uses its own factor, so a full bar of scale 1.0 takes 250 pistol, 500 rifle
        // or 125 shotgun damage points.
        m_goPistolHealth.transform.localScale = new Vector3(0.004f * p, 1, 5);
        m_goRifleHealth.transform.localScale = new Vector3(0.002f * r, 1, 5);
        m_goShotgunHealth.transform.localScale = new Vector3(0.008f * s, 1, 5);
    }

    /// <summary>
    /// A new message is dropped, not queued, while one is on screen or while the saved Hints value
    /// is 0 or less.
    /// </summary>
    public void Message(string msg)
    {
        GameObject message = GameObject.Find("Message(Clone)");
        if (message == null && PlayerPrefs.GetInt("Hints") > 0)
        {
            GameObject go = Instantiate(m_goMessage) as GameObject;
            go.GetComponent<Message>().LaunchMessage(msg);
        }
    }

    private void NPC()
    {
        // The int Range gives 0 to 99, so a result below 3 is a 3% chance, and the visitor is then
        // scheduled 10 to 29 whole seconds later.
        int result = Random.Range(0, 100);
        if (result < 3)
        {
            Invoke("PrepareForNPC", Random.Range(10, 30));
            m_bSpawnNPC = true;
        }
    }//NPC

    private void PrepareForNPC()
    {
        StartCoroutine("PrepareForNPCIE");
    }//PrepareForNPC

    /// <summary>
    /// Counts as blocked when any zombie is within half a screen width of the camera x or the
    /// player is in storage; while blocked it retries every 2 seconds by starting itself again.
    /// </summary>
    private IEnumerator PrepareForNPCIE()
    {
        bool allowNPC = true;

        float pos = Camera.main.transform.position.x;

        float height = 2f * Camera.main.orthographicSize;
        float width = height * Camera.main.aspect;
        width = width / 2f;

        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");

        foreach (GameObject go in zombies)
        {
            if (go.transform.position.x > pos - width && go.transform.position.x < pos + width)
            {
                allowNPC = false;
            }
        }

        if (allowNPC && !GameObject.Find("Player").GetComponent<Player>().getInStorage())
        {
            m_bSpawnNPC = false;
            GameObject npc = Instantiate(m_goNPC) as GameObject;
            // The visitor's Walk method is invoked 0.1 s after it is instantiated.
            npc.GetComponent<NPC>().Invoke("Walk", 0.1f);
        }
        else
        {
            yield return new WaitForSeconds(2);
            StartCoroutine("PrepareForNPCIE");
        }
    }

    /// <summary>
    /// Refreshes the key, lock pick, crowbar, bolt cutter and medikit labels and the tray, for use
    /// after bulk inventory changes.
    /// </summary>
    public void CheckAllUI()
    {
        KeyLabel();
        LockPickLabel();
        CrowBarLabel(false);
        BoltCutterLabel(false);
        MediLabel();
        TrayItems();
    }

    /// <summary>
    /// Restarts the visitor retry loop, for example after MakeStorageIE or another section entry
    /// has stopped it.
    /// </summary>
    private void ResumeNPC()
    {
        StartCoroutine("PrepareForNPCIE");
    }

    #endregion Methods
}//SceneController
