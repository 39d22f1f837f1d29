using UnityEngine;
using System.Collections;

public class ChartBoostScript : MonoBehaviour 
{

	// Use Chartboost interstitials to show inbetween gameplay
	// Use Chartboost more games to controll your own advertising
	// Use Chartboost rewarded videos to reward in-game currency for viewing a video

	public string m_sLocation; // Optional string to track various types of Ads
	public float m_fWait = 0.00005f; // To allow media to load before showing

	public bool m_bCacheVideo;
	public GameObject m_goBlock;

	private bool m_bButtonPressed;


	// Immediately cache Ads and once finished, show an interstitial (If Ads are enabled)
	void Start () 
	{
		// An empty location would break the cache and show lookups, which are keyed by this
		// string.
		if(m_sLocation == null  || m_sLocation == string.Empty)
			m_sLocation = "default";

		print ("ChartboostScript---------------------------------------------");
		ChartboostAndroid.init ("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE",true);
		ChartboostAndroid.cacheInterstitial (m_sLocation);
		ChartboostAndroid.cacheMoreApps (m_sLocation);

		// GetInt returns 0 when "Ads" was never set, so interstitials show by default until the
		// key is set to something else.
		if((PlayerPrefs.GetInt("Ads"))==0)
		{
			Invoke ("Interstitial", m_fWait);
		}
	}

	// When Chartboost makes an announcement check it here
	void OnEnable(){
		ChartboostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
		ChartboostAndroidManager.didFinishMoreAppsEvent += didFinishMoreAppsEvent;

		// Video events are subscribed only when caching is enabled. OnDisable still removes them
		// all, which is harmless in C# for handlers that were never added.
		if(m_bCacheVideo)
		{
			ChartboostAndroid.cacheRewardedVideo("Video");
			
			ChartboostAndroidManager.didCompleteRewardedVideoEvent += didCompleteRewardedVideoEvent;
			ChartboostAndroidManager.didCacheRewardedVideoEvent += didCacheRewardedVideoEvent;
			ChartboostAndroidManager.didFinishRewardedVideoEvent += didFinishRewardedVideoEvent;
			ChartboostAndroidManager.didFailToLoadRewardedVideoEvent += didFailToLoadRewardedVideoEvent;
		}
	}

	void OnDisable(){
		ChartboostAndroidManager.didFinishInterstitialEvent -= didFinishInterstitialEvent;
		ChartboostAndroidManager.didFinishMoreAppsEvent -= didFinishMoreAppsEvent;
		
		ChartboostAndroidManager.didCompleteRewardedVideoEvent -= didCompleteRewardedVideoEvent;
		ChartboostAndroidManager.didCacheRewardedVideoEvent -= didCacheRewardedVideoEvent;
		ChartboostAndroidManager.didFinishRewardedVideoEvent -= didFinishRewardedVideoEvent;
		ChartboostAndroidManager.didFailToLoadRewardedVideoEvent -= didFailToLoadRewardedVideoEvent;
	}

	public void RemoveListeners()
	{

	}


	// Show an interstitial
	public void Interstitial()
	{
		// Stopping first keeps only one polling loop running when Interstitial is called
		// repeatedly.
		StopCoroutine ("Show");
		StartCoroutine ("Show");

	}

	
	/// Wait for an interstitial to cache 
	IEnumerator Show()
	{

				// This polls every m_fWait seconds until the interstitial is cached, then shows it
				// once. It has no retry limit.
				if (ChartboostAndroid.hasCachedInterstitial (m_sLocation))
		{
			ChartboostAndroid.showInterstitial (m_sLocation);
			// The blocker stays active until didFinishInterstitialEvent or didFinishMoreAppsEvent
			// hides it.
			BlockTrue();
		}

				else
		{
			yield return new WaitForSeconds(m_fWait);
			StartCoroutine("Show");

		}

	}

	// Show more apps
	public void ShowMoreGames()
    {
		ChartboostAndroid.cacheMoreApps(m_sLocation);
		if(ChartboostAndroid.hasCachedMoreApps(m_sLocation))
		{
			ChartboostAndroid.showMoreApps(m_sLocation);
			BlockTrue();
		}
    }

	// Show rewarded coin video
	public void ShowVideo()
	{
		// The flag marks a player-initiated request, so a later load failure can tell the player
		// no video is available.
		m_bButtonPressed = true;
		ChartboostAndroid.cacheRewardedVideo ("Video");
	
		// If nothing is cached yet, nothing is shown now. The flag stays set, so a later load
		// failure still reports NoVideos.
		if (ChartboostAndroid.hasCachedRewardedVideo ("Video"))
		{
			ChartboostAndroid.showRewardedVideo ("Video");
			GameObject.Find("EquipSceneController").GetComponent<EquipSceneController>().SetVideoBlocker();
			m_bButtonPressed = false;
		} 
	}


	// Has the rewarded video media been cached
	void didCacheRewardedVideoEvent(string location)
	{
		Debug.Log( "didCacheRewardedVideoEvent: " + location );
	}
	
	// Did the rewarded coin video fial to load?
	void didFailToLoadRewardedVideoEvent( string location, string error )
	{
		Debug.Log( "didFailToLoadRewardedVideoEvent: " + location + ", error: " + error );
		GameObject.Find("EquipSceneController").GetComponent<EquipSceneController>().RemoveVideoBlocker();
		// Failures from background caching only remove the blocker. The "no videos" message
		// appears only after a button press.
		if(m_bButtonPressed)
		{
			GameObject.Find("EquipSceneController").GetComponent<EquipSceneController>().NoVideos();
			m_bButtonPressed = false;
		}
	}
	
	// A rewarded coin video has finished
	void didFinishRewardedVideoEvent( string location, string reason )
	{
		Debug.Log( "didFinishRewardedVideoEvent. Location: " + location + ", reason: " + reason );
		GameObject.Find("EquipSceneController").GetComponent<EquipSceneController>().RemoveVideoBlocker();
	}
	
	// Reward the user with currency for watching a rewarded coin vidoe
	void didCompleteRewardedVideoEvent( int reward )
	{

		Debug.Log( "didCompleteRewardedVideoEvent. Reward: " + reward );
		// The reward value from the event is logged but not used. The coin amount comes from
		// FreeCoinsCompleted.
		GameObject.Find("EquipSceneController").GetComponent<EquipSceneController>().FreeCoinsCompleted();

	}

	// Interstitial has finished showing
	void didFinishInterstitialEvent( string location, string reason )
	{
		Debug.Log( "didFinishInterstitialEvent. Location: " + location + ", reason: " + reason );
		BlockFalse();
	}
	
	// More Games has finished showing
	void didFinishMoreAppsEvent( string location, string reason )
	{
		Debug.Log( "didFinishMoreAppsEvent. Location: " + location + ", reason: " + reason );
		BlockFalse();
		
	}

	void BlockFalse()
	{
		m_goBlock.SetActive(false);
	}
	void BlockTrue()
	{
		m_goBlock.SetActive(true);
	}	

}
