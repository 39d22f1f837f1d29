/*
 * Runs a two-step survivor dialog. Start slows the game almost to a halt, stops the player and
 * shows a random greeting. The first Ok click swaps in a random item offer and sets one matching
 * flag. The second click has ItemToPlayer grant that item through PlayerPrefs, refresh the player
 * and the UI, restore normal time and destroy the dialog. Offer and ItemToPlayer communicate only
 * through these flags, and Offer sets at most one of them.
 */
using UnityEngine;

public class NPCDialog : MonoBehaviour {

	public GameObject m_goAClick;
	public GameObject m_goFarewell;

	private bool m_Bolt = false;
	private bool m_bCrow = false;
	private bool m_bKey = false;
	private bool m_bLock = false;
	private bool m_bTools = false;
	private bool m_bAmmoPistol = false;
	private bool m_bAmmoRifle = false;
	private bool m_bAmmoShotgun = false;
	private bool m_bBomb = false;
	private bool m_bMedikit = false;
	private bool m_bMedicine = false;
	private bool m_bBottle = false;
	private bool m_bCans = false;
	private bool m_bRope = false;
	private int m_iClicks = 0;

	// Use this for initialization
	void Start () {

		// Scaled time runs 10,000 times slower until CloseDialog sets it back to 1, so anything
		// driven by scaled time barely moves while the dialog is open.
		Time.timeScale = 0.0001f;

		GameObject.Find ("Player").GetComponent<Player>().StopPlayer();
	
		// CHOOSE MESSAGE
		Dialog ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Dialog(){

		tk2dSprite dialog = GameObject.Find ("DialogBG").GetComponent<tk2dSprite>();

		// The integer roll of 0 to 99 falls into eight bands of 12 or 13 values. Nice fills two of
		// those bands, 25 to 37 and 75 to 87, so it appears 26% of the time.
		float temp = Random.Range(0,100);
		if(temp < 12.5f){
			dialog.SetSprite("NPCGreeting_Healthy");
		}
		else if(temp < 25f){
			dialog.SetSprite("NPCGreeting_Lost");
		}
		else if(temp < 37.5f){
			dialog.SetSprite("NPCGreeting_Nice");
		}
		else if(temp < 50f){
			dialog.SetSprite("NPCGreeting_NISC");
		}
		else if(temp < 62.5f){
			dialog.SetSprite("NPCGreeting_Others");
		}
		else if(temp < 75f){
			dialog.SetSprite("NPCGreeting_Stuff");
		}
		else if(temp < 87.5){
			dialog.SetSprite("NPCGreeting_Nice");
		}
		else{
			dialog.SetSprite("NPCGreeting_Survivor");
		}
	}

	private void Offer(){

		tk2dSprite dialog = GameObject.Find ("DialogBG").GetComponent<tk2dSprite>();
		tk2dSprite button = GameObject.Find ("CloseDialog").GetComponent<tk2dSprite>();

		float temp = Random.Range(0,100);

		// Fourteen items on an integer roll of 0 to 99: the bolt cutter (0-7) and the bomb (50-57)
		// take 8 values each, the others, Tools (93-99) among them, 7 each.
		if(temp < 7.14f){
			// BOLT
			m_Bolt = true;
			dialog.SetSprite("NPCOffer_BoltCutter");
		}
		else if(temp < 14.28f){
			// CROW
			m_bCrow = true;
			dialog.SetSprite("NPCOffer_Crowbar");
		}
		else if(temp < 21.42f){
			// KEY
			m_bKey = true;
			dialog.SetSprite("NPCOffer_Key");
		}
		else if(temp < 28.56f){
			// LOCK
			m_bLock = true;
			dialog.SetSprite("NPCOffer_LockPick");
		}
		else if(temp < 35.7f){
			// AMMO PISTOL
			m_bAmmoPistol = true;
			dialog.SetSprite("NPCOffer_AmmoPistol");
		}
		else if(temp < 42.84f){
			// AMMO RIFLE
			m_bAmmoRifle = true;
			dialog.SetSprite("NPCOffer_AmmoRifle");
		}
		else if(temp < 49.98f){
			// AMMO SHOTGUN
			m_bAmmoShotgun = true;
			dialog.SetSprite("NPCOffer_AmmoShotGun");
		}
		else if(temp < 57.12f){
			// BOMB
			m_bBomb = true;
			dialog.SetSprite("NPCOffer_Bomb");
		}
		else if(temp < 64.26f){
			// MEDIKITS
			m_bMedikit = true;
			dialog.SetSprite("NPCOffer_Medkit");
		}
		else if(temp < 71.4f){
			// BOTTLES MEDICINE
			m_bMedicine = true;
			dialog.SetSprite("NPCOffer_Medicine");
		}
		else if(temp < 78.54f){
			// ROPES
			m_bRope = true;
			dialog.SetSprite("NPCOffer_Rope");
		}
		else if(temp < 85.68f){
			// CANS
			m_bCans = true;
			dialog.SetSprite("NPCOffer_CannedGoods");
		}
		else if(temp < 92.82f){
			// BOTTLES
			m_bBottle = true;
			dialog.SetSprite("NPCOffer_Bottle");
		}
		else{
			// TOOLS
			m_bTools = true;
			dialog.SetSprite("NPCOffer_Tools");
		}

		// The close button now reads OK, and the next Ok call grants the item and closes the
		// dialog.
		button.SetSprite ("Button_OK");
	}

	private void CloseDialog(){

		ItemToPlayer();
		
		// Normal time is restored only here, after the item has been granted.
		Time.timeScale = 1f;

		Destroy (this.gameObject);
	}

	private void ItemToPlayer(){
		// Bolt cutters and crowbars overwrite the stored count with 5, while every other item adds
		// to its existing count.
		if(m_Bolt){

			PlayerPrefs.SetInt ("BoltCutters",5);
		}
		else if(m_bCrow){

			PlayerPrefs.SetInt ("CrowBars",5);
		}
		else if(m_bKey){
			// KEY
			int temp = PlayerPrefs.GetInt ("Key");
			temp++;
			PlayerPrefs.SetInt ("Key",temp);
		}
		else if(m_bLock){
			// LOCK
			int temp = PlayerPrefs.GetInt ("LockPicks");
			// Random.Range with integer arguments excludes its maximum, so 4 or 5 lock picks are
			// added.
			temp += Mathf.RoundToInt(Random.Range(4,6));
			PlayerPrefs.SetInt ("LockPicks",temp);
		}
		else if(m_bTools){
			// TOOLS
			int temp = PlayerPrefs.GetInt ("Tools");
			temp++;
			PlayerPrefs.SetInt ("Tools",temp);
		}
		else if(m_bAmmoPistol){
			// AMMO PISTOL
			int temp = PlayerPrefs.GetInt ("PistolBullets");
			temp += 12;
			PlayerPrefs.SetInt ("PistolBullets",temp);
		}
		else if(m_bAmmoRifle){
			// AMMO RIFLE
			int temp = PlayerPrefs.GetInt ("RifleBullets");
			temp += 25;
			PlayerPrefs.SetInt ("RifleBullets",temp);
		}
		else if(m_bAmmoShotgun){
			// AMMO SHOTGUN
			int temp = PlayerPrefs.GetInt ("ShotgunBullets");
			temp += 6;
			PlayerPrefs.SetInt ("ShotgunBullets",temp);
		}
		else if(m_bBomb){
			// BOMB
			int temp = PlayerPrefs.GetInt ("Bombs");
			temp++;
			PlayerPrefs.SetInt ("Bombs",temp);
		}
		else if(m_bMedikit){
			// MEDIKITS
			int temp = PlayerPrefs.GetInt ("MediKits");
			temp++;
			PlayerPrefs.SetInt ("MediKits",temp);
		}
		else if(m_bMedicine){
			// BOTTLES MEDICINE
			int temp = PlayerPrefs.GetInt ("Medicine");
			temp++;
			PlayerPrefs.SetInt ("Medicine",temp);
		}
		else if(m_bBottle){
			// BOTTLES
			int temp = PlayerPrefs.GetInt ("Bottles");
			temp++;
			PlayerPrefs.SetInt ("Bottles",temp);
		}
		else if(m_bCans){
			// CANS
			int temp = PlayerPrefs.GetInt ("Cans");
			temp++;
			PlayerPrefs.SetInt ("Cans", temp);
		}
		else if(m_bRope){
			// ROPES
			int temp = PlayerPrefs.GetInt ("Ropes");
			temp++;
			PlayerPrefs.SetInt ("Ropes", temp);
		}
		// SetInt updates the in-memory values immediately, so these refreshes already see the new
		// counts before Save writes them out.
		GameObject.Find ("Player").GetComponent<Player>().RecountBullets();
		GameObject.Find ("SceneController").GetComponent<SceneController>().CheckAllUI();
		
		PlayerPrefs.Save ();
	}

	public void Ok(){
		// SOUND CLICK
		Instantiate(m_goAClick);
	
		// The first click shows the offer and any later click closes the dialog. CloseDialog
		// destroys this object at the end of the frame, so the farewell below is still created.
		if(m_iClicks == 0){
			// OFFER IT
			Offer();
			m_iClicks++;
		}
		else{
			CloseDialog();
			Instantiate(m_goFarewell);
		}
	}
}
