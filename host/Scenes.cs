using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>The build scenes, put together in code from the game's components with the references the scene files hold.</summary>
    public static class Scenes
    {
        public const int Loading = 0, Landing = 1, Gameplay = 2;

        public static void Register()
        {
            EngineLoop.RegisterScene(Loading, "loading", BuildLoading);
            EngineLoop.RegisterScene(Landing, "landing", BuildLanding);
            EngineLoop.RegisterScene(Gameplay, "gameplay", BuildGameplay);
        }

        static void BuildLoading()
        {
            Obj<LoadNextScence>("LoadNextScence");
            Obj<AnimatedGifDrawer>("loadingVideo").videoGUITexture = Obj<GUITexture>("videoGUITexture");
        }

        /// <summary>The spinner shown while connecting.</summary>
        static void Connecting()
        {
            var spinner = Obj<connectingGIF>("connectingGIF");
            spinner.loadingGameobject = Obj("loadingGameobject", spinner.transform, false);
            spinner.loadingImage = Add<Image>(spinner.loadingGameobject);
        }

        /// <summary>The product assets the "tellenoProduct" object lists, from the shipped catalogue.</summary>
        public static List<TellenoProduct> Catalogue()
        {
            var list = new List<TellenoProduct>();
            // The first line is a header and blank lines are skipped. Rows are trimmed, which also
            // drops a trailing carriage return.
            var rows = Resources.Load<TextAsset>("Catalogue").text.Split('\n').Skip(1).Where(r => r.Trim().Length > 0);
            foreach (var row in rows)
            {
                // Columns: class name, price, default, removable. Car rows add acceleration, top
                // speed, camera collision distance, camera distance and camera height, so a car
                // row needs nine columns and other rows four.
                string[] c = row.Trim().Split(',');
                // Each call makes new instances, so separate callers never share product objects.
                var p = (TellenoProduct)ScriptableObject.CreateInstance(c[0]);
                p.productPrice = int.Parse(c[1]);
                p.productGameobjectStruct.isDefualt = bool.Parse(c[2]);
                p.productGameobjectStruct.removable = bool.Parse(c[3]);
                var car = p as allCars_1;
                if (car != null)
                {
                    car.acceleration = float.Parse(c[4], CultureInfo.InvariantCulture);
                    car.maxSpeed = float.Parse(c[5], CultureInfo.InvariantCulture);
                    car.cameraCollisionDistance = float.Parse(c[6], CultureInfo.InvariantCulture);
                    car.cameraDistance = float.Parse(c[7], CultureInfo.InvariantCulture);
                    car.cameraHeight = float.Parse(c[8], CultureInfo.InvariantCulture);
                }
                list.Add(p);
            }
            return list;
        }

        static void BuildLanding()
        {
            // the translation table is read before any script takes its strings
            Obj<hagwallah_strings_loader>("hagwallah_strings_loader");
            Obj<GraphicalQualityManager>("GraphicalQualityManager");
            Obj<testInhiritance>("serverConnection");
            Obj<TellenoAsyncSocket>("TellenoAsyncSocket");
            Connecting();

            // persistent objects (each script keeps the first copy across loads)
            var userInfo = Obj<UserInformationManager>("User Information");
            Add<HackDetection>(userInfo.gameObject);

            var sound = Obj("soundManager");
            Add<ClickingSoundObjectManager>(sound);
            Audio(sound, "clickingSound");
            var soundManager = Add<SoundManager>(sound);
            soundManager.gamePlaySoundTrack = Audio(sound, "gamePlaySoundTrack");
            soundManager.gamePlaySoundTrack.loop = true;
            soundManager.shopSoundTrack = Audio(sound, "shopSoundTrack");
            soundManager.shopSoundTrack.loop = true;
            Audio(sound, "chatNotificationSound");

            var popUps = Obj("Pop up maneger");
            var popUpBuy = Add<PopUpBuy>(popUps);
            var popUp = Add<popUpManager>(popUps);
            popUp.noConectivityPopUp = Obj("noConectivityPopUp", popUps.transform);
            popUp.noConnectivityText = Text("noConnectivityText", popUp.noConectivityPopUp.transform);
            popUp.tryAgainText = Text("tryAgainText", popUp.noConectivityPopUp.transform);
            popUp.outdatedVersionPopUp = Obj("outdatedVersionPopUp", popUps.transform);
            popUp.outdatedVersionDescription = Text("outdatedVersionDescription", popUp.outdatedVersionPopUp.transform);
            popUp.getLatestText = Text("getLatestText", popUp.outdatedVersionPopUp.transform);
            popUp.kickedOutPopUp = Obj("kickedOutPopUp", popUps.transform);
            popUp.kickedOutDescription = Text("kickedOutDescription", popUp.kickedOutPopUp.transform);
            popUpBuy.popUpManagerComponent = popUp;
            popUpBuy.popUPBuy = Obj("popUPBuy", popUps.transform, false);
            var buyRoot = popUpBuy.popUPBuy.transform;
            popUpBuy.popUpBuyTitle = Text("popUpBuyTitle", buyRoot);
            popUpBuy.popUpBuyDescriptionLineOne = Text("popUpBuyDescriptionLineOne", buyRoot);
            popUpBuy.popUpBuyDescriptionLineTwo = Text("popUpBuyDescriptionLineTwo", buyRoot);
            popUpBuy.popUpBuyDescriptionPrice = Text("popUpBuyDescriptionPrice", buyRoot);
            popUpBuy.popUpBuyDescriptionCantAffordLineOne = Text("popUpBuyDescriptionCantAffordLineOne", buyRoot);
            popUpBuy.popUpBuyDescriptionCantAffordLineTwo = Text("popUpBuyDescriptionCantAffordLineTwo", buyRoot);
            var buyButton = Button("buyButtonPopUp", buyRoot);
            buyButton.onClick.AddListener(popUpBuy.buyPopUpGuiEventButton);
            popUpBuy.buyButtonPopUp = buyButton.gameObject;
            popUpBuy.popUpBuyButtonText = Text("popUpBuyButtonText", popUpBuy.buyButtonPopUp.transform);
            var exchangeButton = Button("exchangeButtonPopUp", buyRoot);
            exchangeButton.onClick.AddListener(popUpBuy.exchangeDiamondsPopUpGuiEventButton);
            popUpBuy.exchangeButtonPopUp = exchangeButton.gameObject;
            popUpBuy.popUpBuyExchangeButtonText = Text("popUpBuyExchangeButtonText", popUpBuy.exchangeButtonPopUp.transform);
            popUpBuy.popUpCarLock = Obj("popUpCarLock", popUps.transform, false);
            popUpBuy.popUpCarLockTitle = Text("popUpCarLockTitle", popUpBuy.popUpCarLock.transform);
            popUpBuy.popUpCarLockDescription = Text("popUpCarLockDescription", popUpBuy.popUpCarLock.transform);
            popUpBuy.yesButtonCarLockText = Text("yesButtonCarLockText", popUpBuy.popUpCarLock.transform);
            popUpBuy.noButtonCarLockText = Text("noButtonCarLockText", popUpBuy.popUpCarLock.transform);

            var productsObject = Obj("tellenoProduct");
            var products = Add<TellenoProducts>(productsObject);
            // The list is filled before the shop and the user information take this products
            // object.
            products.list = Catalogue();
            var shop = Add<TellenoProductsManager>(productsObject);
            shop.products = products;
            shop.userInformationComponent = userInfo;
            shop.popUpBuyComponent = popUpBuy;
            shop.shopGui = Obj("shopGui", productsObject.transform);
            shop.shopRootPanel = Obj("shopRootPanel", shop.shopGui.transform, false);
            Add<Image>(shop.shopRootPanel);
            shop.categoryTitle = Text("categoryTitle", shop.shopRootPanel.transform);
            shop.backButton = Button("backButton", shop.shopRootPanel.transform);
            shop.categoryListContentView = Obj("categoryListContentView", shop.shopRootPanel.transform);
            Add<Image>(shop.categoryListContentView);
            // a button for each item of the largest category
            for (int i = 1; i <= products.list.GroupBy(p => p.GetType().BaseType).Max(g => g.Count()); i++)
            {
                var button = Button("categoryButton" + i, shop.categoryListContentView.transform, false);
                Text("name", button.transform);
                Text("price", button.transform);
                Obj("lock", button.transform, false);
                Obj("equipped", button.transform, false);
            }
            shop.buyButton = Button("buyButton", shop.shopRootPanel.transform, false).gameObject;
            shop.buyButtonText = Text("buyButtonText", shop.buyButton.transform);
            shop.carShopExitButton = Button("carShopExitButton", shop.shopGui.transform, false).gameObject;
            popUpBuy.productManagerComponent = shop;

            userInfo.popUpManagerComponent = popUp;
            userInfo.products = products;
            userInfo.productManager = shop;

            var diamonds = Obj<HagwallaGetMoreDiamonds>("CameraDiamonds");
            Add<GetMorDiamondsHolder>(diamonds.gameObject);
            Add<Camera>(diamonds.gameObject);
            Add<Purchaser>(diamonds.gameObject);
            diamonds.getMoreDiamonds_ROOT = Obj("getMoreDiamonds_ROOT", diamonds.transform);

            // the landing screen itself
            var landing = Obj<LandingSceneHolder>("LANDING_SCENE");
            Add<JailbreakDetection>(landing.gameObject);
            Add<KickedPlayerHandler>(landing.gameObject);
            var loader = Obj<loadGamePlayAsyncTask>("loadGamePlayAsyncTask", landing.transform);

            var usernameRoot = Obj("USERNAME_ROOT");
            var username = Add<UsernameGuiScript>(usernameRoot);
            username.loginTitle = Text("loginTitle", usernameRoot.transform);
            username.username = Text("username", usernameRoot.transform);
            username.usernameInputFeild = Obj<InputField>("usernameInputFeild", usernameRoot.transform);
            username.usernameInputFeildTip = Text("usernameInputFeildTip", username.usernameInputFeild.transform);
            username.usernameTip = Text("usernameTip", usernameRoot.transform);
            var enter = Button("enterButton", usernameRoot.transform);
            username.buttonText = Text("buttonText", enter.transform);
            enter.onClick.AddListener(username.newUserGUIButtonEvent);
            username.feedbackMessage = Text("feedbackMessage", usernameRoot.transform);
            username.driftMofoAsyncLoaderGameObject = loader.gameObject;
            username.userInformationManagerComponent = userInfo;

            var networkRoot = Obj("NETWORK_GUI_ROOT");
            var network = Add<NetworkGuiScript>(networkRoot);
            network.loadGamePlayAsyncTaskComponent = loader;
            network.glowOne = Obj<Image>("glowOne", networkRoot.transform);
            network.glowTwo = Obj<Image>("glowTwo", networkRoot.transform);
            network.chooseRoomButton = Button("chooseRoomButton", networkRoot.transform);
            network.chooseRoomButtonText = Text("chooseRoomButtonText", network.chooseRoomButton.transform);
            network.chooseRoomButton.onClick.AddListener(network.chooseRoomGuiEventButton);
            network.RandomRoomButton = Button("RandomRoomButton", networkRoot.transform);
            network.RandomRoomButtonText = Text("RandomRoomButtonText", network.RandomRoomButton.transform);
            network.RandomRoomButton.onClick.AddListener(network.randomRoomGuiEventButton);
            Button("ourWebsiteLinkButton", networkRoot.transform).onClick.AddListener(network.ourWebsiteLinkGuiEventButton);
            Button("twitterLinkButton", networkRoot.transform).onClick.AddListener(network.twitterLinkGuiEventButton);
            Button("instagramLinkButton", networkRoot.transform).onClick.AddListener(network.instagramLinkGuiEventButton);
            // Called once every object of the landing scene above exists.
            Inspector.Fill(EngineLoop.AllObjects());
        }

        static void BuildGameplay()
        {
            // Named "Directional light" so the settings manager's light can be found by that name
            // further down.
            Add<HagSunMovement>(Obj<Light>("Directional light").gameObject);
            Connecting();
            var crossRoads = Obj("CrossRoadsSceneObjects");
            // the map's own objects, which a character gets out of a car into
            var map = Obj<CrossRoadsSceneHolder>("map", crossRoads.transform);
            map.tag = "crossRoadSceneHolder";
            var cameraObject = Obj("Main Camera", crossRoads.transform);
            cameraObject.tag = "MainCamera";
            var mainCamera = Add<Camera>(cameraObject);
            Add<AudioListener>(cameraObject);
            var view = Add<PhotonView>(cameraObject);
            // The camera's view takes the fixed scene ID 1.
            view.viewID = 1;
            var network = Add<hagwallaNetworkManager>(cameraObject);
            network.alKingChar = Prefabs.Character;
            network.mainCamera = mainCamera;
            Add<PlayerDriftManager>(cameraObject);
            Add<ChatManager>(cameraObject);
            // The player list is the component this view streams.
            view.observed = Add<HagwallahPlayerList>(cameraObject);
            Add<PlayerSettingsManager>(cameraObject);
            Add<SmoothFollowCSharp>(cameraObject);
            Add<characterCarRide>(cameraObject);
            Add<PlayerMapManager>(cameraObject);
            Add<hagwallaGetMoreCoins>(cameraObject);
            Add<characterWalkingGUI>(cameraObject);
            Add<GUISwitchManager>(cameraObject);
            Add<guiTouchesManager>(cameraObject);
            Add<TellenoCameraLookAround>(cameraObject);
            Add<TellenoJoystick>(cameraObject);
            Add<ToastNotificationManager>(cameraObject);
            Add<CharacterSittingManager>(cameraObject);
            Add<DontDrawFar>(cameraObject);
            Add<CheckForCheat>(cameraObject).quadBikePrefab = Prefabs.QuadBike;
            Add<MotionBlur>(cameraObject);
            var mapCamera = Obj<Camera>("mapCamera", crossRoads.transform);
            mapCamera.enabled = false;
            Add<PinchZoom>(mapCamera.gameObject).mapCam = mapCamera;
            Add<zoomInZoomOutScript>(mapCamera.gameObject);
            Add<DisableLightInIfThisCamIsOn>(mapCamera.gameObject);
            Obj<characterPassengerGUI>("Exit the car event", crossRoads.transform);

            var clothesStore = Obj("clothesStore", crossRoads.transform);
            network.lookAroundClothesShopComponent = Obj<lookAround>("clothesShopCamera", clothesStore.transform);
            network.lookAroundClothesShopComponent.gameObject.AddComponent<Camera>();
            Obj("pivotPoint", clothesStore.transform);
            Obj<ClothesEnterShopTrigger>("ClothesEnterShopTrigger", map.transform).gameObject.AddComponent<BoxCollider>().isTrigger = true;
            // the ground: the road and parking from x 2765 east, the sand west of it
            var road = Obj<BoxCollider>("road", map.transform);
            road.transform.position = new Vector3(3030f, 0f, 1500f);
            road.size = new Vector3(530f, 1f, 400f);
            // Tagged "Terrain". Centred at x 2500 with the same size, it spans x 2235 to 2765,
            // meeting the road at 2765.
            var sand = Obj<BoxCollider>("Terrain", map.transform);
            sand.tag = "Terrain";
            sand.transform.position = new Vector3(2500f, 0f, 1500f);
            sand.size = new Vector3(530f, 1f, 400f);
            Obj<FillGasTank>("gasStation", map.transform).gameObject.AddComponent<BoxCollider>().isTrigger = true;
            var tunnel = Obj<ExTunnelLoadManager>("tunnel", map.transform);
            tunnel.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            tunnel.mainCam = mainCamera;
            var construction = Obj<ExlightFlicker>("constructionSite", map.transform);
            construction.constructionHazerdsLight = new[] { Obj<Light>("hazardLight1", construction.transform), Obj<Light>("hazardLight2", construction.transform) };
            var sign = Obj<triggerMirandaParticle>("mirindaSign", map.transform);
            sign.particle = Obj<ParticleSystem>("particle", sign.transform);
            var clothesExit = Obj<ClothesExitShopTrigger>("ClothesExitShopTrigger", map.transform);
            clothesExit.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            clothesExit.playerExitArea = Obj("playerExitArea", map.transform);
            // The exit area stands on the road side, at x 2905.
            clothesExit.playerExitArea.transform.position = new Vector3(2905f, 2f, 1560f);

            var carMod = Obj<CarModObjectManager>("CAR_MOD_ROOT");
            var carStore = Obj("carStore", carMod.transform);
            var exit = Obj<carShopExit>("carShopExit", carStore.transform);
            // the kept shop's exit button calls this scene's car shop exit
            var exitButton = GameObject.Find("tellenoProduct").GetComponent<TellenoProductsManager>().carShopExitButton.GetComponent<Button>();
            // Clearing first leaves only this load's handler on the kept button, not also one from
            // an earlier gameplay load.
            exitButton.onClick.RemoveAllListeners();
            exitButton.onClick.AddListener(exit.carShopExitButtonEventHandler);
            var carMode = Obj<testCode>("carModView", carStore.transform);
            carMode.carMode_ROOT = Obj("carMode_ROOT", carMode.transform);
            carMode.flags_ROOT = Obj("flags_ROOT", carMode.transform, false);
            // The flags button swaps the two roots itself, with no script in between.
            Button("flagsButton", carMode.carMode_ROOT.transform).onClick.AddListener(() => { carMode.carMode_ROOT.SetActive(false); carMode.flags_ROOT.SetActive(true); });
            Add<LoadFlags>(carMode.flags_ROOT);
            var carShop = Obj<CarShopTrigger>("CarShopTrigger", map.transform);
            carShop.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            carShop.storeGameObject = carStore;
            carShop.lookAtTargetWhenTransitioning = Obj("lookAtTargetWhenTransitioning", carStore.transform);
            var carShopCamera = Obj<lookAround>("carShopCamera", carStore.transform);
            carShopCamera.gameObject.AddComponent<Camera>();
            carShopCamera.isThisCarShopCamera = true;
            carShopCamera.pivotPoint = carShop.lookAtTargetWhenTransitioning.transform;
            // the cars on show in the store, one for each car product
            var showroom = Obj<TellenoProductGameobjectLoader>("cars", carStore.transform);
            // The same products object the shop uses, so the showroom shows the same car products.
            showroom.products = GameObject.Find("tellenoProduct").GetComponent<TellenoProducts>();
            showroom.carsRootGameobject = showroom.gameObject;
            // One object per car product, named by its class, for the loader to show.
            showroom.tellenoProductGameObjectPairList = showroom.products.list.OfType<allCars_1>()
                .Select(car => new TellenoProductGameobjectLoader.tellenoProductGameObjectPair { product = car, gameObject = Obj<MeshRenderer>(car.GetType().Name, showroom.transform, false).gameObject }).ToArray();

            // the HUD: chat cells, then whatever else the scripts show, made by name
            var hud = Obj<Canvas>("HUD");
            Obj<GUIText>("playerCamOnViewName", hud.transform);
            var joystick = cameraObject.GetComponent<TellenoJoystick>();
            joystick.joystickBackground = Obj("joystickBackground", hud.transform);
            joystick.joystickBackgroundRectTransform = (RectTransform)joystick.joystickBackground.transform;
            joystick.joystickBackgroundRectTransform.sizeDelta = new Vector2(200f, 200f);
            joystick.joystickBackgroundRectTransform.position = new Vector3(150f, 150f, 0f);
            joystick.joystickInnerRect = (RectTransform)Obj("joystickInner", joystick.joystickBackground.transform).transform;
            var lookArea = (RectTransform)Obj("lookAroundArea", hud.transform).transform;
            lookArea.sizeDelta = new Vector2(600f, 400f);
            lookArea.position = new Vector3(900f, 360f, 0f);
            cameraObject.GetComponent<TellenoCameraLookAround>().guiRectRectangle = lookArea;
            var steering = (RectTransform)Obj("steeringArea", hud.transform).transform;
            steering.sizeDelta = new Vector2(400f, 300f);
            steering.position = new Vector3(300f, 200f, 0f);
            cameraObject.GetComponent<guiTouchesManager>().steeringAreaRect = steering;
            var chat = cameraObject.GetComponent<ChatManager>();
            // The array length and the number of cells built below are both 10 and must stay
            // equal.
            chat.chatCellStructArray = new ChatManager.chatCellStruct[10];
            var cells = Obj("chatMsgWindow", hud.transform);
            for (int i = 0; i < 10; i++)
            {
                var cell = Obj("chatCell" + (i + 1), cells.transform);
                chat.chatCellStructArray[i] = new ChatManager.chatCellStruct
                {
                    chatCellGameobject = cell,
                    usernameAndTitleText = Text("usernameAndTitleText", cell.transform),
                    message = Text("message", cell.transform),
                    announcment = Text("announcment", cell.transform)
                };
            }
            var chatScroll = Obj<ScrollRect>("chatScrollRect", hud.transform);
            Button("chatSendButton", chatScroll.transform).gameObject.AddComponent<ExitGames.UtilityScripts.ButtonInsideScrollList>();
            Add<ExitGames.UtilityScripts.TextButtonTransition>(Text("chatSendButtonText", chatScroll.transform).gameObject);
            Obj<shakeAnimation>("shakingCoin", hud.transform);
            network.crossRoadsGameObject = crossRoads;
            var mapDashboard = Obj("mapDashboard", hud.transform);
            foreach (var key in new[] { "legend", "carShop", "clothesShop", "gasStation" }) Text(key, mapDashboard.transform);
            var balance = Obj("coinsAndRubysDashboard", hud.transform);
            foreach (var figure in new[] { "coinsViewText", "rubyViewText" }) Text(figure, balance.transform);
            var exchange = Obj("getMoreCoins_ROOT", hud.transform);
            foreach (var figure in new[] { "coinsCount", "RubyCount" }) Text(figure, exchange.transform);
            var driftDashboard = Obj("driftDistanceDashboard", hud.transform);
            foreach (var figure in new[] { "driftDistanceMultipler", "driftDistance" }) Text(figure, driftDashboard.transform);
            // Found by path, which is where it was built above.
            var exitEvent = GameObject.Find("CrossRoadsSceneObjects/Exit the car event").GetComponent<characterPassengerGUI>();
            exitEvent.exitButtonDriver = Button("exitButtonDriver", Obj("carDashboardDriver", hud.transform).transform);
            exitEvent.exitButtonPassanger = Button("exitButtonPassanger", Obj("carDashboardPassenger", hud.transform).transform);
            cameraObject.GetComponent<PlayerSettingsManager>().scene_light = GameObject.Find("Directional light").GetComponent<Light>();
            // texts, images and panels of the HUD under it; other parts the scripts show beside them
            Inspector.Fill(EngineLoop.SceneObjects(), EngineLoop.AllObjects(), hud.transform, Obj("sceneParts", crossRoads.transform).transform,
                new[] { "target", "seatGameObjectHolder", "truckPrefab", "chatGeneralCellPrefab" });
            // the windows that open on demand start hidden, as the scene keeps them
            foreach (var window in new[] { "getMoreCoins_ROOT", "chatWindowOpened", "mapDashboard", "fingerPositionGameobject" })
                hud.transform.Find(window).gameObject.SetActive(false);
        }
    }
}
