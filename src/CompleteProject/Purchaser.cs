using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UiController = UIController;

namespace CompleteProject
{
	// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
	public class Purchaser : MonoBehaviour, IStoreListener
	{
		public static Purchaser instance;

		// Product identifiers for all products capable of being purchased: 
		// "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
		// counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
		// also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

		// General product identifiers for the non-consumable and subscription products.
		// Use these handles in the code to reference which product to purchase. Also use these values 
		// when defining the Product Identifiers on the store.
		public static string kProductIDNonConsumable = "nonconsumable";
		public static string kProductIDSubscription = "subscription";
		// Apple App Store-specific product identifier for the subscription product.
		private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
		// Google Play Store-specific product identifier subscription product.
		private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

		// Cached Unity Purchasing structure for accessing the information.
		public static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
        public bool canRestore;
        public string[] gempacks;
        public string[] bundlepacks;
        public string[] monthlypack;
        public string starterPack;
        public string costumePack;
        public SkinPacks[] skinpacks;
        public static DataController _dataController;
		public static MenuController _menuController;

		void Awake()
		{
			instance = this;
		}

		void Start()
		{
			SetUp();
		}

		// Initialization process.
		public static void SetUp ()
		{
			#if UNITY_IOS || UNITY_ANDROID
			if (IsInitialized ()) return;

			// Create a builder, first passing in a suite of Unity provided stores.
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


			// Add a consumable product.
			for (int g = 0; g < instance.gempacks.Length; g++)
			{
				builder.AddProduct(instance.gempacks[g], ProductType.Consumable);
			}

			// Add bundle packs
            for(int b = 0 ; b < instance.bundlepacks.Length; b++)
            {
				builder.AddProduct(instance.bundlepacks[b], ProductType.NonConsumable);
			}

			//Add monthly pack
			builder.AddProduct(instance.monthlypack[0], ProductType.Subscription);
			builder.AddProduct(instance.monthlypack[1], ProductType.Subscription);
			builder.AddProduct(instance.monthlypack[2], ProductType.Subscription);
			builder.AddProduct(instance.monthlypack[3], ProductType.Subscription);
			// Continue adding the non-consumable product.
			builder.AddProduct(instance.starterPack, ProductType.NonConsumable);
			builder.AddProduct(instance.costumePack, ProductType.NonConsumable);

			for(int s =0; s<instance.skinpacks.Length; s++)
            {
				for (int i = 0; i < instance.skinpacks[s].skinPack.Length; i++)
				{
					builder.AddProduct(instance.skinpacks[s].skinPack[i], ProductType.NonConsumable);
				}
			}
			// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
			// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
			UnityPurchasing.Initialize (instance, builder);
			#endif
        }

		public void InitializePurchasing() 
		{
			// If we have already connected to Purchasing ...
			if (IsInitialized())
			{
				// ... we are done here.
				return;
			}

			// Create a builder, first passing in a suite of Unity provided stores.
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

			// Continue adding the non-consumable product.

			Debug.LogError("First : " + starterPack + "  "+ bundlepacks[1] + "  "+ monthlypack[0]);
			builder.AddProduct(starterPack, ProductType.NonConsumable);
			builder.AddProduct(bundlepacks[1], ProductType.NonConsumable);
			builder.AddProduct(monthlypack[0], ProductType.Subscription);
			// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
			// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
			UnityPurchasing.Initialize(this, builder);
		}


		public static bool IsInitialized()
		{
			// Only say we are initialized if both the Purchasing references are set.
			return m_StoreController != null && m_StoreExtensionProvider != null;
		}


		// Consumable purchase.
		public void BuyConsumable()
		{
			BuyProductID(kProductIDNonConsumable);
		}

		public void BuyNonConsumable()
        {
			BuyProductID(kProductIDNonConsumable);
		}


		public void BuySubscription()
		{
		
			BuyProductID(kProductIDSubscription);
		}

		public void BuyProductID(string productId)
		{
			// If Purchasing has been initialized ...
			if (IsInitialized())
			{
				// ... look up the Product reference with the general product identifier and the Purchasing 
				// system's products collection.
				Product product = m_StoreController.products.WithID(productId);

				// If the look up found a product for this device's store and that product is ready to be sold ... 
				if (product != null && product.availableToPurchase)
				{
					Debug.Log(string.Format("Purchasing product asynchronously: '{0}'", product.definition.id));

					// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
					// asynchronously.
					m_StoreController.InitiatePurchase(product);
				}
				// Otherwise ...
				else
				{
					// ... report the product look-up failure situation  
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			}
			// Otherwise ...
			else
			{
				// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
				// retrying initiailization.
				Debug.Log("BuyProductID FAIL. Not initialized.");
			}
		}


		// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
		// Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
		public void RestorePurchases()
		{
			// If Purchasing has not yet been set up ...
			if (!IsInitialized())
			{
				// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
				Debug.Log("RestorePurchases FAIL. Not initialized.");

				if (UiController.instance != null)
					UiController.instance.RestoreFail();

				return;
			}

			// If we are running on an Apple device ... 
			if (Application.platform == RuntimePlatform.IPhonePlayer ||
				Application.platform == RuntimePlatform.OSXPlayer)
			{
				// ... begin restoring purchases
				Debug.Log("RestorePurchases started ...");

				// Fetch the Apple store-specific subsystem.
				var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
				// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
				// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
				apple.RestoreTransactions((result) => {
					// The first phase of restoration. If no more responses are received on ProcessPurchase then 
					// no purchases are available to be restored.
					Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				});
			}
			// Otherwise ...
			else
			{
				// We are not running on an Apple device. No work is necessary to restore purchases.
				Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			}
		}


		//  
		// --- IStoreListener
		//

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			// Purchasing has succeeded initializing. Collect our Purchasing references.
			Debug.Log("OnInitialized: PASS");

			// Overall Purchasing system, configured with products for this application.
			m_StoreController = controller;
			// Store specific subsystem, for accessing device-specific store features.
			m_StoreExtensionProvider = extensions;
		}

		public void BtnRestore()
        {
			if (Application.platform == RuntimePlatform.IPhonePlayer ||
				Application.platform == RuntimePlatform.OSXPlayer)
			{
				// ... begin restoring purchases
				Debug.Log("RestorePurchases started ...");

				// Fetch the Apple store-specific subsystem.
				var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
				// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
				// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
				apple.RestoreTransactions((result) => {
					// The first phase of restoration. If no more responses are received on ProcessPurchase then 
					// no purchases are available to be restored.
					Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				});
			}
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
			Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
		}

		/// <summary>
		/// Grants a pack's contents: gold, stones, runes, silver and gold keys, and items (weapon 0).
		/// </summary>
		private static void AddPack(int gold, int stone, int rune, int silverKey, int goldKey, int item)
		{
			DataController.instance.AddGold(gold);
			DataController.instance.AddReward("stone", 0, stone);
			DataController.instance.AddReward("rune", 0, rune);
			DataController.instance.AddReward("key", 0, silverKey);
			DataController.instance.AddReward("key", 1, goldKey);
			DataController.instance.AddReward("weapon", 0, item);
		}

		private void AddMoneyInApp(string pack)
		{
			int reward = 0;
			string[] word = pack.Split('_');
			if (word[1] == "5")
			{
				reward = 50;
			}
			else if (word[1] == "25")
			{
				reward = 250;
			}
			else if (word[1] == "100")
			{
				if (word.Length > 2 && word[2] == "i")
				{
					reward = 1000;
				}
            }
			else if (word[1] == "250")
			{
				reward = 2500;
			}
			else if (word[1] == "750")
			{
				reward = 7500;
			}
			else if (word[1] == "2000")
			{
				reward = 20000;
			}

			if (MenuController.instance != null)
				MenuController.instance.GemAddMainMenu(reward);
			else
				UiController.instance.GemAddIncrement(reward);
			DataController.instance.AddDiamond(reward);
		}

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
			Debug.Log("ProcessPurchase 2 called");
			// A user who has bought in the store, as the profile server counts users.
			DataController.instance.saveInfoServer.SetTypeInapp();
			DataController.instance.SaveData(DataParam.SAVEINFOSERVER);
			// The first store purchase also brings the first-purchase offer's rewards.
			if (!DataController.instance.player.firstPurchased)
			{
				FirstPurchaseData.InfoFirstPurchase first = DataController.instance.firstPurchaseData.infoFirstPurchase[0];
				AddPack(first.gold, first.stone, first.rune, first.sliver_key, 0, first.item);
				DataController.instance.player.firstPurchased = true;
				DataController.instance.SaveData(DataParam.PLAYER);
			}

			if (String.Equals(args.purchasedProduct.definition.id, starterPack, StringComparison.Ordinal))
			{
				StarterPackData.InfoStarterPack starter = DataController.instance.starterPackData.infoStarterPack[0];
				AddPack(starter.gold, starter.stone, starter.rune, starter.sliver_key, starter.gold_key, starter.item);
				DataController.instance.player.starterPacked = true;
				DataController.instance.SaveData(DataParam.PLAYER);
			}

			if (String.Equals(args.purchasedProduct.definition.id, costumePack, StringComparison.Ordinal))
			{
				CostumePackPopUp.UnlockCostume(DataController.instance.player.nameCostumeCanBuy);
			}

			for (int i = 0; i < skinpacks.Length; i++)
			{
				for (int j = 0; j < skinpacks[i].skinPack.Length; j++)
				{
					if (String.Equals(args.purchasedProduct.definition.id, skinpacks[i].skinPack[j], StringComparison.Ordinal))
					{
						DataController.instance.saveHero[i].costumeUnlock[j] = true;
						DataController.instance.SaveData(DataParam.SAVEHERODATA);
						if (UiController.instance != null)
							UiController.instance.SkinLoader();
					}
				}
            }

            #region Bundle Packs

			for (int i = 0; i < bundlepacks.Length; i++)
			{
				if (String.Equals(args.purchasedProduct.definition.id, bundlepacks[i], StringComparison.Ordinal))
				{
					Debug.Log("ProcessPurchase: PASS. Product: " + String.Equals(args.purchasedProduct.definition.id, bundlepacks[i], StringComparison.Ordinal));
					switch (i)
					{
						case 0:
							AddMoneyInApp("gems_25");
							break;
						case 1:
							AddMoneyInApp("gems_100_i");
							break;
						case 2:
							AddMoneyInApp("gems_250");
							break;
						case 3:
							AddMoneyInApp("gems_750");
							break;
						case 4:
							AddMoneyInApp("gems_2000");
							break;
						case 5:
							AddMoneyInApp("gems_5");
							break;
					}

					if(MenuController.instance!= null)
						MenuController.instance.PurchaseSucceed();
					else
						UiController.instance.PurchaseSucceed();
				}
			}
            #endregion

			return PurchaseProcessingResult.Complete;

		}



        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			if (UiController.instance != null)
				UiController.instance.PurchaseFail();
			// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
			// this reason with the user to guide their troubleshooting actions.
			Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		}

    }
}
