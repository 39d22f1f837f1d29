using UnityEngine;

public class EquipSceneController : MonoBehaviour
{
	// ******* UI TEXT MESHES ******* //
	public tk2dTextMesh m_tkmMoney;
	public tk2dTextMesh m_tkmKeys;
	public tk2dTextMesh m_tkmMedKits;
	public tk2dTextMesh m_tkmMedicine;
	public tk2dTextMesh m_tkmBottles;
	public tk2dTextMesh m_tkmPistolBullets;
	public tk2dTextMesh m_tkmRifleBullets;
	public tk2dTextMesh m_tkmShotgunBullets;
	
	public tk2dTextMesh m_tkmPistols;
	public tk2dTextMesh m_tkmRifles;
	public tk2dTextMesh m_tkmShotguns;
	public tk2dTextMesh m_tkmLighters;
	public tk2dTextMesh m_tkmCamps;
	public tk2dTextMesh m_tkmCans;
	public tk2dTextMesh m_tkmRopes;
	public tk2dTextMesh m_tkmPaper;
	public tk2dTextMesh m_tkmWood;
	
	public tk2dTextMesh m_tkmNeedle;
	public tk2dTextMesh m_tkmBomb;
	public tk2dTextMesh m_tkmElectronics;
	public tk2dTextMesh m_tkmChemical;
	public tk2dTextMesh m_tkmTools;
	
	
	// ******* SHOP PANEL ITEM ******* //
	public GameObject m_goKeys;
	
	public GameObject m_goMediKits;
	public GameObject m_goMedicine;
	public GameObject m_goBottles;
	public GameObject m_goPistolBullets;
	public GameObject m_goRifleBullets;
	public GameObject m_goShotgunBullets;
	
	public GameObject m_goPistol;
	public GameObject m_goRifle;
	public GameObject m_goShotgun;
	public GameObject m_goLighter;
	public GameObject m_goCamp;
	public GameObject m_goCans;
	public GameObject m_goRope;
	public GameObject m_goPaper;
	public GameObject m_goWood;
	
	public GameObject m_goNeedle;
	public GameObject m_goBomb;
	public GameObject m_goElectronics;
	public GameObject m_goChemical;
	public GameObject m_goTools;
	
	// ******* PRICE TAGS ******* //
	public GameObject m_tkmPriceKeys;
	
	public GameObject m_tkmPriceMedikits;
	public GameObject m_tkmPriceMedicine;
	public GameObject m_tkmPriceNeedles;
	public GameObject m_tkmPriceShotgunB;
	public GameObject m_tkmPricePistolB;
	public GameObject m_tkmPriceRifleB;
	
	public GameObject m_tkmPriceRifle;
	public GameObject m_tkmPricePistol;
	public GameObject m_tkmPriceShotgun;
	public GameObject m_tkmPriceLighters;
	public GameObject m_tkmPriceCans;
	public GameObject m_tkmPriceRopes;
	
	public GameObject m_tkmPriceBomb;
	public GameObject m_tkmPriceChemicals;
	public GameObject m_tkmPriceTools;
	
	// ******* ASSIST OPTIONS ******* //
	public GameObject m_goNotes;

	// ******* PREFABS ******* //
	public GameObject m_goAClick;
	public GameObject m_goAItemDrop;
	public GameObject m_goOptionsPanel;
    public GameObject m_goStatsPanel;
	public GameObject m_goBundlesPanel;
	public GameObject m_goBundleConfirm;
	public GameObject m_goResetConfirm;
	public GameObject m_goQuitConfirm;
	public GameObject m_goHelp;
	public GameObject m_goMoreCoins;
	public GameObject m_goNoVideos;
	public GameObject m_goPistolHealth;
	public GameObject m_goRifleHealth;
	public GameObject m_goShotgunHealth;
	public GameObject m_goLockedPistol;
	public GameObject m_goLockedRifle;
	public GameObject m_goLockedShotgun;
	public GameObject m_goLockedBomb;
	public GameObject m_goLockedLighter;
	public GameObject m_goLockedMeds;
	public GameObject m_goLockedChemicals;
	public GameObject m_goLockedRepair;
	public GameObject m_goLockedRope;
	public GameObject m_goLockedNeedle;
	public ChartBoostScript m_csChartboost;	
	public GameObject m_goVideoBlocker;

	private int m_iCoins;
	private bool m_bMoreShow;
	private bool m_bIsBillingSupported;
	
	// Use this for initialization
	void Start ()
	{
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY" );
		
		// listen for billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		LockItems();
		
		Time.timeScale = .0001f;
		
		Positions();
		QtyMoney();
		QtyKeys();
		QtyMedKits();
		QtyMedicine();
		QtyBottles();
		QtyPistolBullets();
		QtyRifleBullets();
		QtyShotgunBullets();
		QtyPistols();
		
		QtyRifles();
		QtyShotguns();
		QtyLighters();
		QtyCamps();
		QtyCans();
		QtyRopes();
		QtyPaper();
		QtyWood();
		QtyNeedle();
		QtyBombs();
		QtyChemicals();
		QtyElectronics();
		QtyTools();
		
		if(Application.loadedLevelName == "MainMenu")
		{
			Destroy(GameObject.Find("Quit"));
		}
		
		CheckCoins();
		WpnHealth();
		Notes();
		
		GameObject goCheckin = GameObject.Find("Farewell(Clone)");
		if(goCheckin != null)
    	{
       		Destroy(goCheckin);
    	}
	}
 
	// Update is called once per frame
	void Update ()
	{
	}
	
	// A level load also removes the panel, without ExitPanel, so the purchase handler goes here too.
	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}
	
	private void LockItems()
	{
		int iSolved = PlayerPrefs.GetInt("HighScore");
		int iUnlock = PlayerPrefs.GetInt("UnlockWeapons");
		
		if(iSolved < 100)
		{
			m_goLockedPistol.SetActive(true);
			m_goLockedRifle.SetActive(true);
			m_goLockedShotgun.SetActive(true);
			m_goLockedBomb.SetActive(true);
			m_goLockedLighter.SetActive(true);
			m_goLockedMeds.SetActive(true);
			m_goLockedChemicals.SetActive(true);
			m_goLockedRepair.SetActive(true);
			m_goLockedRope.SetActive(true);
			m_goLockedNeedle.SetActive(true);
		}
		else if(iSolved < 300)
		{
			m_goLockedRifle.SetActive(true);
			m_goLockedShotgun.SetActive(true);
			m_goLockedLighter.SetActive(true);
			m_goLockedChemicals.SetActive(true);
			m_goLockedNeedle.SetActive(true);
		}
		else if(iSolved < 1000)
		{
			m_goLockedShotgun.SetActive(true);
			m_goLockedLighter.SetActive(true);
		}
		else if(iSolved < 3000)
		{
			m_goLockedLighter.SetActive(true);
		}
		
		if(iUnlock == 1)
		{
			m_goLockedPistol.SetActive(false);
			m_goLockedRifle.SetActive(false);
			m_goLockedShotgun.SetActive(false);
		}
	}
 
	// ******** PURCHASE FUNCTIONS ******** //
	public void BuyPistol()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 75 && PlayerPrefs.GetInt("Pistols") < 1)
		{
			iMoney -= 75;
			int iPistols = PlayerPrefs.GetInt("Pistols");
			iPistols += 1;
			PlayerPrefs.SetInt("Pistols", iPistols);
			PlayerPrefs.SetInt("Money", iMoney);
			QtyPistols();
			QtyMoney();
			Positions();
			PlayerPrefs.SetInt("PistolDamage", 250);
			PlayerPrefs.Save();
			WpnHealth();
		}
		else if(iMoney >= 75 && PlayerPrefs.GetInt("PistolDamage") < 250)
		{
			iMoney -= 75;
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.SetInt("PistolDamage", 250);
			PlayerPrefs.Save();
			QtyMoney();
			WpnHealth();
		}
		else if(iMoney < 75)
		{
			MoreCoins();
		}
	}
	
	public void BuyRifle()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 100 && PlayerPrefs.GetInt("Rifles") < 1)
		{
			iMoney -= 100;
			int iRifles = PlayerPrefs.GetInt("Rifles");
			iRifles += 1;
			PlayerPrefs.SetInt("Rifles", iRifles);
			PlayerPrefs.SetInt("Money", iMoney);
			QtyRifles();
			QtyMoney();
			Positions();
			PlayerPrefs.SetInt("RifleDamage", 500);
			PlayerPrefs.Save();
			WpnHealth();
		}
		else if(iMoney >= 100 && PlayerPrefs.GetInt("RifleDamage") < 500)
		{
			iMoney -= 100;
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.SetInt("RifleDamage", 500);
			PlayerPrefs.Save();
			QtyMoney();
			WpnHealth();
		}
		else if(iMoney < 100)
		{
			MoreCoins();
		}
	}
	
	public void BuyShotgun()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 150 && PlayerPrefs.GetInt("Shotguns") < 1)
		{
			iMoney -= 150;
			int iShotguns = PlayerPrefs.GetInt("Shotguns");
			iShotguns += 1;
			PlayerPrefs.SetInt("Shotguns", iShotguns);
			PlayerPrefs.SetInt("Money", iMoney);
			QtyShotguns();
			QtyMoney();
			Positions();
			PlayerPrefs.SetInt("ShotgunDamage", 125);
			PlayerPrefs.Save();
			WpnHealth();
		}
		else if(iMoney >= 150 && PlayerPrefs.GetInt("ShotgunDamage") < 125)
		{
			iMoney -= 150;
			PlayerPrefs.SetInt("Money", iMoney);
			QtyMoney();
			PlayerPrefs.SetInt("ShotgunDamage", 125);
			PlayerPrefs.Save();
			WpnHealth();
		}
		else if(iMoney < 150)
		{
			MoreCoins();
		}
	}
	
	public void BuyPistolAmmo()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 15)
		{
			iMoney -= 15;
			int iBullets = PlayerPrefs.GetInt("PistolBullets");
			iBullets += 12;
			PlayerPrefs.SetInt("PistolBullets", iBullets);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyPistolBullets();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyRifleAmmo()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 15)
		{
			iMoney -= 15;
			int iBullets = PlayerPrefs.GetInt("RifleBullets");
			iBullets += 25;
			PlayerPrefs.SetInt("RifleBullets", iBullets);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyRifleBullets();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyShotgunAmmo()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 15)
		{
			iMoney -= 15;
			int iBullets = PlayerPrefs.GetInt("ShotgunBullets");
			iBullets += 6;
			PlayerPrefs.SetInt("ShotgunBullets", iBullets);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyShotgunBullets();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
		
	public void BuyKey()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 1)
		{
			iMoney -= 1;
			int iKey = PlayerPrefs.GetInt("LockPicks");
			iKey += 1;
			PlayerPrefs.SetInt("LockPicks", iKey);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyKeys();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}	
	public void BuyMedicine()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iMedi = PlayerPrefs.GetInt("Medicine");
			iMedi += 1;
			PlayerPrefs.SetInt("Medicine", iMedi);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyMedicine();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyBottle()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iBottles = PlayerPrefs.GetInt("Bottles");
			iBottles += 1;
			PlayerPrefs.SetInt("Bottles", iBottles);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyBottles();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
		
	public void BuyLighter()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iLighters = PlayerPrefs.GetInt("Lighters");
			iLighters += 1;
			PlayerPrefs.SetInt("Lighters", iLighters);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyLighters();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyRope()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iRopes = PlayerPrefs.GetInt("Ropes");
			iRopes += 1;
			PlayerPrefs.SetInt("Ropes", iRopes);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyRopes();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyCans()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iCans = PlayerPrefs.GetInt("Cans");
			iCans += 1;
			PlayerPrefs.SetInt("Cans", iCans);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyCans();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyWood()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iWood = PlayerPrefs.GetInt("Wood");
			iWood += 1;
			PlayerPrefs.SetInt("Wood", iWood);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyWood();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyPaper()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iPaper = PlayerPrefs.GetInt("Paper");
			iPaper += 1;
			PlayerPrefs.SetInt("Paper", iPaper);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyPaper();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyMediKit()
	{
		if(PlayerPrefs.GetInt("Bottles") >= 1 && PlayerPrefs.GetInt("Medicine") >= 1 && PlayerPrefs.GetInt("Needles") >= 1)
		{
			CreateMedikit();
		}
		else
		{
			Click();
			int iMoney = PlayerPrefs.GetInt("Money");
			if(iMoney >= 20)
			{
				iMoney -= 20;
				int iMediKit = PlayerPrefs.GetInt("MediKits");
				iMediKit += 1;
				PlayerPrefs.SetInt("MediKits", iMediKit);
				PlayerPrefs.SetInt("Money", iMoney);
				PlayerPrefs.Save();
				QtyMedKits();
				QtyMoney();
				Positions();
			}
			else
			{
				MoreCoins();
			}
		}
	}
	
	public void BuyNeedle()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iNeedle = PlayerPrefs.GetInt("Needles");
			iNeedle += 1;
			PlayerPrefs.SetInt("Needles", iNeedle);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyNeedle();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyBomb()
	{
		Click();
		if(PlayerPrefs.GetInt("Electronics") >= 1 && PlayerPrefs.GetInt("Chemicals") >= 1)
		{
			CreateBomb();
		}
		else
		{
			int iMoney = PlayerPrefs.GetInt("Money");
			if(iMoney >= 20)
			{
				iMoney -= 20;
				int iBomb = PlayerPrefs.GetInt("Bombs");
				iBomb += 1;
				PlayerPrefs.SetInt("Bombs", iBomb);
				PlayerPrefs.SetInt("Money", iMoney);
				PlayerPrefs.Save();
				QtyBombs();
				QtyMoney();
				Positions();
			}
			else
			{
				MoreCoins();
			}
		}
	}
	
	public void BuyChemicals()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 5)
		{
			iMoney -= 5;
			int iChemicals = PlayerPrefs.GetInt("Chemicals");
			iChemicals += 1;
			PlayerPrefs.SetInt("Chemicals", iChemicals);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyChemicals();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
	
	public void BuyTools()
	{
		Click();
		int iMoney = PlayerPrefs.GetInt("Money");
		if(iMoney >= 20)
		{
			iMoney -= 20;
			int iTools = PlayerPrefs.GetInt("Tools");
			iTools += 1;
			PlayerPrefs.SetInt("Tools", iTools);
			PlayerPrefs.SetInt("Money", iMoney);
			PlayerPrefs.Save();
			QtyTools();
			QtyMoney();
			Positions();
		}
		else
		{
			MoreCoins();
		}
	}
		
	// ******** TEXT UPDATE FUNCTIONS ******** //
	private void QtyMoney()
	{
		m_tkmMoney.text = PlayerPrefs.GetInt("Money").ToString();
		m_tkmMoney.Commit();
	}
	
	private void QtyKeys()
	{
		m_tkmKeys.text = PlayerPrefs.GetInt("LockPicks").ToString();
		m_tkmKeys.Commit();
	}
	
	private void QtyMedKits()
	{
		m_tkmMedKits.text = PlayerPrefs.GetInt("MediKits").ToString();
		m_tkmMedKits.Commit();
	}
	
	private void QtyMedicine()
	{
		m_tkmMedicine.text = PlayerPrefs.GetInt("Medicine").ToString();
		m_tkmMedicine.Commit();
	}
	
	private void QtyBottles()
	{
		m_tkmBottles.text = PlayerPrefs.GetInt("Bottles").ToString();
		m_tkmBottles.Commit();
	}
	
	private void QtyPistolBullets()
	{
		m_tkmPistolBullets.text = PlayerPrefs.GetInt("PistolBullets").ToString();
		m_tkmPistolBullets.Commit();
	}
	
	private void QtyRifleBullets()
	{
		m_tkmRifleBullets.text = PlayerPrefs.GetInt("RifleBullets").ToString();
		m_tkmRifleBullets.Commit();
	}
	
	private void QtyShotgunBullets()
	{
		m_tkmShotgunBullets.text = PlayerPrefs.GetInt("ShotgunBullets").ToString();
		m_tkmShotgunBullets.Commit();
	}
	
	private void QtyPistols()
	{
		m_tkmPistols.text = PlayerPrefs.GetInt("Pistols").ToString();
		m_tkmPistols.Commit();
	}
	
	private void QtyRifles()
	{
		m_tkmRifles.text = PlayerPrefs.GetInt("Rifles").ToString();
		m_tkmRifles.Commit();
	}
	
	private void QtyShotguns()
	{
		m_tkmShotguns.text = PlayerPrefs.GetInt("Shotguns").ToString();
		m_tkmShotguns.Commit();
	}
	
	private void QtyLighters()
	{
		m_tkmLighters.text = PlayerPrefs.GetInt("Lighters").ToString();
		m_tkmLighters.Commit();
	}
	
	private void QtyCamps()
	{
		m_tkmCamps.text = PlayerPrefs.GetInt("Camps").ToString();
		m_tkmCamps.Commit();
	}
	
	private void QtyCans()
	{
		m_tkmCans.text = PlayerPrefs.GetInt("Cans").ToString();
		m_tkmCans.Commit();
	}
	
	private void QtyRopes()
	{
		m_tkmRopes.text = PlayerPrefs.GetInt("Ropes").ToString();
		m_tkmRopes.Commit();
	}
	
	private void QtyPaper()
	{
		m_tkmPaper.text = PlayerPrefs.GetInt("Paper").ToString();
		m_tkmPaper.Commit();
	}
	
	private void QtyWood()
	{
		m_tkmWood.text = PlayerPrefs.GetInt("Wood").ToString();
		m_tkmWood.Commit();
	}
	
	private void QtyNeedle()
	{
		m_tkmNeedle.text = PlayerPrefs.GetInt("Needles").ToString();
		m_tkmNeedle.Commit();
	}
	
	private void QtyBombs()
	{
		m_tkmBomb.text = PlayerPrefs.GetInt("Bombs").ToString();
		m_tkmBomb.Commit();
	}
	
	private void QtyElectronics()
	{
		m_tkmElectronics.text = PlayerPrefs.GetInt("Electronics").ToString();
		m_tkmElectronics.Commit();
	}
	
	private void QtyChemicals()
	{
		m_tkmChemical.text = PlayerPrefs.GetInt("Chemicals").ToString();
		m_tkmChemical.Commit();
	}
	
	private void QtyTools()
	{
		m_tkmTools.text = PlayerPrefs.GetInt("Tools").ToString();
		m_tkmTools.Commit();
	}
	
	/**********  PANELS AND PURCHASES FUNCTIONS **********/
	public void ExitPanel(GameObject obj)
	{
		Click();
		GoogleIAB.unbindService();
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		m_csChartboost.RemoveListeners();
		
		Time.timeScale = 1;
		if(Application.loadedLevelName == "GameScene")
		{
			GameObject.Find("Player").GetComponent<Player>().RecountBullets();
			GameObject.Find("Player").GetComponent<Player>().ReCheckHealth();
			GameObject.Find("SceneController").GetComponent<SceneController>().MediLabel();
			GameObject.Find("SceneController").GetComponent<SceneController>().MoneyLabel();
			GameObject.Find("SceneController").GetComponent<SceneController>().TrayItems();
			GameObject.Find("SceneController").GetComponent<SceneController>().LockPickLabel();
		}
		Destroy(obj.transform.parent.gameObject);
	}
	
	public void Exit(GameObject obj)
	{
		Click();
		Destroy(obj.transform.parent.gameObject);
	}
	
	public void OptionsPanel()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goOptionsPanel, new Vector3(0, 0, 6), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goOptionsPanel);	
		}
		
		CheckButtonIcons();
	}
	
	public void StatsPanel()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goStatsPanel, new Vector3(0, 0, 6), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goStatsPanel);	
		}
	}
	
	public void BundlesPanel()
	{
		Click();
		if(m_bIsBillingSupported)
	    {
	        string[] skus = {"hl_1dollar_coinbundle", "hl_2dollar_coinbundle", "hl_3dollar_coinbundle", "hl_10dollar_coinbundle"};
	        GoogleIAB.queryInventory( skus );
	    }
	
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goBundlesPanel, new Vector3(0, 0, 6), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goBundlesPanel);	
		}
	}
	
	public void Quit()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goQuitConfirm, new Vector3(0, 0, 4), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goQuitConfirm);	
		}
	}
	
	private void MoreCoins()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goMoreCoins, new Vector3(0, 0, 4), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goMoreCoins);	
		}
	}
	
	public void FreeCoins()
	{
		Click();
		m_csChartboost.ShowVideo();
	}
	
	public void FreeCoinsCompleted()
	{
		int iCoin = PlayerPrefs.GetInt("Money");
		iCoin += 1;
		PlayerPrefs.SetInt("Money", iCoin);
		PlayerPrefs.Save();
		QtyMoney();
		Positions();
		
		m_goVideoBlocker.SetActive(false);
	}
	
	public void SetVideoBlocker()
	{
		m_goVideoBlocker.SetActive(true);
	}
	
	public void RemoveVideoBlocker()
	{
		m_goVideoBlocker.SetActive(false);
	}

	public void NoVideos()
	{
		if(GameObject.Find("NoVideos(Clone)") == null)
		{
			if(Application.loadedLevelName == "MainMenu")
			{
				Instantiate(m_goNoVideos, new Vector3(0, 0, 4), Quaternion.identity);	
			}
			else if(Application.loadedLevelName == "GameScene")
			{
				Instantiate(m_goNoVideos);	
			}
		}
	}
	
	// ******** TEXT COLOR AND POSITION ADJUSTMENTS ******** //
	private void Positions()
	{
		//~~~~~ KEY STRUCTURE ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 1)
		{
			m_tkmPriceKeys.transform.position = new Vector3(m_tkmPriceKeys.transform.position.x, m_tkmPriceKeys.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceKeys.transform.position = new Vector3(m_tkmPriceKeys.transform.position.x, m_tkmPriceKeys.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("LockPicks") < 1)
		{
			m_tkmKeys.transform.position = new Vector3(m_tkmKeys.transform.position.x, m_tkmKeys.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmKeys.transform.position = new Vector3(m_tkmKeys.transform.position.x, m_tkmKeys.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 1 && PlayerPrefs.GetInt("LockPicks") < 1)
		{
			m_goKeys.SetActive(false);
		}
		else
		{
			m_goKeys.SetActive(true);
		}
		
		//~~~~~ POWER STRUCTURE ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 20)
		{
			m_tkmPriceMedikits.transform.position = new Vector3(m_tkmPriceMedikits.transform.position.x, m_tkmPriceMedikits.transform.position.y,30.0f);
		}
		else
		{
			m_tkmPriceMedikits.transform.position = new Vector3(m_tkmPriceMedikits.transform.position.x, m_tkmPriceMedikits.transform.position.y,8.0f);
		}
		
		if(PlayerPrefs.GetInt("MediKits") < 1)
		{
			m_tkmMedKits.transform.position = new Vector3(m_tkmMedKits.transform.position.x, m_tkmMedKits.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmMedKits.transform.position = new Vector3(m_tkmMedKits.transform.position.x, m_tkmMedKits.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Bottles") >= 1 && PlayerPrefs.GetInt("Medicine") >= 1 && PlayerPrefs.GetInt("Needles") >= 1)
		{
			m_goMediKits.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Money") < 20 && PlayerPrefs.GetInt("MediKits") < 1)
		{
			m_goMediKits.SetActive(false);
		}
		else
		{
			m_goMediKits.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceMedicine.transform.position = new Vector3(m_tkmPriceMedicine.transform.position.x, m_tkmPriceMedicine.transform.position.y,30.0f);
		}
		else
		{
			m_tkmPriceMedicine.transform.position = new Vector3(m_tkmPriceMedicine.transform.position.x, m_tkmPriceMedicine.transform.position.y,8.0f);
		}
		
		if(PlayerPrefs.GetInt("Medicine") < 1)
		{
			m_tkmMedicine.transform.position = new Vector3(m_tkmMedicine.transform.position.x, m_tkmMedicine.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmMedicine.transform.position = new Vector3(m_tkmMedicine.transform.position.x, m_tkmMedicine.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5 && PlayerPrefs.GetInt("Medicine") < 1)
		{
			m_goMedicine.SetActive(false);
		}
		else
		{
			m_goMedicine.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Bottles") > 0)
		{
			m_goBottles.SetActive(true);
			m_tkmBottles.transform.position = new Vector3(m_tkmBottles.transform.position.x, m_tkmBottles.transform.position.y, 8.0f);
		}
		else
		{
			m_goBottles.SetActive(false);
			m_tkmBottles.transform.position = new Vector3(m_tkmBottles.transform.position.x, m_tkmBottles.transform.position.y, 30.0f);
		}
		
		//~~~~~ AMMUNITION ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 15)
		{
			m_tkmPricePistolB.transform.position = new Vector3(m_tkmPricePistolB.transform.position.x, m_tkmPricePistolB.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPricePistolB.transform.position = new Vector3(m_tkmPricePistolB.transform.position.x, m_tkmPricePistolB.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("PistolBullets") < 1)
		{
			m_tkmPistolBullets.transform.position = new Vector3(m_tkmPistolBullets.transform.position.x, m_tkmPistolBullets.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPistolBullets.transform.position = new Vector3(m_tkmPistolBullets.transform.position.x, m_tkmPistolBullets.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("PistolBullets") < 1 && PlayerPrefs.GetInt("Money") < 15)
		{
			m_goPistolBullets.SetActive(false);
		}
		else
		{
			m_goPistolBullets.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 15)
		{
			m_tkmPriceRifleB.transform.position = new Vector3(m_tkmPriceRifleB.transform.position.x, m_tkmPriceRifleB.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceRifleB.transform.position = new Vector3(m_tkmPriceRifleB.transform.position.x, m_tkmPriceRifleB.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("RifleBullets") < 1)
		{
			m_tkmRifleBullets.transform.position = new Vector3(m_tkmRifleBullets.transform.position.x, m_tkmRifleBullets.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmRifleBullets.transform.position = new Vector3(m_tkmRifleBullets.transform.position.x, m_tkmRifleBullets.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("RifleBullets") < 1 && PlayerPrefs.GetInt("Money") < 15)
		{
			m_goRifleBullets.SetActive(false);
		}
		else
		{
			m_goRifleBullets.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 15)
		{
			m_tkmPriceShotgunB.transform.position = new Vector3(m_tkmPriceShotgunB.transform.position.x, m_tkmPriceShotgunB.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceShotgunB.transform.position = new Vector3(m_tkmPriceShotgunB.transform.position.x, m_tkmPriceShotgunB.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("ShotgunBullets") < 1)
		{
			m_tkmShotgunBullets.transform.position = new Vector3(m_tkmShotgunBullets.transform.position.x, m_tkmShotgunBullets.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmShotgunBullets.transform.position = new Vector3(m_tkmShotgunBullets.transform.position.x, m_tkmShotgunBullets.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("ShotgunBullets") < 1 && PlayerPrefs.GetInt("Money") < 15)
		{
			m_goShotgunBullets.SetActive(false);
		}
		else
		{
			m_goShotgunBullets.SetActive(true);
		}
		
		//~~~~~ WEAPON STRUCTURE ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 75)
		{
			m_tkmPricePistol.transform.position = new Vector3(m_tkmPricePistol.transform.position.x, m_tkmPricePistol.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPricePistol.transform.position = new Vector3(m_tkmPricePistol.transform.position.x, m_tkmPricePistol.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Pistols") < 1)
		{
			m_tkmPistols.transform.position = new Vector3(m_tkmPistols.transform.position.x, m_tkmPistols.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPistols.transform.position = new Vector3(m_tkmPistols.transform.position.x, m_tkmPistols.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Pistols") < 1 && PlayerPrefs.GetInt("Money") < 75)
		{
			m_goPistol.SetActive(false);
			m_goPistolHealth.SetActive(false);
		}
		else
		{
			m_goPistol.SetActive(true);
			m_goPistolHealth.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Money") < 100)
		{
			m_tkmPriceRifle.transform.position = new Vector3(m_tkmPriceRifle.transform.position.x, m_tkmPriceRifle.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceRifle.transform.position = new Vector3(m_tkmPriceRifle.transform.position.x, m_tkmPriceRifle.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Rifles") < 1)
		{
			m_tkmRifles.transform.position = new Vector3(m_tkmRifles.transform.position.x, m_tkmRifles.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmRifles.transform.position = new Vector3(m_tkmRifles.transform.position.x, m_tkmRifles.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 100 && PlayerPrefs.GetInt("Rifles") < 1)
		{
			m_goRifle.SetActive(false);
			m_goRifleHealth.SetActive(false);
		}
		else
		{
			m_goRifle.SetActive(true);
			m_goRifleHealth.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Money") < 150)
		{
			m_tkmPriceShotgun.transform.position = new Vector3(m_tkmPriceShotgun.transform.position.x, m_tkmPriceShotgun.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceShotgun.transform.position = new Vector3(m_tkmPriceShotgun.transform.position.x, m_tkmPriceShotgun.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Shotguns") < 1)
		{
			m_tkmShotguns.transform.position = new Vector3(m_tkmShotguns.transform.position.x, m_tkmShotguns.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmShotguns.transform.position = new Vector3(m_tkmShotguns.transform.position.x, m_tkmShotguns.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Shotguns") < 1 && PlayerPrefs.GetInt("Money") < 150)
		{
			m_goShotgun.SetActive(false);
			m_goShotgunHealth.SetActive(false);
		}
		else
		{
			m_goShotgun.SetActive(true);
			m_goShotgunHealth.SetActive(true);
		}

		
		
		//~~~~~ FIRE STRUCTURE ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceLighters.transform.position = new Vector3(m_tkmPriceLighters.transform.position.x, m_tkmPriceLighters.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceLighters.transform.position = new Vector3(m_tkmPriceLighters.transform.position.x, m_tkmPriceLighters.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Lighters") < 1)
		{
			m_tkmLighters.transform.position = new Vector3(m_tkmLighters.transform.position.x, m_tkmLighters.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmLighters.transform.position = new Vector3(m_tkmLighters.transform.position.x, m_tkmLighters.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Lighters") < 1 && PlayerPrefs.GetInt("Money") < 5)
		{
			m_goLighter.SetActive(false);
		}
		else
		{
			m_goLighter.SetActive(true);
		}
		
		
		if(PlayerPrefs.GetInt("Lighters") >= 1 && PlayerPrefs.GetInt("Cans") >= 1 && PlayerPrefs.GetInt("Ropes") >= 1 && PlayerPrefs.GetInt("Paper") >= 1 && PlayerPrefs.GetInt("Wood") >= 1)
		{
			m_goCamp.SetActive(true);
		}
		else
		{
			m_goCamp.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("Camps") < 1)
		{
			m_tkmCamps.transform.position = new Vector3(m_tkmCamps.transform.position.x, m_tkmCamps.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmCamps.transform.position = new Vector3(m_tkmCamps.transform.position.x, m_tkmCamps.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceCans.transform.position = new Vector3(m_tkmPriceCans.transform.position.x, m_tkmPriceCans.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceCans.transform.position = new Vector3(m_tkmPriceCans.transform.position.x, m_tkmPriceCans.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Cans") < 1)
		{
			m_tkmCans.transform.position = new Vector3(m_tkmCans.transform.position.x, m_tkmCans.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmCans.transform.position = new Vector3(m_tkmCans.transform.position.x, m_tkmCans.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Cans") < 1 && PlayerPrefs.GetInt("Money") < 5)
		{
			m_goCans.SetActive(false);
		}
		else
		{
			m_goCans.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceRopes.transform.position = new Vector3(m_tkmPriceRopes.transform.position.x, m_tkmPriceRopes.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceRopes.transform.position = new Vector3(m_tkmPriceRopes.transform.position.x, m_tkmPriceRopes.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Ropes") < 1)
		{
			m_tkmRopes.transform.position = new Vector3(m_tkmRopes.transform.position.x, m_tkmRopes.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmRopes.transform.position = new Vector3(m_tkmRopes.transform.position.x, m_tkmRopes.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Ropes") < 1 && PlayerPrefs.GetInt("Money") < 5)
		{
			m_goRope.SetActive(false);
		}
		else
		{
			m_goRope.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Paper") > 0)
		{
			m_goPaper.SetActive(true);
			m_tkmPaper.transform.position = new Vector3(m_tkmPaper.transform.position.x, m_tkmPaper.transform.position.y, 8.0f);
		}
		else
		{
			m_goPaper.SetActive(false);
			m_tkmPaper.transform.position = new Vector3(m_tkmPaper.transform.position.x, m_tkmPaper.transform.position.y, 30.0f);
		}
		
		if(PlayerPrefs.GetInt("Wood") > 0)
		{
			m_goWood.SetActive(true);
			m_tkmWood.transform.position = new Vector3(m_tkmWood.transform.position.x, m_tkmWood.transform.position.y, 8.0f);
		}
		else
		{
			m_goWood.SetActive(false);
			m_tkmWood.transform.position = new Vector3(m_tkmWood.transform.position.x, m_tkmWood.transform.position.y, 30.0f);
		}
		
		//~~~~~ UTILITY ~~~~~ //
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceNeedles.transform.position = new Vector3(m_tkmPriceNeedles.transform.position.x, m_tkmPriceNeedles.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceNeedles.transform.position = new Vector3(m_tkmPriceNeedles.transform.position.x, m_tkmPriceNeedles.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Needles") < 1)
		{
			m_tkmNeedle.transform.position = new Vector3(m_tkmNeedle.transform.position.x, m_tkmNeedle.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmNeedle.transform.position = new Vector3(m_tkmNeedle.transform.position.x, m_tkmNeedle.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") <5 && PlayerPrefs.GetInt("Needles") < 1)
		{
			m_goNeedle.SetActive(false);
		}
		else
		{
			m_goNeedle.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 20)
		{
			m_tkmPriceBomb.transform.position = new Vector3(m_tkmPriceBomb.transform.position.x, m_tkmPriceBomb.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceBomb.transform.position = new Vector3(m_tkmPriceBomb.transform.position.x, m_tkmPriceBomb.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Bombs") < 1)
		{
			m_tkmBomb.transform.position = new Vector3(m_tkmBomb.transform.position.x, m_tkmBomb.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmBomb.transform.position = new Vector3(m_tkmBomb.transform.position.x, m_tkmBomb.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Electronics") > 0 && PlayerPrefs.GetInt("Chemicals") > 0)
		{
			m_goBomb.SetActive(true);			
		}
		else if(PlayerPrefs.GetInt("Money") < 20 && PlayerPrefs.GetInt("Bombs") < 1)
		{
			m_goBomb.SetActive(false);
		}
		else
		{
			m_goBomb.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Electronics") > 0)
		{
			m_goElectronics.SetActive(true);
			m_tkmElectronics.transform.position = new Vector3(m_tkmElectronics.transform.position.x, m_tkmElectronics.transform.position.y, 8.0f);
		}
		else
		{
			m_goElectronics.SetActive(false);
			m_tkmElectronics.transform.position = new Vector3(m_tkmElectronics.transform.position.x, m_tkmElectronics.transform.position.y, 30.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5)
		{
			m_tkmPriceChemicals.transform.position = new Vector3(m_tkmPriceChemicals.transform.position.x, m_tkmPriceChemicals.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceChemicals.transform.position = new Vector3(m_tkmPriceChemicals.transform.position.x, m_tkmPriceChemicals.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Chemicals") < 1)
		{
			m_tkmChemical.transform.position = new Vector3(m_tkmChemical.transform.position.x, m_tkmChemical.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmChemical.transform.position = new Vector3(m_tkmChemical.transform.position.x, m_tkmChemical.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 5 && PlayerPrefs.GetInt("Chemicals") < 1)
		{
			m_goChemical.SetActive(false);
		}
		else
		{
			m_goChemical.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Money") < 20)
		{
			m_tkmPriceTools.transform.position = new Vector3(m_tkmPriceTools.transform.position.x, m_tkmPriceTools.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmPriceTools.transform.position = new Vector3(m_tkmPriceTools.transform.position.x, m_tkmPriceTools.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Tools") < 1)
		{
			m_tkmTools.transform.position = new Vector3(m_tkmTools.transform.position.x, m_tkmTools.transform.position.y, 30.0f);
		}
		else
		{
			m_tkmTools.transform.position = new Vector3(m_tkmTools.transform.position.x, m_tkmTools.transform.position.y, 8.0f);
		}
		
		if(PlayerPrefs.GetInt("Money") < 20 && PlayerPrefs.GetInt("Tools") < 1)
		{
			m_goTools.SetActive(false);
		}
		else
		{
			m_goTools.SetActive(true);
		}
	}
	
	// ******** CRAFTING FUNCTIONS ******** //
	public void CreateMedikit()
	{
		Click();
		if(PlayerPrefs.GetInt("Bottles") >= 1 && PlayerPrefs.GetInt("Medicine") >= 1 && PlayerPrefs.GetInt("Needles") >= 1) 
		{
			int MediKits = PlayerPrefs.GetInt("MediKits");
			int Medicine = PlayerPrefs.GetInt("Medicine");
			int Bottles = PlayerPrefs.GetInt("Bottles");
			int Needles = PlayerPrefs.GetInt("Needles");
			
			MediKits += 1;
			Medicine -= 1;
			Bottles -= 1;
			Needles -= 1;
			
			PlayerPrefs.SetInt("MediKits", MediKits);
			PlayerPrefs.SetInt("Medicine", Medicine);
			PlayerPrefs.SetInt("Bottles", Bottles);
			PlayerPrefs.SetInt("Needles", Needles);
			PlayerPrefs.Save();
			QtyMedKits();
			QtyMedicine();
			QtyBottles();
			QtyNeedle();
			
			// The first medikit shows its count, as the last of a part hides the part's.
			if(MediKits == 1 || Bottles == 0 || Medicine == 0 || Needles == 0)
			{
				Positions();
			}
		}
	}
		
	public void CreateFire()
	{
		Click();
		if(PlayerPrefs.GetInt("Lighters") >= 1 && PlayerPrefs.GetInt("Cans") >= 1 && PlayerPrefs.GetInt("Ropes") >= 1 && PlayerPrefs.GetInt("Paper") >= 1 && PlayerPrefs.GetInt("Wood") >= 1) 
		{
			int Camps = PlayerPrefs.GetInt("Camps");
			int Lighters = PlayerPrefs.GetInt("Lighters");
			int Cans = PlayerPrefs.GetInt("Cans");
			int Ropes = PlayerPrefs.GetInt("Ropes");
			int Paper = PlayerPrefs.GetInt("Paper");
			int Wood = PlayerPrefs.GetInt("Wood");
			
			Camps += 1;
			Lighters -= 1;
			Cans -= 1;
			Ropes -= 1;
			Paper -= 1;
			Wood -= 1;
			
			PlayerPrefs.SetInt("Camps", Camps);
			PlayerPrefs.SetInt("Lighters", Lighters);
			PlayerPrefs.SetInt("Cans", Cans);
			PlayerPrefs.SetInt("Ropes", Ropes);
			PlayerPrefs.SetInt("Paper", Paper);
			PlayerPrefs.SetInt("Wood", Wood);
			PlayerPrefs.Save();
			QtyCamps();
			QtyCans();
			QtyLighters();
			QtyRopes();
			QtyPaper();
			QtyWood();
			
			if(Camps == 1 || Lighters == 0 || Cans == 0 || Ropes == 0 || Paper == 0 || Wood == 0)
			{
				Positions();
			}
		}
	}
	
	public void CreateBomb()
	{
		Click();
		if(PlayerPrefs.GetInt("Chemicals") >= 1 && PlayerPrefs.GetInt("Electronics") >= 1) 
		{
			int Bombs = PlayerPrefs.GetInt("Bombs");
			int Electronics = PlayerPrefs.GetInt("Electronics");
			int Chemicals = PlayerPrefs.GetInt("Chemicals");
			
			Bombs += 1;
			Electronics -= 1;
			Chemicals -= 1;
			
			PlayerPrefs.SetInt("Bombs", Bombs);
			PlayerPrefs.SetInt("Electronics", Electronics);
			PlayerPrefs.SetInt("Chemicals", Chemicals);
			PlayerPrefs.Save();
			QtyBombs();
			QtyElectronics();
			QtyChemicals();
			
			if(Bombs == 1 || Electronics == 0 || Chemicals == 0)
			{
				Positions();
			}
		}
	}
	
	//******************* TOGGLE BUTTONS *******************/
	private void CheckButtonIcons()
	{
		if(PlayerPrefs.GetString("Music") == "On")
		{
			GameObject.Find("Music").GetComponent<tk2dSprite>().SetSprite("Button_MusicOn");
		}
		else
		{
			GameObject.Find("Music").GetComponent<tk2dSprite>().SetSprite("Button_MusicOff");
		}
		
		if(PlayerPrefs.GetString("SFX") == "On")
		{
			GameObject.Find("SFX").GetComponent<tk2dSprite>().SetSprite("Button_SfxOn");
		}
		else
		{
			GameObject.Find("SFX").GetComponent<tk2dSprite>().SetSprite("Button_SfxOff");
		}
		
		if(PlayerPrefs.GetInt("Hints") > 0)
		{
			GameObject.Find("Hints").GetComponent<tk2dSprite>().SetSprite("Button_HintsOn");
		}
		else
		{
			GameObject.Find("Hints").GetComponent<tk2dSprite>().SetSprite("Button_HintsOff");
		}	
	}	
	
	public void RateUs()
	{
		Click();
		#if UNITY_ANDROID
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.weltetia.humanslost");
		#endif
	}
	
	public void LikeUs()
	{
		Click();
		#if UNITY_ANDROID
		Application.OpenURL("https://www.facebook.com/weltetia");
		#endif
	}
	
	public void Music(GameObject obj)
	{
		Click();
		if(PlayerPrefs.GetString("Music") == "On")
		{
			PlayerPrefs.SetString("Music", "Off");
			obj.GetComponent<tk2dSprite>().SetSprite("Button_MusicOff");
		}
		else
		{
			PlayerPrefs.SetString("Music", "On");
			obj.GetComponent<tk2dSprite>().SetSprite("Button_MusicOn");
		}
		
		if(Application.loadedLevelName == "GameScene")
		{
			GameObject.Find("SceneController").GetComponent<SceneController>().CheckMusic();
		}
		else if(Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("SceneController").GetComponent<MenuSceneController>().CheckMusic();
		}
	}
	
	public void SFX(GameObject obj)
	{
		if(PlayerPrefs.GetString("SFX") == "On")
		{
			PlayerPrefs.SetString("SFX", "Off");
			obj.GetComponent<tk2dSprite>().SetSprite("Button_SfxOff");
		}
		else
		{
			PlayerPrefs.SetString("SFX", "On");
			obj.GetComponent<tk2dSprite>().SetSprite("Button_SfxOn");
		}
		
		if(Application.loadedLevelName == "GameScene")
		{
			GameObject.Find("SceneController").GetComponent<SceneController>().CheckMusic();
		}
		else if(Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("SceneController").GetComponent<MenuSceneController>().CheckMusic();
		}
		
		Click();
	}
	
	public void Hints(GameObject obj)
	{
		if(PlayerPrefs.GetInt("Hints") == 1)
		{
			PlayerPrefs.SetInt("Hints", 0);
			obj.GetComponent<tk2dSprite>().SetSprite("Button_HintsOff");
		}
		else
		{
			PlayerPrefs.SetInt("Hints", 1);
			obj.GetComponent<tk2dSprite>().SetSprite("Button_HintsOn");	
		}
		
		Click();
	}
	
	//******************* HELP ETC *******************/
	public void Reset()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goResetConfirm, new Vector3(0, 0, 4), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goResetConfirm);	
		}
	}
	
	public void Help()
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goHelp, new Vector3(0, 0, 4), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goHelp);	
		}
	}
	
	public void ShareGame()
	{
		Click();
	}
	
	public void News(int news)
	{
		GameObject.Find("StatsPanel(Clone)").GetComponent<StatsFiller>().News(news);
		Instantiate(m_goAItemDrop);
	}
	
	public void CloseNews(GameObject obj)
	{
		obj.SetActive(false);
		Instantiate(m_goAItemDrop);
	}
	
	public void DestroyItemDrop()
	{
		GameObject obj = GameObject.Find("Audio_ItemDrop(Clone)");
		if (obj != null)
    	{
       		Destroy(obj);
    	}
	}
	
	public void Bundle(int coins)
	{
		Click();
		m_iCoins = coins;
		
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goBundleConfirm, new Vector3(0, 0, 4), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goBundleConfirm);	
		}
	}
	
	public void YesBundle(GameObject obj)
	{
		if(m_iCoins == 400)
		{
			GoogleIAB.purchaseProduct("hl_1dollar_coinbundle");
		}
		else if(m_iCoins == 1000)
		{
			GoogleIAB.purchaseProduct("hl_2dollar_coinbundle");	
		}
		else if(m_iCoins == 2000)
		{
			GoogleIAB.purchaseProduct("hl_3dollar_coinbundle");	
		}
		else if(m_iCoins == 10000)
		{
			GoogleIAB.purchaseProduct("hl_10dollar_coinbundle");
		}
		
		Click();
		Destroy(GameObject.Find("BundlesPanel(Clone)"));
		Destroy(obj.transform.parent.gameObject);
		
	}
	
	public void NoBundle(GameObject obj)
	{
		m_iCoins = 0;
		Click();
		Destroy(obj.transform.parent.gameObject);
	}
	
	public void YesReset()
	{
		Click();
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
		Application.LoadLevel("MainMenu");
	}
	
	public void YesQuit()
	{
		Click();
		Application.LoadLevel("MainMenu");
	}
	
	public void YesMore(GameObject obj)
	{
		Click();
		if(Application.loadedLevelName == "MainMenu")
		{
			Instantiate(m_goBundlesPanel, new Vector3(0, 0, 6), Quaternion.identity);	
		}
		else if(Application.loadedLevelName == "GameScene")
		{
			Instantiate(m_goBundlesPanel);	
		}
		Destroy(obj.transform.parent.gameObject);
	}
	
	private void CheckCoins()
	{
		if(!m_bMoreShow && PlayerPrefs.GetInt("Money") == 0)
		{
			m_bMoreShow = true;
			MoreCoins();
		}
	}
	
	private void Click()
	{
		if(PlayerPrefs.GetString("SFX") == "On")
		{
			Instantiate(m_goAClick);
		}
	}
	
	public void WpnHealth()
	{
		int iPistol = PlayerPrefs.GetInt("PistolDamage");
		int iRifle = PlayerPrefs.GetInt("RifleDamage");
		int iShotgun = PlayerPrefs.GetInt("ShotgunDamage");
		
		m_goPistolHealth.transform.localScale = new Vector3(0.004f * iPistol, 1, 5);
		m_goRifleHealth.transform.localScale = new Vector3(0.002f * iRifle, 1, 5);
		m_goShotgunHealth.transform.localScale = new Vector3(0.008f * iShotgun, 1, 5);
	}
	
	private void Notes()
	{
		int iNote = PlayerPrefs.GetInt("Notes");
		tk2dSprite sprite = m_goNotes.GetComponent<tk2dSprite>();
		if(iNote == 1)
		{
			sprite.SetSprite("Notes2");
		}
		else if(iNote == 2)
		{
			sprite.SetSprite("Notes3");
		}
		else if(iNote == 3)
		{
			sprite.SetSprite("Notes4");
		}
		else if(iNote == 4)
		{
			sprite.SetSprite("Notes5");
		}
		else if(iNote == 5)
		{
			sprite.SetSprite("Notes6");
		}
		else if(iNote == 6)
		{
			sprite.SetSprite("Notes7");
		}
		else
		{
			sprite.SetSprite("Notes1");
		}
	}
	
	public void DestroyClick()
	{
		GameObject obj = GameObject.Find("Audio_ClickSelect(Clone)");
		if (obj != null)
    	{
       		Destroy(obj);
    	}
	}
	
	private void billingSupportedEvent()
	{
		Debug.Log( "billing supported" );
		m_bIsBillingSupported = true;
		GoogleIAB.enableLogging(true);
	}
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log( "billing not supported" );
	}
	
	private void queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		
		foreach (GooglePurchase google_purchase in purchases)
		{
			GoogleIAB.consumeProduct(google_purchase.productId);
		}
		
		Prime31.Utils.logObject( purchases );
        Prime31.Utils.logObject( skus );
		
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		 Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
			
		if(purchase.productId == "hl_1dollar_coinbundle")
		{
			int i = PlayerPrefs.GetInt("Money");
			i += 400;
			PlayerPrefs.SetInt("Money", i);
			PlayerPrefs.SetInt("Ads", 1);
		}
		else if(purchase.productId == "hl_2dollar_coinbundle")
		{
			GoogleIAB.consumeProduct("esb_2dollar_coinbundle");
			int i = PlayerPrefs.GetInt("Money");
			i += 1000;
			PlayerPrefs.SetInt("Money", i);
			PlayerPrefs.SetInt("Ads", 1);
		}
		else if(purchase.productId == "hl_3dollar_coinbundle")
		{
			int i = PlayerPrefs.GetInt("Money");
			i += 2000;
			PlayerPrefs.SetInt("Money", i);
			PlayerPrefs.SetInt("Ads", 1);
		}
		else if(purchase.productId == "hl_10dollar_coinbundle")
		{
			int i = PlayerPrefs.GetInt("Money");
			i += 10000;
			PlayerPrefs.SetInt("Money", i);
			PlayerPrefs.SetInt("UnlockWeapons", 1);
			PlayerPrefs.SetInt("Ads", 1);
			LockItems();
		}
		
		PlayerPrefs.Save();
		QtyMoney();
		Positions();
		m_iCoins = 0;
		
		string[] skus = {"hl_1dollar_coinbundle", "hl_2dollar_coinbundle", "hl_3dollar_coinbundle", "hl_10dollar_coinbundle"};
	    GoogleIAB.queryInventory( skus );
	}
	
	private void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
