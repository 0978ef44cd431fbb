/*
 * Connects the game to Unity IAP and turns purchases into PlayerPrefs flags. Start runs
 * InitializePurchasing, which registers the five product IDs and starts asynchronous
 * initialization. OnInitialized later stores the controller and extensions in static fields, and
 * every buy, restore and receipt check first tests that both are set. BuyGun and RemoveAdBtnScript
 * map UI actions to product IDs, and ProcessPurchase writes "Gun1" to "Gun4" or "RemoveAd" as
 * "yes" once a purchase is delivered.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so initialization outlives scene loads, and a later Purchaser's Start skips it once
    /// a controller is set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string gun1Key = "com.fo.gun1";
    public static string gun2Key = "com.fo.gun2";
    public static string gun3Key = "com.fo.gun3";
    public static string gun4Key = "com.fo.gun4";
    public static string removeAdKey = "com.fo.remove_ad";

    /// <summary>
    /// Order matters: checkProductPurchase turns indices 0 to 3 into "Gun1" to "Gun4" and index 4
    /// into "RemoveAd".
    /// </summary>
    string[] keysList = new string[] { gun1Key, gun2Key, gun3Key, gun4Key, removeAdKey };

    static Action<bool> fv;

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
            checkProductPurchase();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        
        //Set Google Play key
        var builder = ConfigurationBuilder.
            Instance(StandardPurchasingModule.Instance());
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(
            "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

		//Consumable
		Debug.Log (gun1Key);
		builder.AddProduct(gun1Key, ProductType.Consumable);
		builder.AddProduct(gun2Key, ProductType.Consumable);
		builder.AddProduct(gun3Key, ProductType.Consumable);
		builder.AddProduct(gun4Key, ProductType.Consumable);
		builder.AddProduct(removeAdKey, ProductType.Consumable);

        // Returns at once; the result arrives later through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

	public void RemoveAdBtnScript(){
		BuyProductID(removeAdKey);
	}

    public void BuyGun(int gunIndex)
    {
		// Only the values 1 to 4 buy anything; any other value does nothing.
		if (gunIndex == 1)
			BuyProductID(gun1Key);
		
		if (gunIndex == 2)
			BuyProductID(gun2Key);
		if (gunIndex == 3)
			BuyProductID(gun3Key);
		if (gunIndex == 4)
			BuyProductID(gun4Key);
    }

    /// <summary>
    /// Restores flags from receipts, so for i = 2 a product with a receipt sets "Gun3". It does
    /// nothing until OnInitialized has run.
    /// </summary>
    void checkProductPurchase()
    {
        if (IsInitialized())
		{
			for (int i = 0; i < keysList.Length; i++)
			{
				Debug.Log (keysList[i]);
				Product p = m_StoreController.products.WithID(keysList[i]);
			
				if (p.hasReceipt)
				{
					if (i < 4)
					{
						PlayerPrefs.SetString("Gun" + (i + 1), "yes");
					}
                	else			// remove ad key
					{
						PlayerPrefs.SetString("RemoveAd", "yes");
					}
				}	
			}	
		}
    }

    void BuyProductID(string productId)
    {
		if (IsInitialized())
		{
		    Product product = m_StoreController.products.WithID(productId);
		
		    // Null when the ID was not registered in InitializePurchasing.
		    if (product != null && product.availableToPurchase)
		    {
		        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
		        // The outcome is reported later to ProcessPurchase or OnPurchaseFailed.
		        m_StoreController.InitiatePurchase(product);
		    }
		    else
		    {
		        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
		    }	
		}
		else
		{
			 Debug.Log("BuyProductID FAIL. Not initialized.");
		}
   	}


    
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring uses the Apple store extension, so only iOS and macOS players attempt it.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback only logs; it receives whether the restore request succeeded.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Called by Unity IAP after Initialize succeeds; until then IsInitialized is false, and
        // buys and restores only log a failure.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ordinal comparison needs an exact, case-sensitive match of the product ID.
        if (string.Equals(args.purchasedProduct.definition.id, gun1Key, System.StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("Gun" + 1, "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        if (string.Equals(args.purchasedProduct.definition.id, gun2Key, System.StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("Gun" + 2, "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        if (string.Equals(args.purchasedProduct.definition.id, gun3Key, System.StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("Gun" + 3, "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        if (string.Equals(args.purchasedProduct.definition.id, gun4Key, System.StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("Gun" + 4, "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        if (string.Equals(args.purchasedProduct.definition.id, removeAdKey, System.StringComparison.Ordinal))
        {
			PlayerPrefs.SetString("RemoveAd", "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete tells Unity IAP the purchase is finished, even for an unrecognized ID, which
        // sets no flag.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID rather than the generic product ID.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
