/*
 * Runs a weapon shop screen. OnGUI pages through four weapons, shows the model for the current
 * page, and lets the player buy a weapon with saved cash or equip one already owned. Cash,
 * ownership flags and the equipped index all live in PlayerPrefs. When the cash is too low, a
 * dialog replaces the shop and offers three coin packs sold through OpenIAB in-app billing. Start
 * calls Initialize to set up billing for the Google store, and the handlers hooked in OnEnable
 * receive its results asynchronously; a successful pack purchase adds coins to the saved cash,
 * which OnGUI reads again on its next call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OnePF;

public class Weapon_Shop : MonoBehaviour
{
    /// <summary>
    /// Text of the last billing result, written by the event handlers below.
    /// </summary>
    private string _label = string.Empty;

    /// <summary>
    /// Set only by billingSupportedEvent; Start checks it right after Initialize to decide whether
    /// to map the coin SKUs.
    /// </summary>
    private bool _isInitialized;

    /// <summary>
    /// Last inventory received from a query; purchaseSucceededEvent reads it to find a purchase to
    /// consume, and it stays null until the first successful query.
    /// </summary>
    private Inventory _inventory;

    /// <summary>
    /// Per-axis factor from the reference resolution to the current screen, rebuilt on every OnGUI
    /// call; z stays 1.
    /// </summary>
    private Vector3 scalegui;
    private float originalWidth = 1024f; // your recommended screen resolution
    private float originalHeight = 768f;

    /// <summary>
    /// Preview models for the four shop pages; OnGUI activates the one for the current page and
    /// deactivates the other three.
    /// </summary>
    public GameObject singlepistol;
    public GameObject doublepistol;
    public GameObject rifle;
    public GameObject minigun;

    /// <summary>
    /// Button and label styles; every button passes an empty string as its text, so the style
    /// supplies its whole appearance.
    /// </summary>
    public GUIStyle nextbtn;
    public GUIStyle previousbtn;
    public GUIStyle backbtn;
    public GUIStyle cashstyle;

    public GUIStyle equipStyle;
    public GUIStyle equipedStyle;

    /// <summary>
    /// Buy button styles, one per page, in the order single pistol, double pistol, rifle, minigun.
    /// </summary>
    public GUIStyle buyStyle1;
    public GUIStyle buyStyle2;
    public GUIStyle buyStyle3;
    public GUIStyle buyStyle4;

    public GUIStyle startStyle;

    /// <summary>
    /// Styles for the three coin pack buttons and the close button of the insufficient cash dialog.
    /// </summary>
    public GUIStyle get400coins, get800coins, get1200coins, closestyle;
    public GUIStyle inappstyle;

    /// <summary>
    /// Background texture drawn behind the insufficient cash dialog.
    /// </summary>
    public Texture inappbox;

    /// <summary>
    /// Current shop page from 1 to 4: 1 single pistol, 2 double pistol, 3 rifle, 4 minigun. The
    /// same numbers are stored under the weapon key when a weapon is equipped.
    /// </summary>
    private int no = 1;
    /// <summary>
    /// Copy of the saved cash, reloaded from PlayerPrefs at the start of each OnGUI call.
    /// </summary>
    private int cash;
    /// <summary>
    /// Cash left after a weapon purchase, written back to PlayerPrefs.
    /// </summary>
    private int money;

    //multicoin
    private bool coinbox = false;
    /// <summary>
    /// New cash total computed while crediting a purchased coin pack.
    /// </summary>
    private int coin;

    /// <summary>
    /// Product ids of the three coin packs; the same strings are passed to mapSku and
    /// purchaseProduct, and matched in purchaseSucceededEvent.
    /// </summary>
    private const string SKU_Coin_400 = "shop_coins_unit_1";
    private const string SKU_Coin_800 = "shop_coins_unit_2";
    private const string SKU_Coin_1200 = "shop_coins_unit_3";

    string dummytext;

    /// <summary>
    /// Played when a weapon is equipped; buttonSound is played for the other button presses.
    /// </summary>
    public AudioClip weaponEquipSound;
    public AudioClip buttonSound;
	/// <summary>
	/// Resets to page 1 with the dialog closed, then starts billing setup. The SKU mapping runs
	/// only if _isInitialized is already true when Initialize returns, since only
	/// billingSupportedEvent sets it.
	/// </summary>
	void Start()
    {

        coinbox = false;
        no = 1;

        //billing

        Initialize();
        if (!_isInitialized)
        {
            return;
        }
        // Map each coin pack id to the same id in the Google store.
        OpenIAB.mapSku(SKU_Coin_400, OpenIAB_Android.STORE_GOOGLE, SKU_Coin_400);
        OpenIAB.mapSku(SKU_Coin_800, OpenIAB_Android.STORE_GOOGLE, SKU_Coin_800);
        OpenIAB.mapSku(SKU_Coin_1200, OpenIAB_Android.STORE_GOOGLE, SKU_Coin_1200);
    }

    /// <summary>
    /// Runs on every GUI event. Each call reads the cash again, so changes from purchases or
    /// billing handlers appear on the next call. All rectangles are given in 1024 by 768 reference
    /// units.
    /// </summary>
    void OnGUI()
    {
        cash = PlayerPrefs.GetInt("cash");
        //Scaling GUI 
        scalegui.x = Screen.width / originalWidth; // calculate hor scale
        scalegui.y = Screen.height / originalHeight; // calculate vert scale
        scalegui.z = 1f;

        // Saved so the scaled matrix can be undone at the end and does not carry over to other GUI
        // drawing.
        var svMat = GUI.matrix; // save current matrix
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

        // Cash label at the top right, drawn both on the shop page and under the dialog.
        GUI.Label(new Rect(originalWidth - 160, 75, 120, 90), cash.ToString(), cashstyle);//cash

        // The shop page is drawn only while the dialog is closed. A failed buy that sets coinbox
        // inside this block also makes the dialog below draw in the same call.
        if (!coinbox)
        {


            //previousbtn
            if (no != 1)
            {
                // Previous is hidden on page 1 and next is hidden on page 4, which keeps no
                // between 1 and 4.
                if (GUI.Button(new Rect(40, originalHeight / 2 - 70, 89, 93), "", previousbtn))
                {
                    GetComponent<AudioSource>().PlayOneShot(buttonSound);
                    no--;
                }
            }
            //nextbtn
            if (no != 4)
            {
                if (GUI.Button(new Rect(originalWidth - 129, originalHeight / 2 - 70, 89, 93), "", nextbtn))
                {
                    GetComponent<AudioSource>().PlayOneShot(buttonSound);
                    no++;
                }
            }
            //weapons shop for single pistol
            if(no==1)
            {
                // Each page sets all four models, so switching pages needs no separate cleanup.
                singlepistol.SetActive(true);
                doublepistol.SetActive(false);
                rifle.SetActive(false);
                minigun.SetActive(false);

                // Owned flag: 1 shows the equip button. Any other value, including the 0 returned
                // for a missing key, shows the buy button.
                if (PlayerPrefs.GetInt("pistol") == 1)
                {
                    // The weapon key holds the equipped page number. When it already equals this
                    // page, a button whose click is ignored is drawn with the equipped style.
                    if (PlayerPrefs.GetInt("weapon") != 1)
                    {
                        if (GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipStyle))
                        {
                            PlayerPrefs.SetInt("weapon", 1);
                            GetComponent<AudioSource>().PlayOneShot(weaponEquipSound);
                        }

                   }
                    else
                    {
                        GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipedStyle);
                    }
                }
                else
                {
                    // Price 2000. With 2500 cash the purchase saves 500 and sets the pistol flag;
                    // with 1500 cash it opens the dialog and leaves the cash unchanged.
                    if (GUI.Button(new Rect(originalWidth / 2 - 152, originalHeight / 2 + 125, 323, 77), "", buyStyle1))
                    {
                        GetComponent<AudioSource>().PlayOneShot(buttonSound);
                        if (cash >= 2000)
                        {
                            money = cash - 2000;
                            PlayerPrefs.SetInt("cash", money);
                            PlayerPrefs.SetInt("pistol", 1);
                        }
                        else
                        {
                            coinbox = true;
                        }
                    }
                }

            }
            //weapons shop for double pistol

            if (no == 2)
            {
                singlepistol.SetActive(false);
                doublepistol.SetActive(true);
                rifle.SetActive(false);
                minigun.SetActive(false);
                if (PlayerPrefs.GetInt("doublepistol") == 1)
                {
                    if (PlayerPrefs.GetInt("weapon") != 2)
                    {
                        if (GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipStyle))
                        {
                            PlayerPrefs.SetInt("weapon", 2);
                            GetComponent<AudioSource>().PlayOneShot(weaponEquipSound);
                        }
                    }
                    else
                    {
                        GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipedStyle);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(originalWidth / 2 - 152, originalHeight / 2 + 125, 323, 77), "", buyStyle2))
                    {
                        GetComponent<AudioSource>().PlayOneShot(buttonSound);
                        // Price 4000; same flow as page 1, using the doublepistol flag and
                        // equipped index 2.
                        if (cash >= 4000)
                        {
                            money = cash - 4000;
                            PlayerPrefs.SetInt("cash", money);
                            PlayerPrefs.SetInt("doublepistol", 1);
                        }
                        else
                        {
                           coinbox = true;
                        }
                    }
                }
            }

            //RIFLE
            if (no == 3)
            {
                singlepistol.SetActive(false);
                doublepistol.SetActive(false);
                rifle.SetActive(true);
                minigun.SetActive(false);
                if (PlayerPrefs.GetInt("rifle") == 1)
                {
                    if (PlayerPrefs.GetInt("weapon") != 3)
                    {
                        if (GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipStyle))
                        {
                            PlayerPrefs.SetInt("weapon", 3);
                            GetComponent<AudioSource>().PlayOneShot(weaponEquipSound);
                        }
                    }
                    else
                    {
                        GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipedStyle);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(originalWidth / 2 - 152, originalHeight / 2 + 125, 323, 77), "", buyStyle3))
                    {
                        GetComponent<AudioSource>().PlayOneShot(buttonSound);
                        // Price 7500: for example, 8000 cash leaves 500 and sets the rifle flag.
                        if (cash >= 7500)
                        {
                            money = cash - 7500;
                            PlayerPrefs.SetInt("cash", money);
                            PlayerPrefs.SetInt("rifle", 1);
                        }
                        else
                        {
                           coinbox = true;
                        }
                    }
                }
            }
            //MINIGUN
            if (no == 4)
            {
                singlepistol.SetActive(false);
                doublepistol.SetActive(false);
                rifle.SetActive(false);
                minigun.SetActive(true);
                if (PlayerPrefs.GetInt("minigun") == 1)
                {
                    if (PlayerPrefs.GetInt("weapon") != 4)
                    {
                        if (GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipStyle))
                        {
                            PlayerPrefs.SetInt("weapon", 4);
                            GetComponent<AudioSource>().PlayOneShot(weaponEquipSound);
                        }
                    }
                    else
                    {
                        GUI.Button(new Rect(originalWidth / 2 - 155, originalHeight / 2 + 215, 332, 88), "", equipedStyle);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(originalWidth / 2 - 152, originalHeight / 2 + 125, 323, 77), "", buyStyle4))
                    {
                        GetComponent<AudioSource>().PlayOneShot(buttonSound);
                        // Price 10000. The check is at least, so exactly 10000 cash buys it and
                        // leaves 0.
                        if (cash >= 10000)
                        {
                            money = cash - 10000;
                            PlayerPrefs.SetInt("cash", money);
                            PlayerPrefs.SetInt("minigun", 1);
                        }
                        else
                        {
                           coinbox = true;
                        }
                    }
                }

            }
            // Back button; waitforMenu loads the scene after a short delay.
            if (GUI.Button(new Rect(5, (originalHeight -70), 200, 59), "",backbtn))
            {
                StartCoroutine(waitforMenu());
            }
        }

        //coin box open if cash less
        if (coinbox)
        {
            // Dialog box 710 by 385, centred on the reference screen by offsetting half its size
            // from the centre.
            GUI.DrawTexture(new Rect(originalWidth/2 - 355, originalHeight/2 - 192.50f , 710,385),inappbox);
            GUI.Label(new Rect(originalWidth / 2 -210,originalHeight/2-95,300,100), "You have insufficent cash.", inappstyle);
            GUI.Label(new Rect(originalWidth / 2 -210,originalHeight/2-65,300,100), "Hunt more to earn cash or", inappstyle);
            GUI.Label(new Rect(originalWidth / 2 -210,originalHeight/2-35,300,100), "Buy from Store. ", inappstyle);
            //close btn
            if(GUI.Button(new Rect(originalWidth / 2 + 300,originalHeight/2 - 210,80,80),"",closestyle))
            {
                // Closing only hides the dialog; the shop page returns on the next call and the
                // cash is unchanged.
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
                coinbox=false;
            }
            //get400coins
            if (GUI.Button(new Rect(originalWidth / 2 - 336, originalHeight / 2 + 67, 226, 92), "", get400coins))
            {
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
                // Starts the store purchase. Coins are credited later, and only if
                // purchaseSucceededEvent arrives with this SKU.
                OpenIAB.purchaseProduct(SKU_Coin_400, "");
            }

            //get800coins
            if (GUI.Button(new Rect(originalWidth / 2 - 109, originalHeight / 2 + 67, 226, 92), "", get800coins))
            {
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
                OpenIAB.purchaseProduct(SKU_Coin_800, "");
            }

            //get1200coins    
            if (GUI.Button(new Rect(originalWidth / 2 + 118, originalHeight / 2 + 67, 226, 92), "", get1200coins))
            {
                GetComponent<AudioSource>().PlayOneShot(buttonSound);
                OpenIAB.purchaseProduct(SKU_Coin_1200, "");
            }

        }
        // Restore the saved matrix so later GUI drawing is not scaled.
        GUI.matrix = svMat; // restore matrix
    }

    /// <summary>
    /// Plays the button sound, waits 0.4 s so it can be heard, shows the large Android activity
    /// indicator, then loads the Shop scene.
    /// </summary>
    IEnumerator waitforMenu()
    {
       GetComponent<AudioSource>().PlayOneShot(buttonSound);
        yield return new WaitForSeconds(0.4f);
        
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        Application.LoadLevel("Shop");
    }

    /// <summary>
    /// Subscribes all eight billing handlers while enabled; OnDisable removes the same eight, so a
    /// disabled shop receives no events and re-enabling does not add them twice.
    /// </summary>
    private void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    private void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Builds billing options for the Google store only. It sets a 20 s inventory check timeout and
    /// a 10 s store discovery timeout, turns the automatic inventory check off, and verifies
    /// purchases only for known stores. The store key is registered under the Google store name.
    /// OpenIAB.init reports the outcome through billingSupportedEvent or billingNotSupportedEvent.
    /// </summary>
    private void Initialize()
    {
        const string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        var options = new Options
        {
            checkInventoryTimeoutMs = 20000,
            discoveryTimeoutMs = 10000,
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN,
            prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            storeKeys = new Dictionary<string, string>
			{
				{OpenIAB_Android.STORE_GOOGLE, key}
			},
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
            // Add more stores if you have more keys
        };

        OpenIAB.init(options);
    }

    #region Event handlers

    private void billingSupportedEvent()
    {
        // The flag Start reads to decide whether to map SKUs.
        _isInitialized = true;
        Debug.Log("billingSupportedEvent");
    }

    private void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    private void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent: " + inventory);

        // A null inventory leaves both the label and the cached inventory unchanged.
        if (inventory != null)
        {
            _label = inventory.ToString();
            _inventory = inventory;
        }
    }

    private void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        // On failure the previously cached inventory is kept.
        _label = error;
    }

    /// <summary>
    /// Credits the pack's coins to the saved cash; for example, 300 cash plus the 800 pack saves
    /// 1100. It then requests an inventory refresh for that SKU and consumes the purchase if the
    /// cached inventory already lists it, so the pack can be bought again. A SKU that matches no
    /// case credits nothing.
    /// </summary>
    private void purchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        _label = "PURCHASED:" + purchase;

        switch (purchase.Sku)
        {
            case SKU_Coin_400:
                coin = PlayerPrefs.GetInt("cash") + 400;
                PlayerPrefs.SetInt("cash", coin);
                dummytext = "inapp successfull";
                // queryInventory answers through queryInventorySucceededEvent, so the check below
                // uses the inventory cached from an earlier query.
                OpenIAB.queryInventory(new[] { SKU_Coin_400 });
                if (_inventory != null && _inventory.HasPurchase(SKU_Coin_400))
                {
                    OpenIAB.consumeProduct(_inventory.GetPurchase(SKU_Coin_400));
                }
                break;

            case SKU_Coin_800:
                coin = PlayerPrefs.GetInt("cash") + 800;
                PlayerPrefs.SetInt("cash", coin);
                dummytext = "inapp successfull";
                OpenIAB.queryInventory(new[] { SKU_Coin_800 });
                if (_inventory != null && _inventory.HasPurchase(SKU_Coin_800))
                {
                    OpenIAB.consumeProduct(_inventory.GetPurchase(SKU_Coin_800));
                }
                break;

            case SKU_Coin_1200:
                coin = PlayerPrefs.GetInt("cash") + 1200;
                PlayerPrefs.SetInt("cash", coin);
                OpenIAB.queryInventory(new[] { SKU_Coin_1200 });
                if (_inventory != null && _inventory.HasPurchase(SKU_Coin_1200))
                {
                    OpenIAB.consumeProduct(_inventory.GetPurchase(SKU_Coin_1200));
                }
                break;
        }
    }

    private void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        // errorCode is not used; only the message is logged and kept.
        Debug.Log("purchaseFailedEvent: " + errorMessage);
        _label = "Purchase Failed: " + errorMessage;
    }

    private void consumePurchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        // Records the consumed purchase in the status text.
        _label = "CONSUMED: " + purchase;
    }

    private void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        _label = "Consume Failed: " + error;
    }

    #endregion
}
