using CodeStage.AntiCheat.ObscuredTypes;
using ExitGames.Client.Photon;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopUpBuy : MonoBehaviour
{
	public enum requstedAction
	{
		KickPlayer = 939425,
		FillTank = 939426,
		ExpressFill = 939427,
		BuyCharClothes = 939428,
		BuyCarProducts = 939429,
		LockThisSeat = 939430
	}

	private hagwallaNetworkManager networkManagerComponent;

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

	private ObscuredInt price = (ObscuredInt)2000;

	private ObscuredInt diamondsNeeded;

	private ObscuredInt amountOfCoinsReceivedFromDiamonds;

	private ObscuredInt currentRequstedAction = (ObscuredInt)0;

	private void Update()
	{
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
		StringBuilder stringBuilder = new StringBuilder(price.ToString());
		stringBuilder.Append(" ");
		stringBuilder.Append(hagwallah_strings.priceString);
		popUpBuyDescriptionPrice.text = stringBuilder.ToString();
		currentRequstedAction = (ObscuredInt)(int)action;
		if (productManagerComponent.userInformationComponent.userInformation.coin >= price)
		{
			canAffordCoinBuy();
		}
		else
		{
			ObscuredInt num = (ObscuredInt)(price - productManagerComponent.userInformationComponent.userInformation.coin);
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
			stringBuilder = new StringBuilder(" ");
			stringBuilder.Append((int)diamondsNeeded).Append(" ");
			popUpBuyExchangeButtonText.text = stringBuilder.ToString();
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
		if ((int)currentRequstedAction == 939425)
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

	public void buyPopUpGuiEventButton()
	{
		if (((int)currentRequstedAction == 939425) && networkManagerComponent.PlayerListComponent.potentialKick.Count != 0)
		{
			UserInformationManager.UserInformation userInformation = productManagerComponent.userInformationComponent.userInformation;
			userInformation.coin -= price;
			UserInformationManager.UserInformation userInformation2 = productManagerComponent.userInformationComponent.userInformation;
			userInformation2.coinSession -= price;
			networkManagerComponent.PlayerListComponent.canKick = (ObscuredBool)false;
			networkManagerComponent.chatManagerComponent.sendChatMessage(ChatManager.chatChannel.kick, "kick", networkManagerComponent.PlayerListComponent.potentialKick[0].name);
			Hashtable propertiesToSet = new Hashtable { 
		{
			networkManagerComponent.PlayerListComponent.potentialKick[0].name,
			PhotonNetwork.player.name
		}
	};
			PhotonNetwork.room.SetCustomProperties(propertiesToSet);
			networkManagerComponent.PlayerListComponent.initiateKick(networkManagerComponent.PlayerListComponent.potentialKick[0], PhotonNetwork.player.name);
			networkManagerComponent.PlayerListComponent.setKickTimeInPrefs();
			networkManagerComponent.PlayerListComponent.potentialKick.Clear();
		}
		if ((int)currentRequstedAction == 939426)
		{
			UserInformationManager.UserInformation userInformation3 = productManagerComponent.userInformationComponent.userInformation;
			userInformation3.coin -= price;
			UserInformationManager.UserInformation userInformation4 = productManagerComponent.userInformationComponent.userInformation;
			userInformation4.coinSession -= price;
			tankToFill.filledTheTank();
		}
		if ((int)currentRequstedAction == 939427)
		{
			UserInformationManager.UserInformation userInformation5 = productManagerComponent.userInformationComponent.userInformation;
			userInformation5.coin -= price;
			UserInformationManager.UserInformation userInformation6 = productManagerComponent.userInformationComponent.userInformation;
			userInformation6.coinSession -= price;
			tankToFill.showExpressFillButton = false;
			tankToFill.filledTheTank();
		}
		if ((int)currentRequstedAction == 939428)
		{
			UserInformationManager.UserInformation userInformation7 = productManagerComponent.userInformationComponent.userInformation;
			userInformation7.coin -= price;
			UserInformationManager.UserInformation userInformation8 = productManagerComponent.userInformationComponent.userInformation;
			userInformation8.coinSession -= price;
			productManagerComponent.buy(product, root);
		}
		if ((int)currentRequstedAction == 939429)
		{
			UserInformationManager.UserInformation userInformation9 = productManagerComponent.userInformationComponent.userInformation;
			userInformation9.coin -= price;
			UserInformationManager.UserInformation userInformation10 = productManagerComponent.userInformationComponent.userInformation;
			userInformation10.coinSession -= price;
			productManagerComponent.buy(product, root);
		}
		productManagerComponent.userInformationComponent.syncWhileInGameplay();
		hideBuyPopUp();
	}

	public void exchangeDiamondsPopUpGuiEventButton()
	{
		if (productManagerComponent.userInformationComponent.userInformation.ruby >= diamondsNeeded)
		{
			UserInformationManager.UserInformation userInformation = productManagerComponent.userInformationComponent.userInformation;
			userInformation.ruby -= diamondsNeeded;
			UserInformationManager.UserInformation userInformation2 = productManagerComponent.userInformationComponent.userInformation;
			userInformation2.rubySession -= diamondsNeeded;
			UserInformationManager.UserInformation userInformation3 = productManagerComponent.userInformationComponent.userInformation;
			userInformation3.coin += amountOfCoinsReceivedFromDiamonds;
			UserInformationManager.UserInformation userInformation4 = productManagerComponent.userInformationComponent.userInformation;
			userInformation4.coinSession += amountOfCoinsReceivedFromDiamonds;
			canAffordCoinBuy();
		}
		else
		{
			getMoreDiamonds_ROOT.showMeSomeDiamonds = true;
		}
	}

	public void showCarLockPopUp()
	{
		networkManagerComponent = GameObject.Find("CrossRoadsSceneObjects/Main Camera").GetComponent<hagwallaNetworkManager>();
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
