/*
 * These tests drive the game through a test host and check the diamond store, purchase receipts,
 * landing texts, request and socket helpers, cheat and shake handling, and the scenes' own
 * scripts. Each fact sets up state by calling Spawn, Boot, StartServer, SaveName or writing
 * ObscuredPrefs, then sends text commands through Do and advances time with GameHost.Wait,
 * GameHost.WaitUntil or EngineLoop.Run before asserting. The purchase facts share the "receipt"
 * key in ObscuredPrefs and the ReceiptValidationService.received list. Each PayNextPurchaseForTest
 * or ValidateNextReceiptForTest call is made before the tap or run it is meant to affect.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StoreAndSceneTests : GameTest
    {
        /// <summary>
        /// The camera path holds a space, so it is kept in quotes and the commands built from it
        /// treat it as one argument.
        /// </summary>
        const string Camera = "\"CrossRoadsSceneObjects/Main Camera\"";

        /// <summary>
        /// Looked up again on every call, so each assertion reads the current store component.
        /// </summary>
        static HagwallaGetMoreDiamonds Diamonds() { return GameObject.Find("CameraDiamonds").GetComponent<HagwallaGetMoreDiamonds>(); }

        /// <summary>
        /// Reads the live ruby count. The purchase facts compare it against 20 before any paid and
        /// validated purchase lands.
        /// </summary>
        static int Ruby() { return UserInformationManager.Instance.userInformation.ruby; }

        /// <summary>Taps the first package: its card button, then the finger lifting without a swipe.</summary>
        static void TapFirstPackage()
        {
            // The click is expected to answer with an empty string. The touch that ends at 300,300
            // completes the tap on the first package card.
            Assert.Equal("", Do("click CameraDiamonds#2"));
            Do("touch ended 300,300");
        }

        [Fact]
        public void TheDiamondShopShowsThePackagesPagesAndCloses()
        {
            Spawn("window");
            // Pressing this event on the camera opens the store, which sets showMeSomeDiamonds.
            Do("press " + Camera + " getMoreRubyGuiEvent");
            Assert.True(Diamonds().showMeSomeDiamonds);
            GameHost.Wait(0.05f);
            // Collects the text of every label that CameraDiamonds drew in the last GUI frame.
            var labels = GUI.lastFrame.Where(r => r.owner == "CameraDiamonds" && r.kind == "label").Select(r => r.text).ToList();
            // Checks the diamond count of each of the six packages.
            foreach (var count in new[] { "15", "50", "125", "280", "610", "1320" }) Assert.Contains(count, labels);
            Assert.Contains("USD0.99", labels);
            Assert.Contains("150", labels);
            Assert.Contains("20", labels);

            // cardsGUIGroup is private, so its Rect is read by reflection, and its x gives the
            // scroll position of the cards.
            var group = typeof(HagwallaGetMoreDiamonds).GetField("cardsGUIGroup", BindingFlags.Instance | BindingFlags.NonPublic);
            float start = ((Rect)group.GetValue(Diamonds())).x;
            Do("key U");
            GameHost.Wait(1f);
            Assert.True(((Rect)group.GetValue(Diamonds())).x < start);
            Do("key I");
            GameHost.Wait(1f);
            Assert.Equal(start, ((Rect)group.GetValue(Diamonds())).x, 1);

            // CAR_MOD_ROOT is switched off first, so the assertion after closing shows that
            // closing the store turns it back on.
            GameObject.Find("CAR_MOD_ROOT").SetActive(false);
            Assert.Equal("", Do("click closeWindowButtonTexture"));
            Assert.False(Diamonds().showMeSomeDiamonds);
            Assert.True(Active("CAR_MOD_ROOT"));
        }

        [Fact]
        public void AnUnpaidPurchaseBringsNoDiamonds()
        {
            Spawn("wisher");
            // The count is taken first, so the fact can check that an unpaid purchase posts no
            // receipt.
            int posted = ReceiptValidationService.received.Count;
            Do("press " + Camera + " getMoreRubyGuiEvent");
            TapFirstPackage();
            GameHost.Wait(0.5f);
            Assert.Equal(20, Ruby());
            Assert.False(ObscuredPrefs.HasKey("receipt"));
            Assert.Equal(posted, ReceiptValidationService.received.Count);
        }

        [Fact]
        public void APaidPurchaseCountsOnlyOnceTheServiceValidatesItForThisPlayer()
        {
            Spawn("payer");
            Do("press " + Camera + " getMoreRubyGuiEvent");
            // This arms payment for the next purchase only, so it must come before the tap.
            StandardPurchasingModule.PayNextPurchaseForTest("receipt-1");
            TapFirstPackage();
            // The receipt key disappears once handling ends. With no validation armed, rubies stay
            // at 20 even though the receipt was posted with the player's name.
            Assert.True(GameHost.WaitUntil(() => !ObscuredPrefs.HasKey("receipt"), 3f));
            Assert.Equal(20, Ruby());
            Assert.Contains(ReceiptValidationService.received, r => r.Contains("receipt-1") && r.Contains("payer"));

            StandardPurchasingModule.PayNextPurchaseForTest("receipt-2");
            // The service validates this receipt for another username, so the player still gets
            // nothing.
            ReceiptValidationService.ValidateNextReceiptForTest("somebodyElse");
            TapFirstPackage();
            Assert.True(GameHost.WaitUntil(() => !ObscuredPrefs.HasKey("receipt"), 3f));
            Assert.Equal(20, Ruby());

            StandardPurchasingModule.PayNextPurchaseForTest("receipt-3");
            // Validated for this player, the first package adds 15 rubies: 20 + 15 = 35, both
            // locally and in the server's account.
            ReceiptValidationService.ValidateNextReceiptForTest();
            TapFirstPackage();
            Assert.True(GameHost.WaitUntil(() => Ruby() == 35, 3f));
            Assert.True(GameHost.WaitUntil(() => server.account("payer").ruby == 35, 3f));
        }

        [Fact]
        public void AnUnvalidatedReceiptIsRetriedOnceTheLobbyIsUnlocked()
        {
            StartServer();
            // A pending receipt is stored before Boot, so startup finds it. It is unvalidated,
            // belongs to "keeper" and carries 50 rubies.
            ObscuredPrefs.SetString("receipt", "{\"reqID\":0,\"username\":\"keeper\",\"validated\":false,\"amountOfRubies\":50,\"receipt\":\"kept\"}");
            SaveName("keeper");
            Boot();
            // Waits until the lobby buttons are enabled again, which is when the retry is
            // expected.
            Assert.True(GameHost.WaitUntil(() => !NetworkGuiScript.disableButtonsOnScreen, 5f));
            ReceiptValidationService.ValidateNextReceiptForTest();
            // Runs the engine long enough for the retried request to be sent and answered.
            EngineLoop.Run(10f);
            // 20 starting rubies + 50 from the stored receipt = 70. The key is removed once it is
            // honoured.
            Assert.True(GameHost.WaitUntil(() => Ruby() == 70, 3f));
            Assert.False(ObscuredPrefs.HasKey("receipt"));
        }

        [Fact]
        public void TheLandingTakesItsTextsFromTheSystemLanguage()
        {
            // The UI culture is saved here and restored in finally, so later facts do not inherit
            // the cultures set below.
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                Boot();
                Assert.Equal("Log in", Find<Text>("USERNAME_ROOT/loginTitle").text);
                Assert.Equal("Enter", Find<Text>("USERNAME_ROOT/enterButton/buttonText").text);

                GameHost.Reset();
                // A French system still gets the English landing texts.
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                Boot();
                Assert.Equal("Log in", Find<Text>("USERNAME_ROOT/loginTitle").text);

                GameHost.Reset();
                CultureInfo.CurrentUICulture = new CultureInfo("he-IL");
                // The expected title is read from the resource class under the same culture,
                // before Boot.
                string arabic = hagwallah_strings.login;
                Boot();
                Assert.Equal(arabic, Find<Text>("USERNAME_ROOT/loginTitle").text);
            }
            finally { CultureInfo.CurrentUICulture = culture; }
        }

        [Fact]
        public void TheRequestHelperHandsOnTheAnswerOrNullAfterThirtySeconds()
        {
            var web = new HttpListener();
            // This listener accepts no connection and never answers, so a request sent to its port
            // hangs.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // The validation service's URL serves as an endpoint that does answer.
            string url = ReceiptValidationService.Start();
            Boot();
            var helper = Find<testInhiritance>("serverConnection");
            WWW answer = null;
            bool called = false;
            var form = new WWWForm();
            form.AddField("rec", "{\"username\":\"web\",\"amountOfRubies\":1}");
            // The callback records that it ran and keeps the WWW it was given.
            helper.fireArequest(w => { called = true; answer = w; return true; }, url, form);
            Assert.True(GameHost.WaitUntil(() => called, 3f));
            Assert.Contains("\"username\":\"web\"", answer.text);

            called = false;
            helper.fireArequest(w => { called = true; answer = w; return true; }, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            // After 29 seconds there is still no callback. After 1.2 more (30.2 in all) the
            // callback runs with null, so the cutoff lies between those times.
            EngineLoop.Run(29f);
            Assert.False(called);
            EngineLoop.Run(1.2f);
            Assert.True(called);
            Assert.Null(answer);
            silent.Stop();
        }

        [Fact]
        public void TheSocketScriptSendsItsMessageToTheServer()
        {
            StartServer();
            Boot();
            // The message is only sent once the async client reports a connection.
            Assert.True(GameHost.WaitUntil(() => Info.asyncClient.isConnected(), 5f));
            var socket = Find<TellenoAsyncSocket>("TellenoAsyncSocket");
            socket.msg = "hello server";
            Do("press TellenoAsyncSocket sendData");
            Assert.True(GameHost.WaitUntil(() => server.messages.Contains("hello server"), 3f));
        }

        [Fact]
        public void CheatDetectionQuitsAndShakingSwapsThePlayer()
        {
            var network = Spawn("shaker");
            Do("press " + Camera + " showPlayerListGuiEvent");
            // With the player list open, shaking leaves neither the character nor the quad bike in
            // the scene.
            Do("shake 45");
            GameHost.Wait(0.05f);
            Assert.Null(GameObject.Find("CrossRoadsSceneObjects/alKingChar(Clone)"));
            Assert.Null(GameObject.Find("quadBike(Clone)"));

            // The player list is toggled again and settings are opened, and then a shake does
            // spawn the quad bike and points the follow camera at "biker".
            Do("press " + Camera + " showPlayerListGuiEvent");
            Do("press " + Camera + " showSettingsGuiEvent");
            Do("shake 45");
            GameHost.Wait(0.05f);
            Assert.NotNull(GameObject.Find("quadBike(Clone)"));
            Assert.Equal("biker", Find<hagwallaNetworkManager>("CrossRoadsSceneObjects/Main Camera").cameraSmoothFollowComponent.target.name);

            // A detected speed hack asks the engine loop to quit.
            Do("press \"User Information\" speedHackDetected");
            Assert.True(EngineLoop.quitRequested);
        }

        [Fact]
        public void TheScenesOwnScriptsRun()
        {
            GameHost.Boot();
            var video = Find<GUITexture>("videoGUITexture");
            GameHost.Wait(0.02f);
            Assert.NotNull(video.texture);
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 5f));
            Assert.Contains("OFF", Shader.keywords);

            GameHost.Reset();
            Spawn("visitor");
            var network = Find<hagwallaNetworkManager>("CrossRoadsSceneObjects/Main Camera");
            // Layer 9 has a cull distance of 2200 on the main camera.
            Assert.Equal(2200f, network.mainCamera.layerCullDistances[9]);
            var sun = GameObject.Find("Directional light").transform;
            var before = sun.rotation;
            GameHost.Wait(0.5f);
            // The sun turns 0.2 to 0.3 degrees in half a second, about 0.4 to 0.6 degrees per
            // second.
            Assert.InRange(Quaternion.Angle(before, sun.rotation), 0.2f, 0.3f);
            var hazard = Find<Light>("CrossRoadsSceneObjects/map/constructionSite/hazardLight1");
            bool on = hazard.enabled;
            GameHost.Wait(1f);
            // The hazard light changes state within a second.
            Assert.NotEqual(on, hazard.enabled);

            network.playerCar.tag = "playercar";
            Do("enter CrossRoadsSceneObjects/map/tunnel \"" + network.playerCar.name + "\"");
            Assert.Equal(CameraClearFlags.SolidColor, network.mainCamera.clearFlags);
            // The tag is set again before the exit, so the exit check does not depend on the tag
            // surviving the enter handler.
            network.playerCar.tag = "playercar";
            Do("exit CrossRoadsSceneObjects/map/tunnel \"" + network.playerCar.name + "\"");
            Assert.Equal(CameraClearFlags.Skybox, network.mainCamera.clearFlags);

            var sign = Find<triggerMirandaParticle>("CrossRoadsSceneObjects/map/mirindaSign");
            Assert.False(sign.particle.isPlaying);
            // Hitting the sign with the player's car starts its particles.
            Do("hit CrossRoadsSceneObjects/map/mirindaSign \"" + network.playerCar.name + "\"");
            Assert.True(sign.particle.isPlaying);

            Do("press " + Camera + " showMapGuiEvent");
            GameHost.Wait(0.05f);
            // While the map camera is on, it has a light assigned and the directional light stays
            // enabled. The second press closes the map.
            Assert.NotNull(Find<DisableLightInIfThisCamIsOn>("CrossRoadsSceneObjects/mapCamera").lightToManage);
            Assert.True(GameObject.Find("Directional light").GetComponent<Light>().enabled);
            Do("press " + Camera + " showMapGuiEvent");

            var coin = GameObject.Find("HUD/shakingCoin").transform;
            var at = coin.position;
            GameHost.Wait(0.2f);
            // The coin shakes in place, moving under 5 units in 0.2 seconds.
            Assert.True(Vector3.Distance(at, coin.position) < 5f);

            // GameObject.Find skips inactive objects, so the inactive carStore is reached through
            // its parent's transform.
            GameObject.Find("CAR_MOD_ROOT").transform.Find("carStore").gameObject.SetActive(true);
            var view = Find<testCode>("CAR_MOD_ROOT/carStore/carModView");
            // No flags are loaded until the flags button is pressed. Afterwards there are six.
            Assert.Null(FlagsLoader.flags);
            Do("press CAR_MOD_ROOT/carStore/carModView/carMode_ROOT/flagsButton onClick");
            Assert.False(view.carMode_ROOT.activeSelf);
            GameHost.Wait(0.05f);
            Assert.Equal(6, FlagsLoader.flags.Length);
            Do("press CAR_MOD_ROOT/carStore/carModView backToCarMod");
            Assert.False(view.flags_ROOT.activeSelf);

            var scroll = Find<ScrollRect>("HUD/chatScrollRect");
            // Pressing the send button disables chat scrolling, and releasing it enables scrolling
            // again.
            Do("press HUD/chatScrollRect/chatSendButton UnityEngine.EventSystems.IPointerDownHandler.OnPointerDown 0,0");
            Assert.False(scroll.enabled);
            Do("press HUD/chatScrollRect/chatSendButton UnityEngine.EventSystems.IPointerUpHandler.OnPointerUp 0,0");
            Assert.True(scroll.enabled);
            // Hovering over the send text turns it black.
            Do("press HUD/chatScrollRect/chatSendButtonText OnPointerEnter 0,0");
            Assert.Equal(Color.black, Find<Text>("HUD/chatScrollRect/chatSendButtonText").color);
        }

        [Fact]
        public void AWaypointCarStepsTowardsItsPointFrameByFrame()
        {
            Boot();
            var car = new GameObject("aiCar").AddComponent<carAI>();
            var point = new GameObject("wayPoint");
            point.transform.position = new Vector3(10f, 0f, 10f);
            car.wayPoints = new[] { point };
            // the frames run apart, so a frame that never ends fails the test instead of stalling the run
            Assert.True(System.Threading.Tasks.Task.Run(() => GameHost.Wait(0.1f)).Wait(5000));
            // The car has moved towards the point at x 10 but not past it.
            Assert.InRange(car.transform.position.x, float.Epsilon, 10f);
        }

        [Fact]
        public void TheSpinnerShowsWhileTheProfileLoads()
        {
            SaveName("slow");
            // The server is started only after Boot, so the profile cannot load at first and the
            // spinner must show.
            NetworkGuiScript.isAnimationDone = true;
            Boot();
            GameHost.Wait(1.2f);
            Assert.True(Active("connectingGIF/loadingGameobject"));
            StartServer();
            // Once the server is up and the profile loads, the spinner hides within five seconds.
            Assert.True(GameHost.WaitUntil(() => !Active("connectingGIF/loadingGameobject"), 5f));
        }
    }
}
