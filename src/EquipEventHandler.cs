/*
 * Turns pointer hits on named scene objects into shop, panel and news actions on an
 * EquipSceneController. EquipEventManager calls SetData with bButtonPressed true on every frame a
 * button is held, and at most once with false on release. SetData switches on the object's name:
 * on press it enlarges the object, and on release it restores the scale and calls the matching
 * controller method. Names that neither switch lists fall through, so any other collider hit is
 * ignored. The only state is the controller reference.
 */
using UnityEngine;

public class EquipEventHandler : MonoBehaviour {
	/// <summary>
	/// Every release case except Bottle, Wood, Paper and Electronics calls into this controller. It
	/// must therefore be set, for example in the inspector, before any of those buttons is
	/// released, or the first such release throws.
	/// </summary>
	public EquipSceneController m_scScene; //get the scene controller

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// The x, y and z hit coordinates are passed in but never read; dispatch depends only on
	/// goHit.name. On press a button is scaled to 1.1 in x and y, keeping z at 1; on release it goes
	/// back to 1,1,1 and its action runs. Renaming a button object in the scene silently
	/// disconnects it from its action.
	/// </summary>
	public void SetData(GameObject goHit, float x,float y,float z,bool bButtonPressed){
		// goHit must not be null, since its name is read first; EquipEventManager only passes a
		// hit collider's object or a stored non-null one.
		if(bButtonPressed){
			// Press only enlarges the button; no action runs here, only on release.
			switch(goHit.name){
				//pistol
				case "PistolBuy":
					// The pressed scale is set outright rather than multiplied. Because the press
					// arrives every frame while held, multiplying would grow the button further
					// each frame. A button authored at a scale other than 1,1,1 jumps to 1.1,1.1,1
					// on press and is left at 1,1,1 after release.
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
				break;
				case "RifleBuy":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ShotgunBuy":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Pistol_Bullets":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Rifle_Bullets":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Shotgun_Bullets":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Keys":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "MediKit":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Medicine":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bottle":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Lighter":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Camp":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Cans":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Rope":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Wood":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Paper":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Needle":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "BombItem":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Chemicals":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Electronics":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Tools":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				//panels
				case "Stats":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Options":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Buy_Coins":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Free_Coins":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Quit":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ExitPanel":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Exit":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				// A new button needs a case with the same exact name in both switches. A name only
				// in this switch enlarges on press and never acts, and a name only in the release
				// switch acts without any press feedback.
				case "RateUs":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "LikeUs":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "SFX":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Hints":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Music":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Reset":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Help":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "ShareGame":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle1":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle2":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle3":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "Bundle4":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "YesBundle":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoBundle":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;


				case "YesReset":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoReset":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				case "YesQuit":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoQuit":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				case "YesMore":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "NoMore":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;

				//NEWS
				case "News1":
					// The nine news buttons share this press feedback; each one's index is given
					// only in the release switch.
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News2":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News3":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News4":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News5":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News6":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News7":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News8":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
				case "News9":
					goHit.transform.localScale = new Vector3(1.1f,1.1f,1f);
					break;
			}
		}
		
		else{  //on button Release
			// Release restores the scale and runs the action. It goes to the object under the
			// lifted touch, or else to the last one pressed, so a press dragged onto another
			// button leaves the first one enlarged and runs the other's action.
			switch(goHit.name){
				//buttons
				case "PistolBuy":
					// Most shop items follow one order: restore the scale, call DestroyClick, then
					// call the purchase method. A new item should keep DestroyClick before its
					// action, as its neighbours do.
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyPistol();
					break;
				case "RifleBuy":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRifle();
					break;
				case "ShotgunBuy":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyShotgun();
					break;
				case "Pistol_Bullets":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyPistolAmmo();
					break;
				case "Rifle_Bullets":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRifleAmmo();
					break;
				case "Shotgun_Bullets":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyShotgunAmmo();
					break;
				case "Keys":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyKey();
					break;
				case "MediKit":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyMediKit();
					break;
				case "Medicine":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyMedicine();
					break;
				case "Bottle":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Lighter":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyLighter();
					break;
				case "Camp":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					// Camp is wired to CreateFire, not to a Buy method, so a change to purchase
					// handling in the controller does not reach this button.
					m_scScene.CreateFire();
					break;
				case "Cans":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyCans();
					break;
				case "Rope":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyRope();
					break;
				case "Wood":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Paper":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Needle":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyNeedle();
					break;
				case "BombItem":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyBomb();
					break;
				case "Electronics":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					break;
				case "Chemicals":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyChemicals();
					break;
				case "Tools":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BuyTools();
					break;
				
				// Most panel buttons also call DestroyClick before acting. Free_Coins, ExitPanel,
				// RateUs, Reset, YesReset and NoReset call their action alone, so whatever
				// DestroyClick does is skipped for those six.
				case "Stats":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.StatsPanel();
					break;
				case "Options":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.OptionsPanel();
					break;
				case "Buy_Coins":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.BundlesPanel();
					break;
				case "Free_Coins":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.FreeCoins();
					break;
				case "Quit":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Quit();
					break;
				case "ExitPanel":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					// ExitPanel, Exit, SFX, Music, Hints, YesBundle, NoBundle and YesMore receive
					// the released object itself. The controller therefore works from that object
					// and not only from the event.
					m_scScene.ExitPanel(goHit);
					break;
				case "Exit":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					// Exit is shared by the Exit, NoReset, NoQuit and NoMore buttons, and each
					// passes its own object. A change to Exit affects every one of those
					// dismissals, and Exit must handle being given any of these objects.
					m_scScene.Exit(goHit);
					break;


				case "RateUs":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.RateUs();
					break;
				case "LikeUs":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.LikeUs();
					break;
				case "SFX":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.SFX(goHit);
					break;
				case "Music":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Music(goHit);
					break;
				case "Hints":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Hints(goHit);
					break;
				case "Reset":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.Reset();
					break;
				case "Help":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Help();
					break;
				case "ShareGame":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.ShareGame();
					break;
				case "Bundle1":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					// Each bundle button passes a fixed integer to Bundle: Bundle1 to Bundle4 give
					// 400, 1000, 2000 and 10000. These literals appear only here, so changing an
					// amount means editing this switch.
					m_scScene.Bundle(400);
					break;
				case "Bundle2":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(1000);
					break;
				case "Bundle3":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(2000);
					break;
				case "Bundle4":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Bundle(10000);
					break;
				// Confirming and cancelling a bundle call separate controller methods, and both
				// receive the button's object.
				case "YesBundle":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesBundle(goHit);
					break;
				case "NoBundle":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.NoBundle(goHit);
					break;


				// YesReset takes no argument, while the reset dialog's No answer goes through the
				// shared Exit with its object.
				case "YesReset":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.YesReset();
					break;
				case "NoReset":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.Exit(goHit);
					break;

				case "YesQuit":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesQuit();
					break;
				case "NoQuit":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Exit(goHit);
					break;

				// YesMore gets the button's object but YesQuit does not, so any change to these
				// controller signatures must be matched in these calls.
				case "YesMore":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.YesMore(goHit);
					break;
				case "NoMore":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyClick();
					m_scScene.Exit(goHit);
					break;

				//NEWS
				case "News1":
					// News buttons call DestroyItemDrop instead of DestroyClick before acting.
					// News1 to News9 pass their own digit, 1 to 9, to News, so a tenth news button
					// would need new cases in both switches.
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(1);
					break;
				case "News2":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(2);
					break;
				case "News3":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(3);
					break;
				case "News4":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(4);
					break;
				case "News5":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(5);
					break;
				case "News6":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(6);
					break;
				case "News7":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(7);
					break;
				case "News8":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(8);
					break;
				case "News9":
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.News(9);
					break;
				case "News":
					// The plain "News" name closes the view through CloseNews with its object. The
					// string switch compares names exactly and case-sensitively, so "news" or
					// "News " would not match.
					goHit.transform.localScale = new Vector3(1f,1f,1f);
					m_scScene.DestroyItemDrop();
					m_scScene.CloseNews(goHit);
					break;
			}
		}
	}
}
