/*
 * Runs a continue prompt. On load it removes the fader clone and nearly freezes time. The player
 * then either spends 100 stored coins to reload the game scene, or resets the saved run to its
 * starting values and returns to the main menu.
 */
using UnityEngine;

public class ContinueSceneController : MonoBehaviour {

	public GameObject m_goBuyBundle;
	public GameObject m_goAClick;

	// Use this for initialization
	void Start () {

		Destroy(GameObject.Find("Fader(Clone)"));
		// With a scale of 0.0001, anything driven by scaled time runs at a ten-thousandth of
		// normal speed while the prompt is shown.
		Time.timeScale = 0.0001f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void YesContinue()
	{
		Click ();
		int totalGold = PlayerPrefs.GetInt("Money");
		// Exactly 100 is enough and leaves 0. With less, the purchase object is spawned and
		// nothing is saved.
		if(totalGold>=100)
		{
			totalGold -= 100;
			PlayerPrefs.SetInt("Money",totalGold);
			PlayerPrefs.SetInt("IncompleteGameOver",0);
			Application.LoadLevel("GameScene");
		}
		else
		{
			Instantiate(m_goBuyBundle);
		}

	}

	public void NoContinue()
	{
		Click ();
		// The Money key is not touched here, so coins carry over into the new run.
		PlayerPrefs.SetString("Environment","TheStart");

		PlayerPrefs.SetString("CurrentRoad","Street");
		PlayerPrefs.SetInt("Score",0);
		PlayerPrefs.SetInt("Lives",40);
		PlayerPrefs.SetInt("Level",1);
		PlayerPrefs.SetInt("Wave",0);
		
		PlayerPrefs.SetInt("AlleyKeyCount",0);
		PlayerPrefs.SetInt("CityKeyCount",0);
		PlayerPrefs.SetInt("HotelKeyCount",0);
		PlayerPrefs.SetInt("RoadJuncCount",0);
		
		PlayerPrefs.SetInt("Survivors",0);
		
		PlayerPrefs.SetInt("News1",0);
		PlayerPrefs.SetInt("News2",0);
		PlayerPrefs.SetInt("News3",0);
		PlayerPrefs.SetInt("News4",0);
		PlayerPrefs.SetInt("News5",0);
		PlayerPrefs.SetInt("News6",0);
		PlayerPrefs.SetInt("News7",0);
		PlayerPrefs.SetInt("News8",0);
		PlayerPrefs.SetInt("News9",0);

		// Cleared on both the yes and no paths before the scene changes.
		PlayerPrefs.SetInt("IncompleteGameOver",0);
		Application.LoadLevel("MainMenu");	
	}

	void Click()
	{
		// The click sound is spawned only when the stored SFX string is exactly "On".
		if(PlayerPrefs.GetString("SFX") == "On")
		{
			Instantiate(m_goAClick);
		}
	}
}
