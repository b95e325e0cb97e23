/*
 * Holds the game's shared state in static fields, and from one persistent object sets up defaults,
 * the display language and in-app purchasing. Start resets per-session values, starts Unity IAP
 * with this object as listener, fills Cat_DB from ItemManager and queues a DataManager load for a
 * later frame. Other scripts request the no-ads purchase through the noAdsBuyChk flag, which
 * Update turns into a BuyProductID call. The store later answers through ProcessPurchase, which
 * records the purchase and queues a save. OnInitialized supplies the controller that every
 * purchase and restore call needs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;


[System.Serializable]
public class GM : MonoBehaviour, IStoreListener{
	public static int stageChkNum = 1;
    public static bool firstChk = false;

	public static int bestScore = 0;
	public static int curScore = 0;
    public static int totalScore_s1 = 0;
    public static int totalScore_s2 = 0;

    /// <summary>
    /// DataManager only ever loads 0 or 1 into this.
    /// </summary>
    public static int AnimalChangeChk = 0;

    public static bool noAdsChk = false;

    public static bool soundOnChk = false;
    public static bool numberOnChk = false;

    public const string productId1 = "catcash_1";

    /// <summary>
    /// Both stay null until OnInitialized. IsInitialized requires both, so purchases and restores
    /// attempted before then do nothing.
    /// </summary>
    private static IStoreController storeController;
    private static IExtensionProvider extensionProvider;

    /// <summary>
    /// A one-frame request. Update clears it before buying, so a single request starts only one
    /// purchase.
    /// </summary>
    public static bool noAdsBuyChk = false;

	public static List<GameObject> BlockNum = new List<GameObject>();

    public static bool endpopChk = false;

    public static bool dogChangeChk = false;

    public static int adsCount = 0;

    void Awake()
	{		
		DontDestroyOnLoad (this.gameObject);
    }

	void Start () 
	{
        menuChk = 0;

        totalScore_s1 = 0;

        themeChangeChk = false;

        item_UsingChk = false;
        adsCount = 0;

        // These defaults stand until DataManager's queued load replaces them with stored values,
        // if a save exists.
        soundOnChk = true;
        numberOnChk = true;

        InitializePurchasing();

        Cat_DB = ItemManager.INSTANCE.GetAllItems();

        // firstChk and renewalPopChk are read here, before the queued load. They therefore hold
        // whatever DataManager loaded when it was enabled, or their defaults if nothing was
        // loaded.
        if (firstChk == false)
        {
            soundOnChk = true;
            noAdsChk = false;
        }
        else
        {
        }

        if (renewalPopChk == false)
        {
            // When a save exists, the queued load on a later frame assigns stageChkNum and both
            // totals again, so these resets last only when there is no stored data.
            stageChkNum = 1;
            totalScore_s1 = 0;
            totalScore_s2 = 0;
        }

        curScore = 0;

        // Only raises the flag; the load itself runs in DataManager.Update on a later frame.
        DataManager.loadData = true;

        endpopChk = false;

        // A languageNum of 0 means no language has been chosen. The system language then picks one
        // of codes 1 to 13, and any language not listed falls back to English with code 2. For
        // example, a device set to German gets "Values_de" and code 5, which a later save stores.
        if (languageNum == 0)
        {
            string language = Application.systemLanguage.ToString();

            if (language == "Korean")
            {
                Localization.language = "Values_ko";
                languageNum = 1;
            }
            else if (language == "English")
            {
                Localization.language = "Values_en";
                languageNum = 2;
            }
            else if (language == "Russian")
            {
                Localization.language = "Values_ru";
                languageNum = 3;
            }
            else if (language == "French")
            {
                Localization.language = "Values_fr";
                languageNum = 4;
            }
            else if (language == "German")
            {
                Localization.language = "Values_de";
                languageNum = 5;
            }
            else if (language == "Spanish")
            {
                Localization.language = "Values_es";
                languageNum = 6;
            }
            else if (language == "Portuguese")
            {
                Localization.language = "Values_pt";
                languageNum = 7;
            }
            else if (language == "Italian")
            {
                Localization.language = "Values_it";
                languageNum = 8;
            }
            else if (language == "Thai")
            {
                Localization.language = "Values_th";
                languageNum = 9;
            }
            else if (language == "Indonesian")
            {
                Localization.language = "Values_id";
                languageNum = 10;
            }
            else if (language == "Vietnamese")
            {
                Localization.language = "Values_vi";
                languageNum = 11;
            }
            else if (language == "Turkish")
            {
                Localization.language = "Values_tr";
                languageNum = 12;
            }
            else if (language == "Polish")
            {
                Localization.language = "Values_pl";
                languageNum = 13;
            }
            else
            {
                Localization.language = "Values_en";
                languageNum = 2;
            }
        }
        else if (languageNum == 1)
        {
            // A stored code only selects its file. A code above 13 or below 0 matches no branch
            // and leaves Localization.language unchanged.
            Localization.language = "Values_ko";
        }
        else if (languageNum == 2)
        {
            Localization.language = "Values_en";
        }
        else if (languageNum == 3)
        {
            Localization.language = "Values_ru";
        }
        else if (languageNum == 4)
        {
            Localization.language = "Values_fr";
        }
        else if (languageNum == 5)
        {
            Localization.language = "Values_de";
        }
        else if (languageNum == 6)
        {
            Localization.language = "Values_es";
        }
        else if (languageNum == 7)
        {
            Localization.language = "Values_pt";
        }
        else if (languageNum == 8)
        {
            Localization.language = "Values_it";
        }
        else if (languageNum == 9)
        {
            Localization.language = "Values_th";
        }
        else if (languageNum == 10)
        {
            Localization.language = "Values_id";
        }
        else if (languageNum == 11)
        {
            Localization.language = "Values_vi";
        }
        else if (languageNum == 12)
        {
            Localization.language = "Values_tr";
        }
        else if (languageNum == 13)
        {
            Localization.language = "Values_pl";
        }


    }
    public static int item_Cleaner = 0;
    public static int item_Upgrade = 0;
    public static bool item_UsingChk = false;
    public static int animalGrade = 0;
    public static int menuChk = 0;
    public static bool gameoverChk = false;
    public static bool themeChangeChk = false;

    void Update() {
        if (noAdsBuyChk == true)
        {
            noAdsBuyChk = false;

            NoAdsYes();
        }
    }

    public void NoAdsYes()
    {
        BuyProductID(productId1);
    }

    /// <summary>
    /// Unity IAP calls this for each purchase it reports, and returning Complete tells the store
    /// the transaction is finished. The no-ads product sets the flag on this class, on GoogleAds
    /// and on GamePlayMgr. Any product id queues a DataManager save.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        switch (args.purchasedProduct.definition.id)
        {
            case productId1:
                noAdsChk = true;
                GoogleAds.noAdsChk = true;
                GamePlayMgr.buyChk = true;

                DataManager.saveData = true;

                break;
        }

        DataManager.saveData = true;

        return PurchaseProcessingResult.Complete;
    }

    private bool IsInitialized()
    {
        return storeController != null && extensionProvider != null;
    }

    public void InitializePurchasing()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Registered as a consumable under the same id for both the Apple and Google stores.
        builder.AddProduct(productId1, ProductType.Consumable, new IDs()
        {
            { productId1, AppleAppStore.Name} ,
            { productId1, GooglePlay.Name},
        });

        // Initialization is asynchronous; the result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        // Every failure path ends without starting a purchase: an uninitialized store, an unknown
        // or unavailable product, or any thrown exception.
        try
        {
            if (IsInitialized())
            {
                Product product = storeController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    storeController.InitiatePurchase(product);
                }
                else
                {
                }
            }
            else
            {
            }
        }
        catch (System.Exception)
        {
        }
    }

    public void RestorePurchase()
    {
        if (!IsInitialized())
        {
            return;
        }
        // Restore is only requested on iOS and macOS players; elsewhere the method does nothing.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            var apple = extensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
        }
    }

    public void OnInitialized(IStoreController sc, IExtensionProvider ep)
    {
        storeController = sc;
        extensionProvider = ep;
    }

    public void OnInitializeFailed(InitializationFailureReason reason)
    {
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }

    public static bool renewalPopChk = false;

    /* 고양이 */
    public static Dictionary<int, ItemInfo> Cat_DB = new Dictionary<int, ItemInfo>();

    /// <summary>
    /// Language code: 0 until Start picks one, then 1 to 13 as mapped in Start.
    /// </summary>
    public static int languageNum = 0;

}
