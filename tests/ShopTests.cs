/*
 * Drives the clothes shop, the car shop and the coin exchange through the same scripted host.
 * Tests spawn a player, walk it into a shop trigger and open categories and items by the text on
 * the numbered category buttons. They then check the listed buttons, the character's wear slots,
 * the user's coins, rubies and product lists, and the Photon player's custom properties. Where
 * StartServer is used, the first queued server answer sets up the user's profile, and the stored
 * account is polled after a purchase. Product names come from each product class's productName,
 * not from literal text.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests : GameTest
    {
        const string Panel = "tellenoProduct/shopGui/shopRootPanel";
        const string Camera = "\"CrossRoadsSceneObjects/Main Camera\"";

        /// <summary>The shop's listed buttons: name, price, locked, equipped.</summary>
        static (string name, string price, bool locked, bool equipped)[] Listed()
        {
            // Buttons categoryButton1 to categoryButton40 are scanned in order and missing ones
            // are skipped. Children 0 to 3 give the name, the price and, through activeSelf, the
            // locked and equipped markers.
            return Enumerable.Range(1, 40).Select(i => GameObject.Find(Panel + "/categoryListContentView/categoryButton" + i)).Where(b => b != null)
                .Select(b => (b.transform.GetChild(0).GetComponent<Text>().text, b.transform.GetChild(1).GetComponent<Text>().text,
                    b.transform.GetChild(2).gameObject.activeSelf, b.transform.GetChild(3).gameObject.activeSelf)).ToArray();
        }

        static void Open(string shownName)
        {
            // FindIndex gives -1 for an unknown name, which becomes 0 and fails the assert.
            // Otherwise the list position plus one is used as the button number, which holds only
            // while the buttons are numbered without gaps.
            int index = Listed().ToList().FindIndex(b => b.name == shownName) + 1;
            Assert.True(index > 0, "no button shows " + shownName);
            Do("press " + Panel + "/categoryListContentView/categoryButton" + index + " onClick");
        }

        /// <summary>
        /// Wear slots are looked up by name under the player's first child, and their active flag
        /// shows what is worn.
        /// </summary>
        static GameObject Slot(hagwallaNetworkManager network, string slot) { return network.player.transform.GetChild(0).Find(slot).gameObject; }

        static UserInformationManager.UserInformation User { get { return UserInformationManager.Instance.userInformation; } }

        /// <summary>
        /// Creates the product by class name only to read its productName.
        /// </summary>
        static string Name(string className) { return ((TellenoProduct)ScriptableObject.CreateInstance(className)).productName; }

        hagwallaNetworkManager EnterClothesShop(string name)
        {
            var network = Spawn(name);
            Do("enter CrossRoadsSceneObjects/map/ClothesEnterShopTrigger \"CrossRoadsSceneObjects/alKingChar(Clone)\"");
            Assert.True(Active(Panel));
            return network;
        }

        [Fact]
        public void TheClothesShopListsCategoriesItemsAndGoesBack()
        {
            var network = EnterClothesShop("shopper");
            Assert.Equal(Name("character_3"), Find<Text>(Panel + "/categoryTitle").text);
            // The seven category names are compared after sorting, so their order on screen does
            // not matter.
            Assert.Equal(new[] { "bottom_1", "face_2", "fullBody_3", "head_4", "shoulder_5", "top_6", "feet_7" }.Select(Name).OrderBy(n => n), Listed().Select(b => b.name).OrderBy(n => n));
            var position = network.player.transform.position;
            // Entering moves the player inside the shop and pulls the camera in to 2.217; leaving
            // sets it to 4.5.
            Assert.InRange(position.x, 2900f, 2915f);
            Assert.InRange(position.z, 1587f, 1593f);
            Assert.Equal(2.217f, network.cameraSmoothFollowComponent.distance);

            Open(Name("top_6"));
            Open(Name("tshirt_2"));
            var items = Listed();
            // The t-shirt list has 29 items: the plain white one first, equipped and unlocked,
            // then a locked one priced 300.
            Assert.Equal(29, items.Length);
            Assert.Equal(Name("plainWhiteTshirt_1"), items[0].name);
            Assert.True(items[0].equipped);
            Assert.False(items[0].locked);
            Assert.Equal(("300", true, false), (items[1].price, items[1].locked, items[1].equipped));
            // Prices must already be in ascending order, with an empty price counted as 0.
            Assert.Equal(items.Select(i => i.price == "" ? 0 : int.Parse(i.price)).OrderBy(p => p), items.Select(i => i.price == "" ? 0 : int.Parse(i.price)));

            Do("press " + Panel + "/backButton onClick");
            Assert.Equal(Name("top_6"), Find<Text>(Panel + "/categoryTitle").text);

            Do("enter CrossRoadsSceneObjects/map/ClothesExitShopTrigger \"CrossRoadsSceneObjects/alKingChar(Clone)\"");
            Assert.False(Active(Panel));
            // The worn t-shirt slot stays active after leaving the shop.
            Assert.True(Slot(network, "tshirt_2").activeSelf);
            Assert.Equal(4.5f, network.cameraSmoothFollowComponent.distance);
        }

        [Fact]
        public void ACarAtTheClothesShopOnlyGetsTheToast()
        {
            var network = Spawn("driver");
            // The tag is set so the trigger treats the car as the player's own.
            network.playerCar.tag = "playercar";
            Do("enter CrossRoadsSceneObjects/map/ClothesEnterShopTrigger toyotaCamry2008_1(Clone)");
            Assert.False(Active(Panel));
            Assert.Equal(hagwallah_strings.youMustExitCarToEnterShop, Find<Text>("HUD/toastMesg").text);
            var toast = Find<Text>("HUD/toastMesg").canvasRenderer;
            // The toast is fully shown at first, about half faded after two seconds, and gone
            // after about four.
            Assert.True(toast.GetAlpha() > 0.9f);
            GameHost.Wait(2f);
            Assert.InRange(toast.GetAlpha(), 0.3f, 0.7f);
            GameHost.Wait(2.1f);
            Assert.True(toast.GetAlpha() < 0.01f);
        }

        [Fact]
        public void TryingOnAndBuyingTakesTheCoinsAndEquipsTheItem()
        {
            StartServer();
            // The reply's msg is itself a JSON string and gives the buyer a 1000-coin profile.
            server.answer("{\"reqID\":0,\"msg\":\"{\\\"userName\\\":\\\"buyer\\\",\\\"coin\\\":1000,\\\"kickStatus\\\":true,\\\"maxNumOfPlayerInRoom\\\":15}\"}");
            var network = EnterClothesShop("buyer");
            Open(Name("top_6"));
            Open(Name("tshirt_2"));
            Open(Name("acMilanTshirt_2"));
            // Opening an item leaves the t-shirt slot active and shows the buy button before
            // anything is paid.
            Assert.True(Slot(network, "tshirt_2").activeSelf);
            Assert.True(Active(Panel + "/buyButton"));
            Do("press " + Panel + "/buyButton onClick");
            Assert.True(Active("Pop up maneger/popUPBuy/buyButtonPopUp"));
            Do("press \"Pop up maneger/popUPBuy/buyButtonPopUp\" onClick");

            // The purchase takes 300 coins, adds the item to both bought and equipped, and removes
            // the plain white t-shirt.
            Assert.Equal(700, (int)User.coin);
            Assert.Contains(User.boughtProducts, p => p is acMilanTshirt_2);
            Assert.Contains(User.equipedProducts, p => p is acMilanTshirt_2);
            Assert.DoesNotContain(User.equipedProducts, p => p is plainWhiteTshirt_1);
            Assert.Contains("3-6-2-2", (string)PhotonNetwork.player.customProperties["equipedProductsString"]);
            // The server account is updated asynchronously, so the test polls it for up to three
            // seconds.
            Assert.True(GameHost.WaitUntil(() => server.account("buyer").boughtProducts.Contains("3-6-2-2"), 3f));
            Assert.Equal(700, server.account("buyer").coin);
        }

        [Fact]
        public void WithoutCoinsThePopUpOffersDiamondsOrTheDiamondShop()
        {
            // Without a server the user cannot afford this item, so the pop-up shows the exchange
            // button, and its text mentions 950.
            var network = EnterClothesShop("short");
            Open(Name("head_4"));
            Open(Name("letma_5"));
            Open(Name("pinkLetma_10"));
            Do("press " + Panel + "/buyButton onClick");
            Assert.False(Active("Pop up maneger/popUPBuy/buyButtonPopUp"));
            Assert.True(Active("Pop up maneger/popUPBuy/exchangeButtonPopUp"));
            Assert.Contains("950", Find<Text>("Pop up maneger/popUPBuy/popUpBuyDescriptionCantAffordLineOne").text);
            // The exchange leaves 10 rubies and 1150 coins, the same figures as the coin shop's
            // 1000-coin exchange, and then the buy button is offered.
            Do("press \"Pop up maneger/popUPBuy/exchangeButtonPopUp\" onClick");
            Assert.Equal(10, (int)User.ruby);
            Assert.Equal(1150, (int)User.coin);
            Assert.True(Active("Pop up maneger/popUPBuy/buyButtonPopUp"));

            Do("press \"Pop up maneger\" exitBuyPopUpGuiEventButton");
            // With no rubies and no coins, the exchange opens the diamonds screen instead.
            User.ruby = 0;
            User.coin = 0;
            Do("press " + Panel + "/buyButton onClick");
            Do("press \"Pop up maneger/popUPBuy/exchangeButtonPopUp\" onClick");
            Assert.True(Find<HagwallaGetMoreDiamonds>("CameraDiamonds").showMeSomeDiamonds);
        }

        [Fact]
        public void OwnedItemsAreEquippedAndRemovableOnesTakenOff()
        {
            StartServer();
            // The profile equips three products and owns two more, one of them the red letma.
            server.answer("{\"reqID\":0,\"msg\":\"{\\\"userName\\\":\\\"owner\\\",\\\"coin\\\":10,\\\"kickStatus\\\":true,\\\"maxNumOfPlayerInRoom\\\":15,\\\"equipedProducts\\\":\\\"3-1-2-1,3-6-2-1,2-1-1-1\\\",\\\"boughtProducts\\\":\\\"3-1-2-1,3-6-2-1,2-1-1-1,3-4-5-1,3-6-2-3\\\"}\"}");
            var network = EnterClothesShop("owner");
            Open(Name("head_4"));
            Open(Name("letma_5"));
            // Opening an owned item equips it, and opening it again takes it off and hides its
            // slot.
            Open(Name("redLetma_1"));
            Assert.Contains(User.equipedProducts, p => p is redLetma_1);
            Assert.True(Slot(network, "letma_5").activeSelf);
            Assert.True(Listed().Single(b => b.name == Name("redLetma_1")).equipped);
            Open(Name("redLetma_1"));
            Assert.DoesNotContain(User.equipedProducts, p => p is redLetma_1);
            Assert.False(Slot(network, "letma_5").activeSelf);

            // Two back presses return to the top category list.
            Do("press " + Panel + "/backButton onClick");
            Do("press " + Panel + "/backButton onClick");
            Open(Name("top_6"));
            Open(Name("tshirt_2"));
            Open(Name("alhilalTshirt_3"));
            Assert.Contains(User.equipedProducts, p => p is alhilalTshirt_3);
            Assert.DoesNotContain(User.equipedProducts, p => p is plainWhiteTshirt_1);
            // Opening the equipped t-shirt again does not take it off, unlike the letma, and its
            // slot stays active.
            Open(Name("alhilalTshirt_3"));
            Assert.Contains(User.equipedProducts, p => p is alhilalTshirt_3);
            Assert.True(Slot(network, "tshirt_2").activeSelf);
        }

        [Fact]
        public void TheCarShopSellsACarThatSpawnsOnExit()
        {
            StartServer();
            server.answer("{\"reqID\":0,\"msg\":\"{\\\"userName\\\":\\\"collector\\\",\\\"coin\\\":5000,\\\"kickStatus\\\":true,\\\"maxNumOfPlayerInRoom\\\":15}\"}");
            var network = Spawn("collector");
            Do("enter CrossRoadsSceneObjects/map/CarShopTrigger \"CrossRoadsSceneObjects/alKingChar(Clone)\"");
            GameHost.Wait(0.1f);
            // In the car shop the default car's clone is gone from the scene.
            Assert.Null(GameObject.Find("toyotaCamry2008_1(Clone)"));
            Assert.True(Active("CAR_MOD_ROOT/carStore"));
            Assert.Equal(Name("allCars_1"), Find<Text>(Panel + "/categoryTitle").text);
            Assert.Equal(15, Listed().Length);

            Open(Name("toyotaHilux1990_2"));
            Do("press " + Panel + "/buyButton onClick");
            Do("press \"Pop up maneger/popUPBuy/buyButtonPopUp\" onClick");
            // Buying the Hilux takes 1000 of the 5000 coins.
            Assert.Equal(4000, (int)User.coin);
            // a moment, as a player takes, so the buy's sync is answered before the exit's starts on the one socket
            GameHost.Wait(1f);
            Do("press tellenoProduct/shopGui/carShopExitButton onClick");
            // Leaving the shop publishes the bought car's code, spawns that car at a fixed point
            // and sets playerSpwaned again.
            Assert.Equal("2-1-1-2", PhotonNetwork.player.customProperties["equippedCar"]);
            Assert.False(Active("CAR_MOD_ROOT/carStore"));
            Assert.False(Active(Panel));
            Assert.Equal("toyotaHilux1990_2(Clone)", network.playerCar.name);
            Assert.Equal(new Vector3(3138f, 2f, 1608f), network.playerCar.transform.position);
            Assert.True(GameHost.WaitUntil(() => hagwallaNetworkManager.playerSpwaned, 2f));
            Assert.True(GameHost.WaitUntil(() => server.account("collector").coin == 4000, 3f));
        }

        [Fact]
        public void TakingOffTheCarInTheCarShopLeavesInTheDefaultCar()
        {
            var network = Spawn("walker");
            Do("enter CrossRoadsSceneObjects/map/CarShopTrigger \"CrossRoadsSceneObjects/alKingChar(Clone)\"");
            // Opening the equipped default car takes it off, so the user has no equipped car on
            // leaving.
            Open(Name("toyotaCamry2008_1"));
            Assert.DoesNotContain(User.equipedProducts, p => p is allCars_1);
            Do("press tellenoProduct/shopGui/carShopExitButton onClick");
            // Leaving without a car falls back to the default Camry code and car, re-equips it and
            // gives it a gas tank of 7.
            Assert.Equal("2-1-1-1", PhotonNetwork.player.customProperties["equippedCar"]);
            Assert.Equal("toyotaCamry2008_1(Clone)", network.playerCar.name);
            Assert.False(Active("CAR_MOD_ROOT/carStore"));
            Assert.Contains(User.equipedProducts, p => p is toyotaCamry2008_1);
            Assert.Equal(7, network.playerCar.GetComponent<GasTank>().gasTank);
        }

        [Fact]
        public void TheCoinShopChangesDiamondsWhenThereAreEnough()
        {
            var network = Spawn("changer");
            Do("press " + Camera + " getMoreCoinGuiEvent");
            Assert.True(Active("HUD/getMoreCoins_ROOT"));
            Do("press " + Camera + " exchange1000coinsGuiEventButton");
            Assert.Equal(10, (int)User.ruby);
            Assert.Equal(1150, (int)User.coin);
            // The coin label can trail the new value, so the test waits up to six seconds for it
            // to show 1150.
            Assert.True(GameHost.WaitUntil(() => Find<Text>("HUD/getMoreCoins_ROOT/coinsCount").text == "1150", 6f));
            // With 10 rubies the 10000-coin exchange is refused, and the 100-coin one costs one
            // ruby.
            Do("press " + Camera + " exchange10000coinsGuiEventButton");
            Assert.Equal(10, (int)User.ruby);
            Do("press " + Camera + " exchange100coinsGuiEventButton");
            Assert.Equal(9, (int)User.ruby);
            Assert.Equal(1250, (int)User.coin);
            Do("press " + Camera + " exitGetMoreCoin");
            Assert.False(Active("HUD/getMoreCoins_ROOT"));
        }

        [Fact]
        public void TheSpawnedCharacterWearsTheEquippedItems()
        {
            var network = Spawn("dressed");
            Assert.True(Slot(network, "serwal_2").activeSelf);
            Assert.True(Slot(network, "tshirt_2").activeSelf);
            Assert.False(Slot(network, "letma_5").activeSelf);
            // The letma slot is the same object as the product list entry for 3-4-5-1, so
            // equipping that product toggles this slot.
            Assert.Same(Slot(network, "letma_5"), UserInformationManager.Instance.products.pList["3-4-5-1"].productGameobjectStruct.productGameobject);
        }
    }
}
