using UnityEngine;

/// <summary>
/// Receives press and release events for shop and menu buttons from EquipEventManager and
/// dispatches on the hit object's name. A name with no case here is ignored on both press and
/// release.
/// </summary>
public class EquipEventHandler : MonoBehaviour {
	/// <summary>
	/// Must be assigned in the inspector; every release case except the bare scale reset calls into
	/// it.
	/// </summary>
	public EquipSceneController m_scScene; //get the scene controller

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// The x, y and z hit coordinates are passed in but never read; dispatch depends only on
	/// w.name. On press a button is scaled to 1.1 in x and y, keeping z at 1; on release it goes
	/// back to 1,1,1 and its action runs. Renaming a button object in the scene silently
	/// disconnects it from its action.
	/// </summary>
	public void SetData(GameObject w, float x,float y,float z,bool bButtonPressed){
		if(bButtonPressed){
			// Press only enlarges the button; no action runs here, so holding or dragging off a
			// button never buys anything.
			switch(w.name){
				//pistol
				case "PistolBuy":
					// Only x and y are scaled, so the button grows in the screen plane without
					// changing depth. For example, a button 100 units wide becomes 110 wide.
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
				break;
				case "RifleBuy":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ShotgunBuy":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Pistol_Bullets":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Rifle_Bullets":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Shotgun_Bullets":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Keys":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "MediKit":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Medicine":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bottle":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Lighter":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Camp":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Cans":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Rope":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Wood":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Paper":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Needle":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "BombItem":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Chemicals":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Electronics":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Tools":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				//panels
				case "Stats":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Options":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Buy_Coins":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Free_Coins":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Quit":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ExitPanel":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Exit":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				case "RateUs":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "LikeUs":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "SFX":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Hints":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Music":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Reset":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Help":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ShareGame":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle1":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle2":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle3":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle4":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "YesBundle":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoBundle":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;


				case "YesReset":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoReset":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				case "YesQuit":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoQuit":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				case "YesMore":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoMore":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				//NEWS
				case "News1":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News2":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News3":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News4":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News5":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News6":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News7":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News8":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News9":
					w.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
			}
		}
		
		else{  //on button Release
			// Release restores the scale and runs the action. On touch devices this is reached
			// only when the ending touch still hits this object, so lifting off elsewhere leaves
			// it enlarged and nothing runs.
			switch(w.name){
				//buttons
				case "PistolBuy":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					// DestroyClick is called before the action in most cases, so anything the
					// action spawns is not removed by it.
					m_scScene.DestroyClick();
					m_scScene.BuyPistol();
					break;
				case "RifleBuy":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRifle();
					break;
				case "ShotgunBuy":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyShotgun();
					break;
				case "Pistol_Bullets":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyPistolAmmo();
					break;
				case "Rifle_Bullets":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRifleAmmo();
					break;
				case "Shotgun_Bullets":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyShotgunAmmo();
					break;
				case "Keys":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyKey();
					break;
				case "MediKit":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyMediKit();
					break;
				case "Medicine":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyMedicine();
					break;
				// Bottle, Wood, Paper and Electronics only restore their scale; their releases
				// trigger no action.
				case "Bottle":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Lighter":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyLighter();
					break;
				case "Camp":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.CreateFire();
					break;
				case "Cans":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyCans();
					break;
				case "Rope":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRope();
					break;
				case "Wood":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Paper":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Needle":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyNeedle();
					break;
				case "BombItem":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyBomb();
					break;
				case "Electronics":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Chemicals":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyChemicals();
					break;
				case "Tools":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyTools();
					break;
				
				case "Stats":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.StatsPanel();
					break;
				case "Options":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.OptionsPanel();
					break;
				case "Buy_Coins":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BundlesPanel();
					break;
				// Free_Coins, ExitPanel, RateUs, Reset and YesReset run their action without
				// calling DestroyClick first.
				case "Free_Coins":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.FreeCoins();
					break;
				case "Quit":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Quit();
					break;
				case "ExitPanel":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.ExitPanel(w);
					break;
				case "Exit":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Exit(w);
					break;


				case "RateUs":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.RateUs();
					break;
				case "LikeUs":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.LikeUs();
					break;
				case "SFX":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.SFX(w);
					break;
				case "Music":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Music(w);
					break;
				case "Hints":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Hints(w);
					break;
				case "Reset":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.Reset();
					break;
				case "Help":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Help();
					break;
				case "ShareGame":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.ShareGame();
					break;
				case "Bundle1":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					// The argument differs per bundle: Bundle1 through Bundle4 pass 400, 1000,
					// 2000 and 10000.
					m_scScene.Bundle(400);
					break;
				case "Bundle2":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(1000);
					break;
				case "Bundle3":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(2000);
					break;
				case "Bundle4":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(10000);
					break;
				case "YesBundle":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesBundle(w);
					break;
				case "NoBundle":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.NoBundle(w);
					break;


				case "YesReset":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.YesReset();
					break;
				case "NoReset":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					// NoReset, NoQuit and NoMore all close their dialog through Exit, passing the
					// pressed button object.
					m_scScene.Exit(w);
					break;

				case "YesQuit":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesQuit();
					break;
				case "NoQuit":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Exit(w);
					break;

				case "YesMore":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesMore(w);
					break;
				case "NoMore":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Exit(w);
					break;

				//NEWS
				case "News1":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					// News items call DestroyItemDrop rather than DestroyClick before opening.
					// Index n matches the digit in the button name, 1 to 9.
					m_scScene.DestroyItemDrop();
					m_scScene.News(1);
					break;
				case "News2":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(2);
					break;
				case "News3":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(3);
					break;
				case "News4":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(4);
					break;
				case "News5":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(5);
					break;
				case "News6":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(6);
					break;
				case "News7":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(7);
					break;
				case "News8":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(8);
					break;
				case "News9":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(9);
					break;
				// "News" has a release case but no press case, so it closes without ever being
				// enlarged.
				case "News":
					w.gameObject.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.CloseNews(w);
					break;
			}
		}
	}
}
