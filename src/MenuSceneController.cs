/*
 * Sets up the main menu and serves its button actions. Start keeps the screen awake, sets normal
 * time and starts the music. It also seeds saved defaults on a first launch, clears run progress
 * after a flagged game over, and applies the music setting. The button methods play a click and
 * then open the game scene, the equip panel or ad screens.
 */
using UnityEngine;

public class MenuSceneController : MonoBehaviour 
{
	public GameObject m_aGameMusic;
	public GameObject m_goEquipPanel;
	public GameObject m_aClick;
	public GameObject m_goFader;
	public GameObject m_goAScream;
	public ChartBoostScript m_csCBS;
	
	void Start() 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke("Scream", 1f);
		Time.timeScale = 1f;
		// CheckMusic at the end of Start finds this instance by its clone name, so it must be
		// created first.
		Instantiate(m_aGameMusic);
		
		// GetInt returns 0 for a missing key, so this block runs on the first launch only and
		// writes every starting value before saving.
		if (PlayerPrefs.GetInt("FirstPlay") == 0)
		{
			PlayerPrefs.SetInt("FirstPlay", 1);
			PlayerPrefs.SetString("Environment", "TheStart");
			PlayerPrefs.SetString("CurrentRoad", "Street");
			PlayerPrefs.SetString("Music", "On");
			PlayerPrefs.SetString("SFX", "On");
			PlayerPrefs.SetInt("Money", 42);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("MediKits", 1);
			PlayerPrefs.SetInt("Lives", 40);
			PlayerPrefs.SetInt("Wave", 0);
			PlayerPrefs.SetInt("Hints", 1);
			PlayerPrefs.SetString("CurrentWeapon", "none");
			PlayerPrefs.SetInt("LastDoor", 0);
			// Int Random.Range excludes its maximum, so hotel size is 4 to 7 and road size is 3 or
			// 4. Mathf.Round leaves these whole values unchanged.
			PlayerPrefs.SetInt("HotelSize", (int) Mathf.Round(Random.Range(4,8)));
			PlayerPrefs.SetInt("RoadSize", (int) Mathf.Round(Random.Range(3,5)));
			PlayerPrefs.SetInt("AlleyKeyCount", 0);
			PlayerPrefs.SetInt("CityKeyCount", 0);
			PlayerPrefs.SetInt("HotelKeyCount", 0);
			PlayerPrefs.SetInt("RoadJuncCount", 0);
			PlayerPrefs.Save();
		}
		
		// Resets only run progress, keeping money, medikits, hints and the current weapon among
		// others.
		if (PlayerPrefs.GetInt("IncompleteGameOver") == 1)
		{
			PlayerPrefs.SetString("Environment", "TheStart");
			PlayerPrefs.SetString("CurrentRoad", "Street");
			PlayerPrefs.SetInt("Score", 0);
			PlayerPrefs.SetInt("Lives", 40);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("Wave", 0);
			PlayerPrefs.SetInt("AlleyKeyCount", 0);
			PlayerPrefs.SetInt("CityKeyCount", 0);
			PlayerPrefs.SetInt("HotelKeyCount", 0);
			PlayerPrefs.SetInt("RoadJuncCount", 0);
			PlayerPrefs.SetInt("Survivors", 0);
			PlayerPrefs.SetInt("News1", 0);
			PlayerPrefs.SetInt("News2", 0);
			PlayerPrefs.SetInt("News3", 0);
			PlayerPrefs.SetInt("News4", 0);
			PlayerPrefs.SetInt("News5", 0);
			PlayerPrefs.SetInt("News6", 0);
			PlayerPrefs.SetInt("News7", 0);
			PlayerPrefs.SetInt("News8", 0);
			PlayerPrefs.SetInt("News9", 0);
			// Clearing the flag last makes this reset run once per flagged game over.
			PlayerPrefs.SetInt("IncompleteGameOver", 0);
			PlayerPrefs.Save();
		}
		
		CheckMusic();
	}
	
	void Update() 
	{
		
	}
	
	void Scream()
	{
		Instantiate(m_goAScream);
	}
	
	/***************************************************
	* 
	* 	PlayScene()
	*	Supporting Function
	* 
	***************************************************/
	public void PlayScene()
	{
		ClickSound();
		// The fader is placed at z 2, and the scene loads 0.7 seconds later, giving the fade time
		// to play.
		Vector3 v3Fade = new Vector3(0f, 0f, 2f);
		Instantiate(m_goFader, v3Fade, Quaternion.identity);
		Invoke("CallPlay", 0.7f);
	}
	
	/***************************************************
	* 
	* 	CallPlay()
	*	Supporting Function
	* 
	***************************************************/
	void CallPlay()
	{
		Application.LoadLevel("GameScene");
	}
	
	/***************************************************
	* 
	* 	EquipPanel()
	*	Supporting Function
	* 
	***************************************************/
	public void EquipPanel()
	{
		ClickSound();
		Instantiate(m_goEquipPanel, new Vector3(0f,0f,8f), Quaternion.identity);
	}
	
	/***************************************************
	* 
	* 	MoreGames()
	*	Supporting Function
	* 
	***************************************************/
	public void MoreGames()
	{
		ClickSound();
		m_csCBS.ShowMoreGames();
	}
	
	/***************************************************
	* 
	* 	FreeGames()
	*	Supporting Function
	* 
	***************************************************/
	public void FreeGames()
	{
		ClickSound();
		m_csCBS.Interstitial();
	}
	
	/***************************************************
	* 
	* 	ClickSound()
	*	Supporting Function
	* 
	***************************************************/
	void ClickSound()
	{
		// The click plays only when the saved SFX setting is exactly "On".
		if (PlayerPrefs.GetString("SFX") == "On") 
		{
			Instantiate(m_aClick);
		}
	}
	
	public void CheckMusic()
	{
		// Volume is 0.5 when music is on and 0 otherwise. The music object is found by the name
		// Unity gives the instantiated clone.
		if (PlayerPrefs.GetString("Music") == "On")
			GameObject.Find("Audio_MusicIntro(Clone)").audio.volume = 0.5f;
		else
			GameObject.Find("Audio_MusicIntro(Clone)").audio.volume = 0f;
	}
}
