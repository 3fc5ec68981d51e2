/*
 * Sells six consumable diamond packs through Unity IAP and credits them only after a remote server
 * confirms the receipt. Start begins store setup; OnInitialized stores the controller and copies
 * localized prices into HagwallaGetMoreDiamonds; BuyConsumable maps a package name to a product
 * and starts the purchase. ProcessPurchase wraps the receipt with the user name and diamond count
 * as JSON, saves it in ObscuredPrefs under "receipt" and posts it; sendRequest adds rubies when
 * the server answers validated for the same user, and removes the saved receipt. A repeating check
 * re-sends a saved receipt, skipping while validatingReceipt marks a request as pending.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Serialized with JsonUtility for the request and also used to parse the server's reply, of
	/// which validated, username and amountOfRubies are read.
	/// </summary>
	[Serializable]
	public class ServerRequestMessageIAP
	{
		public byte reqID;

		public string username;

		public bool validated;

		public int amountOfRubies;

		public string receipt;
	}

	public HagwallaGetMoreDiamonds hagwallaGetMoreDiamonds;

	/// <summary>
	/// Product IDs are registered with the store and matched in ProcessPurchase; BuyConsumable
	/// compares against the same literal names, so both must stay identical.
	/// </summary>
	private static string kProductID15diamonds = "15diamonds";

	private static string kProductID50diamonds = "50diamonds";

	private static string kProductID125diamonds = "125diamonds";

	private static string kProductID280diamonds = "280diamonds";

	private static string kProductID610diamonds = "610diamonds";

	private static string kProductID1320diamonds = "1320diamonds";

	private static string kProductNameApple15diamonds = "15diamonds";

	private static string kProductNameApple50diamonds = "50diamonds";

	private static string kProductNameApple125diamonds = "125diamonds";

	private static string kProductNameApple280diamonds = "280diamonds";

	private static string kProductNameApple610diamonds = "610diamonds";

	private static string kProductNameApple1320diamonds = "1320diamonds";

	private static string kProductNameGooglePlay15diamonds = "15diamonds";

	private static string kProductNameGooglePlay50diamonds = "50diamonds";

	private static string kProductNameGooglePlay125diamonds = "125diamonds";

	private static string kProductNameGooglePlay280diamonds = "280diamonds";

	private static string kProductNameGooglePlay610diamonds = "610diamonds";

	private static string kProductNameGooglePlay1320diamonds = "1320diamonds";

	/// <summary>
	/// Static, so the controller outlives this component; Start skips store setup when it is
	/// already set.
	/// </summary>
	private static IStoreController m_StoreController;

	private static IExtensionProvider m_StoreExtensionProvider;

	/// <summary>
	/// True while a validation request is pending; the repeating check will not send another until
	/// it is cleared.
	/// </summary>
	private bool validatingReceipt;

	private void Start()
	{
		if (m_StoreController == null)
		{
			StartCoroutine(InitializePurchasing());
			InitializePurchasing();
		}
		// The check first runs 10 seconds after start, then every 20 seconds.
		InvokeRepeating("checkUnvalidatedReceipt", 10f, 20f);
	}

	private void checkUnvalidatedReceipt()
	{
		// A saved receipt is re-sent only when no request is pending and on-screen buttons are not
		// disabled.
		if (ObscuredPrefs.HasKey("receipt") && !validatingReceipt && !NetworkGuiScript.disableButtonsOnScreen)
		{
			validateReceipt(ObscuredPrefs.GetString("receipt"));
		}
	}

	/// <summary>
	/// Waits one second, registers all six packs as consumables with their App Store and Google
	/// Play names, then starts Unity IAP, which reports back through OnInitialized or
	/// OnInitializeFailed.
	/// </summary>
	private IEnumerator InitializePurchasing()
	{
		yield return new WaitForSeconds(1f);
		if (IsInitialized())
		{
			yield return null;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(kProductID15diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple15diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay15diamonds,
				"GooglePlay"
			}
		});
		builder.AddProduct(kProductID50diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple50diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay50diamonds,
				"GooglePlay"
			}
		});
		builder.AddProduct(kProductID125diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple125diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay125diamonds,
				"GooglePlay"
			}
		});
		builder.AddProduct(kProductID280diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple280diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay280diamonds,
				"GooglePlay"
			}
		});
		builder.AddProduct(kProductID610diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple610diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay610diamonds,
				"GooglePlay"
			}
		});
		builder.AddProduct(kProductID1320diamonds, ProductType.Consumable, new IDs
		{
			{
				kProductNameApple1320diamonds,
				"AppleAppStore"
			},
			{
				kProductNameGooglePlay1320diamonds,
				"GooglePlay"
			}
		});
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyConsumable(ObscuredString ChosenPackage)
	{
		// An empty package does nothing; a non-empty name not in the list plays the click sound
		// but buys nothing.
		if (!(ChosenPackage == string.Empty))
		{
			hagwallaGetMoreDiamonds.clickingSound.Play();
			if (ChosenPackage == "15diamonds")
			{
				BuyProductID(kProductID15diamonds);
			}
			if (ChosenPackage == "50diamonds")
			{
				BuyProductID(kProductID50diamonds);
			}
			if (ChosenPackage == "125diamonds")
			{
				BuyProductID(kProductID125diamonds);
			}
			if (ChosenPackage == "280diamonds")
			{
				BuyProductID(kProductID280diamonds);
			}
			if (ChosenPackage == "610diamonds")
			{
				BuyProductID(kProductID610diamonds);
			}
			if (ChosenPackage == "1320diamonds")
			{
				BuyProductID(kProductID1320diamonds);
			}
		}
	}

	/// <summary>
	/// Does nothing when the store is not initialized or the product is missing or unavailable;
	/// exceptions are only logged.
	/// </summary>
	private void BuyProductID(string productId)
	{
		try
		{
			if (IsInitialized())
			{
				Product product = m_StoreController.products.WithID(productId);
				if (product != null && product.availableToPurchase)
				{
					m_StoreController.InitiatePurchase(product);
					return;
				}
			}
		}
		catch (Exception ex)
		{
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + ex);
		}
	}

	public void RestorePurchases()
	{
		// Restoring applies only on iPhone and macOS players; Unity IAP delivers restored
		// transactions through ProcessPurchase, so the callback is empty.
		if (IsInitialized() && (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer))
		{
			m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(delegate
			{
			});
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		string isoCurrencyCode = controller.products.WithID(kProductID15diamonds).metadata.isoCurrencyCode;
		// Each label is the currency code followed directly by the localized price, with nothing
		// in between; for example a code of "USD" and a price of 0.99 give "USD0.99".
		hagwallaGetMoreDiamonds.packageOnePriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID15diamonds).metadata.localizedPrice;
		hagwallaGetMoreDiamonds.packageTwoPriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID50diamonds).metadata.localizedPrice;
		hagwallaGetMoreDiamonds.packageThreePriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID125diamonds).metadata.localizedPrice;
		hagwallaGetMoreDiamonds.packageFourPriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID280diamonds).metadata.localizedPrice;
		hagwallaGetMoreDiamonds.packageFivePriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID610diamonds).metadata.localizedPrice;
		hagwallaGetMoreDiamonds.packageSixPriceString = isoCurrencyCode + string.Empty + controller.products.WithID(kProductID1320diamonds).metadata.localizedPrice;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	/// <summary>
	/// Returns Complete for every product, so the store treats the purchase as consumed; the
	/// receipt saved in prefs is what keeps crediting retriable.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (string.Equals(args.purchasedProduct.definition.id, kProductID15diamonds, StringComparison.Ordinal) || string.Equals(args.purchasedProduct.definition.id, kProductID50diamonds, StringComparison.Ordinal) || string.Equals(args.purchasedProduct.definition.id, kProductID125diamonds, StringComparison.Ordinal) || string.Equals(args.purchasedProduct.definition.id, kProductID280diamonds, StringComparison.Ordinal) || string.Equals(args.purchasedProduct.definition.id, kProductID610diamonds, StringComparison.Ordinal) || string.Equals(args.purchasedProduct.definition.id, kProductID1320diamonds, StringComparison.Ordinal))
		{
			string receipt = args.purchasedProduct.receipt;
			// Defaults to 15 and is overwritten by the matching ID; for example a purchase of
			// "280diamonds" sends 280.
			int num = 15;
			if (string.Equals(args.purchasedProduct.definition.id, kProductID15diamonds, StringComparison.Ordinal))
			{
				num = 15;
			}
			if (string.Equals(args.purchasedProduct.definition.id, kProductID50diamonds, StringComparison.Ordinal))
			{
				num = 50;
			}
			if (string.Equals(args.purchasedProduct.definition.id, kProductID125diamonds, StringComparison.Ordinal))
			{
				num = 125;
			}
			if (string.Equals(args.purchasedProduct.definition.id, kProductID280diamonds, StringComparison.Ordinal))
			{
				num = 280;
			}
			if (string.Equals(args.purchasedProduct.definition.id, kProductID610diamonds, StringComparison.Ordinal))
			{
				num = 610;
			}
			if (string.Equals(args.purchasedProduct.definition.id, kProductID1320diamonds, StringComparison.Ordinal))
			{
				num = 1320;
			}
			ServerRequestMessageIAP serverRequestMessageIAP = new ServerRequestMessageIAP();
			serverRequestMessageIAP.reqID = 0;
			serverRequestMessageIAP.username = hagwallaGetMoreDiamonds.userInformationComponent.userInformation.userName;
			serverRequestMessageIAP.amountOfRubies = num;
			serverRequestMessageIAP.receipt = receipt;
			serverRequestMessageIAP.validated = false;
			string text = JsonUtility.ToJson(serverRequestMessageIAP);
			// Saved before sending, so if the request fails or the app closes,
			// checkUnvalidatedReceipt re-sends it later.
			ObscuredPrefs.SetString("receipt", text);
			validateReceipt(text);
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
	}

	public void validateReceipt(string receiptString)
	{
		StartCoroutine(sendRequest(receiptString));
	}

	/// <summary>
	/// Posts the JSON as the "rec" form field, with a second coroutine aborting the request after
	/// 10 seconds.
	/// </summary>
	private IEnumerator sendRequest(string receiptString)
	{
		validatingReceipt = true;
		WWWForm form = new WWWForm();
		form.AddField("rec", receiptString);
		using (UnityWebRequest www = UnityWebRequest.Post(Environment.GetEnvironmentVariable("IAP_VALIDATION_URL") ?? "https://iap-validation.example:9000", form))
		{
			StartCoroutine(requestTimeOut(www));
			yield return www.Send();
			// Stops the timeout once the request ends; it also stops any other coroutine running
			// on this component.
			StopAllCoroutines();
			// On a network error the saved receipt is kept, so the repeating check retries it.
			if (www.isError)
			{
				validatingReceipt = false;
				yield break;
			}
			try
			{
				ServerRequestMessageIAP msgReceived = JsonUtility.FromJson<ServerRequestMessageIAP>(www.downloadHandler.text);
				// Rubies are credited only when the server marks the receipt validated and echoes
				// the current user name; any other reply deletes the saved receipt without
				// crediting.
				if (msgReceived.validated && string.Equals(msgReceived.username, hagwallaGetMoreDiamonds.userInformationComponent.userInformation.userName))
				{
					hagwallaGetMoreDiamonds.userInformationComponent.cancelAllInvokesInThisBehaviour();
					ObscuredPrefs.DeleteKey("receipt");
					getMoreDiamonds(msgReceived.amountOfRubies);
					validatingReceipt = false;
				}
				else
				{
					ObscuredPrefs.DeleteKey("receipt");
					validatingReceipt = false;
				}
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				Debug.LogWarning("received an exception while parsing string received from the server" + exception);
				validatingReceipt = false;
				yield break;
			}
		}
	}

	/// <summary>
	/// After 10 seconds, clears the pending flag and aborts the request, which ends the Send that
	/// sendRequest is waiting on.
	/// </summary>
	private IEnumerator requestTimeOut(UnityWebRequest www)
	{
		yield return new WaitForSeconds(10f);
		try
		{
			validatingReceipt = false;
			www.Abort();
		}
		catch (Exception ex)
		{
			Exception exception = ex;
			validatingReceipt = false;
			Debug.Log("received exception when trying to abort www request " + exception);
		}
	}

	/// <summary>
	/// Adds the confirmed amount to both the ruby total and the session counter, then pushes them
	/// with syncWhileInGameplay.
	/// </summary>
	private void getMoreDiamonds(ObscuredInt diamondNum)
	{
		UserInformationManager.UserInformation userInformation = hagwallaGetMoreDiamonds.userInformationComponent.userInformation;
		userInformation.ruby += diamondNum;
		UserInformationManager.UserInformation userInformation2 = hagwallaGetMoreDiamonds.userInformationComponent.userInformation;
		userInformation2.rubySession += diamondNum;
		hagwallaGetMoreDiamonds.userInformationComponent.syncWhileInGameplay();
	}
}
