/*
 * Sells four coin bundles through the Google Play billing plugin and credits them to PlayerPrefs.
 * Start registers handlers for the plugin's events. Bundle stores the chosen amount and opens a
 * confirmation, and YesBundle turns that amount into a product purchase. A successful purchase
 * adds coins to the saved "Money" value, and a new inventory query then consumes every owned
 * purchase so the bundle can be bought again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyController : MonoBehaviour
{
    public GameObject m_goAClick;
    /// <summary>
    /// Confirmation prefab shown by Bundle; YesBundle, NoBundle and Exit close it by destroying the
    /// pressed button's parent.
    /// </summary>
    public GameObject m_goBundleConfirm;

    /// <summary>
    /// Amount of the offer being confirmed: 400, 1000, 2000 or 10000 each pick a product in
    /// YesBundle. It is reset to 0 on decline and after a successful purchase.
    /// </summary>
    int m_iCoins;
    /// <summary>
    /// Set only by billingSupportedEvent; while it is false, Bundle skips the inventory query.
    /// </summary>
    bool m_bIsBillingSupported;

    // Use this for initialization
    void Start()
    {
        // add all available event handlers
        GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    // The purchase handler goes with the offer, so a later purchase elsewhere is credited once.
    void OnDisable()
    {
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
    }

    /// <summary>
    /// The amount is stored before the confirmation appears, so YesBundle can read it. In MainMenu
    /// the prefab is placed at z = 4, in GameScene at its prefab position, and in any other scene
    /// nothing is shown.
    /// </summary>
    public void Bundle(int coins)
    {
        Click();
        if (m_bIsBillingSupported)
        {
            string[] strSKUs = { "hl_1dollar_coinbundle", "hl_2dollar_coinbundle", "hl_3dollar_coinbundle", "hl_10dollar_coinbundle" };
            // Querying first lets queryInventorySucceededEvent consume any purchase still owned
            // before a new one starts.
            GoogleIAB.queryInventory(strSKUs);
        }
        m_iCoins = coins;
        if (Application.loadedLevelName == "MainMenu")
            Instantiate(m_goBundleConfirm, new Vector3(0.0f, 0.0f, 4.0f), Quaternion.identity);
        else if (Application.loadedLevelName == "GameScene")
            Instantiate(m_goBundleConfirm);
    }

    /// <summary>
    /// Any other m_iCoins value, such as 0 after NoBundle, starts no purchase, but both panels are
    /// still closed.
    /// </summary>
    public void YesBundle(GameObject obj)
    {
        // if coins is right, search that product
        if (m_iCoins == 400)
            GoogleIAB.purchaseProduct("hl_1dollar_coinbundle");
        else if (m_iCoins == 1000)
            GoogleIAB.purchaseProduct("hl_2dollar_coinbundle");
        else if (m_iCoins == 2000)
            GoogleIAB.purchaseProduct("hl_3dollar_coinbundle");
        else if (m_iCoins == 10000)
            GoogleIAB.purchaseProduct("hl_10dollar_coinbundle");

        Click();
        Destroy(GameObject.Find("BundlesPanel(Clone)"));
        Destroy(obj.transform.parent.gameObject);
    }

    public void NoBundle(GameObject obj)
    {
        // Clearing the amount keeps a later YesBundle from buying this declined offer.
        m_iCoins = 0;
        Click();
        Destroy(obj.transform.parent.gameObject);
    }

    void Click()
    {
        // GetString returns an empty string for a missing key, so no click plays until "SFX" is
        // set to "On".
        if (PlayerPrefs.GetString("SFX") == "On")
            Instantiate(m_goAClick);
    }

    public void DestroyClick()
    {
        GameObject goClick = GameObject.Find("Audio_ClickSelect(Clone)");
        if (goClick != null)
            Destroy(goClick);
    }

    public void Exit(GameObject obj)
    {
        Click();
        Destroy(obj.transform.parent.gameObject);
    }

    ///////////////////////////////////
    // billing pack events /////////

    void billingSupportedEvent()
    {
        Debug.Log("billing supported");
        m_bIsBillingSupported = true;
    }


    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billing not supported");
    }


    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Consuming each returned purchase means an owned bundle no longer blocks buying it again.
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

        // consume all purchases
        foreach (var purchase in purchases)
            GoogleIAB.consumeProduct(purchase.productId);

        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
    }


    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }


    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }


    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        // Each bundle adds its coins to the saved total; for example, a "Money" of 250 becomes
        // 1250 for the two-dollar product. All four set "Ads" to 1, and only the ten-dollar one
        // also sets "UnlockWeapons".
        if (purchase.productId == "hl_1dollar_coinbundle")
        {
            int iCoins2 = PlayerPrefs.GetInt("Money");
            iCoins2 += 400;
            PlayerPrefs.SetInt("Money", iCoins2);
            PlayerPrefs.SetInt("Ads", 1);
        }
        else if (purchase.productId == "hl_2dollar_coinbundle")
        {
            int iCoins2 = PlayerPrefs.GetInt("Money");
            iCoins2 += 1000;
            PlayerPrefs.SetInt("Money", iCoins2);
            PlayerPrefs.SetInt("Ads", 1);
        }
        else if (purchase.productId == "hl_3dollar_coinbundle")
        {
            int iCoins2 = PlayerPrefs.GetInt("Money");
            iCoins2 += 2000;
            PlayerPrefs.SetInt("Money", iCoins2);
            PlayerPrefs.SetInt("Ads", 1);
        }
        else if (purchase.productId == "hl_10dollar_coinbundle")
        {
            int iCoins2 = PlayerPrefs.GetInt("Money");
            iCoins2 += 10000;
            PlayerPrefs.SetInt("Money", iCoins2);
            PlayerPrefs.SetInt("UnlockWeapons", 1);
            PlayerPrefs.SetInt("Ads", 1);
        }

        PlayerPrefs.Save();
        m_iCoins = 0;

        string[] strSKUs = { "hl_1dollar_coinbundle", "hl_2dollar_coinbundle", "hl_3dollar_coinbundle", "hl_10dollar_coinbundle" };
        // This query makes queryInventorySucceededEvent consume the purchase just credited.
        GoogleIAB.queryInventory(strSKUs);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }


    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
