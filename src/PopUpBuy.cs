/*
 * Shows a confirmation window for spending coins on a kick, a tank fill, an express fill or a shop
 * product, plus a separate window asking whether to lock a seat. showBuyPopUp picks the price and
 * texts for the requested action, stores the action in currentRequstedAction, and shows either the
 * buy button or, when coins fall short, a diamond exchange offer with its own button.
 * buyPopUpGuiEventButton later reads the stored action, tank, product and price to charge coins
 * and carry the action out, then syncs and hides the window. Every show and hide ends in
 * manageWindowFullScreenflag, which keeps a static flag on hagwallaNetworkManager in step with
 * whether either window is open.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using ExitGames.Client.Photon;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopUpBuy : MonoBehaviour
{
	/// <summary>
	/// The values are cast to int and stored in currentRequstedAction, and the button handlers
	/// compare against them, so each value must stay distinct.
	/// </summary>
	public enum requstedAction
	{
		KickPlayer = 939425,
		FillTank = 939426,
		ExpressFill = 939427,
		BuyCharClothes = 939428,
		BuyCarProducts = 939429,
		LockThisSeat = 939430
	}

	/// <summary>
	/// Looked up by scene path in each show method; hideBuyPopUp and the car-lock buttons use it,
	/// so a show call must run before them.
	/// </summary>
	private hagwallaNetworkManager networkManagerComponent;

	/// <summary>
	/// Set only by the FillTank and ExpressFill branches; product and root are set only by the two
	/// product branches, and all three keep their values from earlier calls.
	/// </summary>
	private GasTank tankToFill;

	public popUpManager popUpManagerComponent;

	[HideInInspector]
	public HagwallaGetMoreDiamonds getMoreDiamonds_ROOT;

	public TellenoProductsManager productManagerComponent;

	private TellenoProduct product;

	private TellenoProduct root;

	public GameObject popUPBuy;

	public Text popUpBuyTitle;

	public Text popUpBuyDescriptionLineOne;

	public Text popUpBuyDescriptionLineTwo;

	public Text popUpBuyDescriptionPrice;

	public Text popUpBuyDescriptionCantAffordLineOne;

	public Text popUpBuyDescriptionCantAffordLineTwo;

	public Text popUpBuyExchangeButtonText;

	public Text popUpBuyButtonText;

	public GameObject buyButtonPopUp;

	public GameObject exchangeButtonPopUp;

	public GameObject popUpCarLock;

	public Text popUpCarLockTitle;

	public Text popUpCarLockDescription;

	public Text yesButtonCarLockText;

	public Text noButtonCarLockText;

	private ObscuredInt fillTankPrice = (ObscuredInt)15;

	private ObscuredInt KickPrice = (ObscuredInt)2000;

	private ObscuredInt expressFillPrice = (ObscuredInt)500;

	/// <summary>
	/// Cost of the action currently shown, overwritten by each showBuyPopUp branch and later
	/// charged by buyPopUpGuiEventButton.
	/// </summary>
	private ObscuredInt price = (ObscuredInt)2000;

	/// <summary>
	/// Computed only when coins fall short; the exchange button spends the values from the most
	/// recent shortfall.
	/// </summary>
	private ObscuredInt diamondsNeeded;

	private ObscuredInt amountOfCoinsReceivedFromDiamonds;

	/// <summary>
	/// Starts at 0, which matches no action value, so hideBuyPopUp before any show skips the kick
	/// cleanup.
	/// </summary>
	private ObscuredInt currentRequstedAction = 0;

	private void Update()
	{
		// Closing goes through hideBuyPopUp rather than SetActive so the kick list and the
		// full-screen flag are reset as well.
		if ((SceneManager.GetActiveScene().buildIndex != 2) && popUPBuy.activeSelf)
		{
			hideBuyPopUp();
		}
	}

	private void Start()
	{
		popUpBuyButtonText.text = hagwallah_strings.buyNoQuestionMarkString;
		popUpCarLockTitle.text = hagwallah_strings.lockCarPopUpTitleString;
		popUpCarLockDescription.text = hagwallah_strings.lockCarPopUpDescriptionString;
		yesButtonCarLockText.text = hagwallah_strings.yesString;
		noButtonCarLockText.text = hagwallah_strings.cancelString;
	}

	/// <summary>
	/// The product branches read productSent.productPrice, so productSent must be non-null for
	/// BuyCharClothes and BuyCarProducts.
	/// </summary>
	public void showBuyPopUp(requstedAction action, GasTank tankToFillSent = null, TellenoProduct productSent = null, TellenoProduct rootSent = null, int CarOldProductsPrice = 0)
	{
		networkManagerComponent = GameObject.Find("CrossRoadsSceneObjects/Main Camera").GetComponent<hagwallaNetworkManager>();
		if (action == requstedAction.KickPlayer)
		{
			popUpBuyTitle.text = hagwallah_strings.kickPopUpTitleString;
			popUpBuyDescriptionLineOne.text = hagwallah_strings.kickPopUpDescriptionString;
			popUpBuyDescriptionLineTwo.text = string.Empty;
			price = KickPrice;
		}
		else if (action == requstedAction.FillTank)
		{
			popUpBuyTitle.text = hagwallah_strings.fillTankPopUpTitleString;
			popUpBuyDescriptionLineOne.text = hagwallah_strings.fillTankPopUpDescriptionString;
			popUpBuyDescriptionLineTwo.text = string.Empty;
			price = fillTankPrice;
			tankToFill = tankToFillSent;
		}
		else if (action == requstedAction.ExpressFill)
		{
			popUpBuyTitle.text = hagwallah_strings.expressFillPopUpTitleString;
			popUpBuyDescriptionLineOne.text = hagwallah_strings.expressFillDescriptionLineOne;
			popUpBuyDescriptionLineTwo.text = hagwallah_strings.expressFillDescriptionLineTwo;
			price = expressFillPrice;
			tankToFill = tankToFillSent;
		}
		else if (action == requstedAction.BuyCharClothes)
		{
			popUpBuyTitle.text = hagwallah_strings.buyCharClothesPopUpTitleString;
			popUpBuyDescriptionLineOne.text = hagwallah_strings.buyProductPopUpDescriptionString;
			popUpBuyDescriptionLineTwo.text = string.Empty;
			price = productSent.productPrice;
			product = productSent;
			root = rootSent;
		}
		else if (action == requstedAction.BuyCarProducts)
		{
			popUpBuyTitle.text = hagwallah_strings.buyCarsPopUpTitleString;
			popUpBuyDescriptionLineOne.text = hagwallah_strings.buyProductPopUpDescriptionString;
			popUpBuyDescriptionLineTwo.text = string.Empty;
			price = productSent.productPrice;
			product = productSent;
			root = rootSent;
		}
		// The price line is the amount, a space, then the localized price word.
		StringBuilder stringBuilder = new StringBuilder(price.ToString());
		stringBuilder.Append(" ");
		stringBuilder.Append(hagwallah_strings.priceString);
		popUpBuyDescriptionPrice.text = stringBuilder.ToString();
		// Remembered so the buy and hide handlers know which action this window was opened for.
		currentRequstedAction = (int)action;
		if (productManagerComponent.userInformationComponent.userInformation.coin >= price)
		{
			canAffordCoinBuy();
		}
		else
		{
			ObscuredInt num = (ObscuredInt)(price - productManagerComponent.userInformationComponent.userInformation.coin);
			// Coins are bought in whole diamonds at 100 coins each, rounded up; for example a
			// price of 2000 with 1750 coins gives a shortfall of 250, ceil(2.5) = 3 diamonds and
			// 300 coins.
			diamondsNeeded = (ObscuredInt)(int)Math.Ceiling((int)num / 100d);
			amountOfCoinsReceivedFromDiamonds = (ObscuredInt)(diamondsNeeded * 100);
			stringBuilder = new StringBuilder(hagwallah_strings.moreGoldString);
			stringBuilder.Append(" ").Append((int)num).Append(" ")
				.Append(hagwallah_strings.youNeedMoreString);
			popUpBuyDescriptionCantAffordLineOne.text = stringBuilder.ToString();
			stringBuilder = new StringBuilder(hagwallah_strings.moreGoldString);
			stringBuilder.Append(" ").Append((int)amountOfCoinsReceivedFromDiamonds).Append(" ")
				.Append(hagwallah_strings.fromDiamondsAndGet)
				.Append(" ")
				.Append((int)diamondsNeeded)
				.Append(" ")
				.Append(hagwallah_strings.convertDiamondsToCoins);
			popUpBuyDescriptionCantAffordLineTwo.text = stringBuilder.ToString();
			// The button label is the diamond count padded with a space on each side.
			stringBuilder = new StringBuilder(" ");
			stringBuilder.Append((int)diamondsNeeded).Append(" ");
			popUpBuyExchangeButtonText.text = stringBuilder.ToString();
			// Only one of the two buttons is visible at a time: exchange when coins fall short,
			// buy otherwise.
			if (buyButtonPopUp.activeSelf)
			{
				buyButtonPopUp.SetActive(false);
			}
			if (!exchangeButtonPopUp.activeSelf)
			{
				exchangeButtonPopUp.SetActive(true);
			}
		}
		if (!popUPBuy.activeSelf)
		{
			popUPBuy.SetActive(true);
		}
		manageWindowFullScreenflag();
	}

	/// <summary>
	/// Also called after a successful diamond exchange, so the open window switches from the
	/// exchange offer to the buy button without being reopened.
	/// </summary>
	private void canAffordCoinBuy()
	{
		popUpBuyDescriptionCantAffordLineOne.text = string.Empty;
		popUpBuyDescriptionCantAffordLineTwo.text = string.Empty;
		if (exchangeButtonPopUp.activeSelf)
		{
			exchangeButtonPopUp.SetActive(false);
		}
		if (!buyButtonPopUp.activeSelf)
		{
			buyButtonPopUp.SetActive(true);
		}
	}

	public void hideBuyPopUp()
	{
		// A cancelled kick empties potentialKick so the chosen target is not kept for a later
		// kick.
		if (currentRequstedAction == (int)requstedAction.KickPlayer)
		{
			networkManagerComponent.PlayerListComponent.potentialKick.Clear();
		}
		if (popUPBuy.activeSelf)
		{
			popUPBuy.SetActive(false);
		}
		manageWindowFullScreenflag();
	}

	public void exitBuyPopUpGuiEventButton()
	{
		hideBuyPopUp();
	}

	/// <summary>
	/// Each action branch deducts price from both coin and coinSession before carrying the action
	/// out; the handler relies on the buy button being shown only once coin covers price.
	/// </summary>
	public void buyPopUpGuiEventButton()
	{
		// The first entry of potentialKick is taken as the kick target, so the list must not be
		// empty.
		if (currentRequstedAction == (int)requstedAction.KickPlayer && networkManagerComponent.PlayerListComponent.potentialKick.Count != 0)
		{
			productManagerComponent.userInformationComponent.userInformation.coin -= price;
			productManagerComponent.userInformationComponent.userInformation.coinSession -= price;
			networkManagerComponent.PlayerListComponent.canKick = false;
			networkManagerComponent.chatManagerComponent.sendChatMessage(ChatManager.chatChannel.kick, "kick", networkManagerComponent.PlayerListComponent.potentialKick[0].name);
			// The room property is keyed by the target's name with the kicker's name as its value,
			// set after the kick chat message and before initiateKick.
			Hashtable propertiesToSet = new Hashtable { 
		{
			networkManagerComponent.PlayerListComponent.potentialKick[0].name,
			PhotonNetwork.player.name
		}
	};
			PhotonNetwork.room.SetCustomProperties(propertiesToSet);
			networkManagerComponent.PlayerListComponent.initiateKick(networkManagerComponent.PlayerListComponent.potentialKick[0], PhotonNetwork.player.name);
			// The kick time is stored in prefs and the target list emptied once the kick is sent.
			networkManagerComponent.PlayerListComponent.setKickTimeInPrefs();
			networkManagerComponent.PlayerListComponent.potentialKick.Clear();
		}
		if (currentRequstedAction == (int)requstedAction.FillTank)
		{
			productManagerComponent.userInformationComponent.userInformation.coin -= price;
			productManagerComponent.userInformationComponent.userInformation.coinSession -= price;
			tankToFill.filledTheTank();
		}
		if (currentRequstedAction == (int)requstedAction.ExpressFill)
		{
			productManagerComponent.userInformationComponent.userInformation.coin -= price;
			productManagerComponent.userInformationComponent.userInformation.coinSession -= price;
			// An express fill also hides the tank's express button before filling.
			tankToFill.showExpressFillButton = false;
			tankToFill.filledTheTank();
		}
		if (currentRequstedAction == (int)requstedAction.BuyCharClothes)
		{
			productManagerComponent.userInformationComponent.userInformation.coin -= price;
			productManagerComponent.userInformationComponent.userInformation.coinSession -= price;
			productManagerComponent.buy(product, root);
		}
		if (currentRequstedAction == (int)requstedAction.BuyCarProducts)
		{
			productManagerComponent.userInformationComponent.userInformation.coin -= price;
			productManagerComponent.userInformationComponent.userInformation.coinSession -= price;
			productManagerComponent.buy(product, root);
		}
		// Runs after whichever branch matched, pushing the new coin totals, then closes the
		// window.
		productManagerComponent.userInformationComponent.syncWhileInGameplay();
		hideBuyPopUp();
	}

	public void exchangeDiamondsPopUpGuiEventButton()
	{
		// On success, diamondsNeeded rubies become amountOfCoinsReceivedFromDiamonds coins in both
		// the total and session counters; with the earlier example, 3 rubies give 300 coins, which
		// covers the 250 shortfall because of the rounding up.
		if (productManagerComponent.userInformationComponent.userInformation.ruby >= diamondsNeeded)
		{
			productManagerComponent.userInformationComponent.userInformation.ruby -= diamondsNeeded;
			productManagerComponent.userInformationComponent.userInformation.rubySession -= diamondsNeeded;
			productManagerComponent.userInformationComponent.userInformation.coin += amountOfCoinsReceivedFromDiamonds;
			productManagerComponent.userInformationComponent.userInformation.coinSession += amountOfCoinsReceivedFromDiamonds;
			canAffordCoinBuy();
		}
		else
		{
			// Without enough rubies, this flag asks the diamonds store to open.
			getMoreDiamonds_ROOT.showMeSomeDiamonds = true;
		}
	}

	public void showCarLockPopUp()
	{
		networkManagerComponent = GameObject.Find("CrossRoadsSceneObjects/Main Camera").GetComponent<hagwallaNetworkManager>();
		// The lock texts are written into the buy window's title and first description line as
		// well.
		popUpBuyTitle.text = hagwallah_strings.lockCarPopUpTitleString;
		popUpBuyDescriptionLineOne.text = hagwallah_strings.lockCarPopUpDescriptionString;
		if (!popUpCarLock.activeSelf)
		{
			popUpCarLock.SetActive(true);
		}
		manageWindowFullScreenflag();
	}

	public void hideCarLockPopUp()
	{
		if (popUpCarLock.activeSelf)
		{
			popUpCarLock.SetActive(false);
		}
		manageWindowFullScreenflag();
	}

	public void exitCarLockPopUpGuiEventButton()
	{
		hideCarLockPopUp();
	}

	public void yesCarLockPopUpGuiEventButton()
	{
		// The car-lock answer is passed to getOutOfTheCar: true for yes, false for no; the window
		// then closes.
		networkManagerComponent.passangerGui.getOutOfTheCar(true);
		hideCarLockPopUp();
	}

	public void noCarLockPopUpGuiEventButton()
	{
		networkManagerComponent.passangerGui.getOutOfTheCar(false);
		hideCarLockPopUp();
	}

	private void manageWindowFullScreenflag()
	{
		// The flag is static on hagwallaNetworkManager, so it stays true while either window is
		// open, whichever one was closed last.
		if (popUpCarLock.activeSelf || popUPBuy.activeSelf)
		{
			hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = true;
		}
		else
		{
			hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = false;
		}
	}
}
