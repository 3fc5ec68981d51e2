/*
 * Exercises the landing scene's name entry, lobby and account syncing end to end. Each test boots
 * the game through the GameTest helpers, usually after StartServer or after opening a raw
 * TcpListener on loopback port 3000. It then drives the UI with Do commands that type into or
 * press objects by hierarchy path. Replies arrive asynchronously, so checks poll with
 * GameHost.WaitUntil and a timeout instead of asserting straight after a press. Tests that boot
 * twice call GameHost.Reset between boots, and SaveName stores a name so the boot skips the login.
 * Results are read from the scene, PlayerPrefs and the server's stored accounts.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class AccountTests : GameTest
    {
        /// <summary>
        /// Hierarchy path of the username input, used both as the target of type commands and to
        /// read back the name the game suggests.
        /// </summary>
        const string NameField = "USERNAME_ROOT/usernameInputFeild";

        /// <summary>
        /// Looked up afresh on every call, so it can sit inside a WaitUntil predicate and see the
        /// label change.
        /// </summary>
        static string Feedback() { return GameObject.Find("USERNAME_ROOT/feedbackMessage").GetComponent<Text>().text; }

        /// <summary>
        /// Tests that press enter use this instead of Boot, so the request goes out over a live
        /// connection rather than taking the no-connection error path that
        /// WithoutTheServerTheErrorShows checks.
        /// </summary>
        void BootConnected()
        {
            Boot();
            // WaitUntil returns false once the 5 seconds run out, which fails the test here rather
            // than at a less telling assert later.
            Assert.True(GameHost.WaitUntil(() => Info.asyncClient.isConnected(), 5f));
        }

        [Fact]
        public void CreatingANameSavesItEncryptedAndOpensTheLobby()
        {
            StartServer();
            BootConnected();
            Do("type " + NameField + " player1");
            Do("press USERNAME_ROOT/enterButton onClick");
            Assert.True(GameHost.WaitUntil(() => Active("NETWORK_GUI_ROOT"), 5f));
            Assert.False(Active("USERNAME_ROOT"));
            // The name is stored encrypted under UserName, and decrypting it with the key
            // LandingTests encrypts with must give back the typed name.
            Assert.Equal("player1", magicMashroom.Decrypt(PlayerPrefs.GetString("UserName"), "KEY_PLACEHOLDER_"));
            Assert.NotNull(server.account("player1"));
        }

        [Fact]
        public void ATakenNameShowsUnavailableAndGetsANumber()
        {
            StartServer();
            // Primes the reply to request id 2 with the message taken, so the availability check
            // reports the name as in use.
            server.answer("{\"reqID\":2,\"msg\":\"taken\"}");
            BootConnected();
            Do("type " + NameField + " taken");
            Do("press USERNAME_ROOT/enterButton onClick");
            Assert.True(GameHost.WaitUntil(() => Feedback() == hagwallah_strings.usernameUnavailable, 5f));
            string suggested = Find<InputField>(NameField).text;
            Assert.StartsWith("taken", suggested);
            // For a suggestion such as taken482, Length 8 is over 5 and Substring(5) gives 482,
            // all digits. The length check is needed because All is true on an empty string, so a
            // bare taken would otherwise pass.
            Assert.True(suggested.Length > 5 && suggested.Substring(5).All(char.IsDigit));
            Assert.False(PlayerPrefs.HasKey("UserName"));
        }

        [Fact]
        public void AnEmptyNameSendsNothing()
        {
            StartServer();
            BootConnected();
            Do("press USERNAME_ROOT/enterButton onClick");
            // There is no state change to poll for, so a fixed second gives any stray request time
            // to reach the server.
            GameHost.Wait(1f);
            Assert.Equal("", Feedback());
            Assert.True(Active("USERNAME_ROOT"));
            // No account under the empty name shows that nothing was sent.
            Assert.Null(server.account(""));
        }

        [Fact]
        public void WithoutTheServerTheErrorShows()
        {
            // No server is started, so the connect attempt has nothing to reach.
            Boot();
            Do("type " + NameField + " player1");
            Do("press USERNAME_ROOT/enterButton onClick");
            // Checked straight after the press, with no wait in between.
            Assert.Equal(hagwallah_strings.errorString, Feedback());
            // each refused connect leaves the client disconnected, not connecting
            GameHost.Wait(1.5f);
            Assert.True(GameHost.WaitUntil(() => AsynchronousClient.currentConnictionState == AsynchronousClient.ConnectionState.disconnected, 2f));
        }

        [Fact]
        public void AReplyInTwoSegmentsIsReadWhole()
        {
            // A bare listener on the client's port replaces StartServer, so the test controls
            // exactly how the reply bytes are written.
            var split = new TcpListener(IPAddress.Loopback, 3000);
            GameServer.Server.allowRebind(split.Server);
            split.Start();
            var serving = System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = split.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // The request is read and ignored; only the reply matters here.
                    stream.Read(new byte[AsynchronousClient.size], 0, AsynchronousClient.size);
                    byte[] reply = Aes.encrypt("1");
                    // The encrypted reply goes out in two writes, bytes 0 to 7 and then 8 to the
                    // end, 300 ms apart. The client passes only if it joins both parts before
                    // decrypting.
                    stream.Write(reply, 0, 8);
                    System.Threading.Thread.Sleep(300);
                    stream.Write(reply, 8, reply.Length - 8);
                    // Holds the connection open after the reply, so the client is not cut off
                    // before the lobby assertions run.
                    System.Threading.Thread.Sleep(2000);
                }
            });
            try
            {
                BootConnected();
                Do("type " + NameField + " player1");
                Do("press USERNAME_ROOT/enterButton onClick");
                // The lobby opening shows that the reply "1", read whole, was taken as success.
                Assert.True(GameHost.WaitUntil(() => Active("NETWORK_GUI_ROOT"), 3f));
                Assert.True(PlayerPrefs.HasKey("UserName"));
            }
            finally { split.Stop(); serving.Wait(); }
        }

        [Fact]
        public void NoAnswerInTenSecondsShowsTheError()
        {
            // The listener never accepts or answers, but the connect still completes in its
            // backlog, so BootConnected passes while the request goes unanswered.
            var silent = new TcpListener(IPAddress.Loopback, 3000);
            GameServer.Server.allowRebind(silent.Server);
            silent.Start();
            try
            {
                BootConnected();
                Do("type " + NameField + " player1");
                Do("press USERNAME_ROOT/enterButton onClick");
                // The please-wait text appears as soon as enter is pressed, before any reply.
                Assert.Equal(hagwallah_strings.pleaseWaitString, Feedback());
                // The 13-second bound leaves room for the client to give up on the silent server
                // and replace the please-wait text with the error.
                Assert.True(GameHost.WaitUntil(() => Feedback() == hagwallah_strings.errorString, 13f));
                Assert.False(PlayerPrefs.HasKey("UserName"));
            }
            finally { silent.Stop(); }
        }

        [Fact]
        public void TheConnectivityPopUpShowsWhileTheServerIsDownAndHidesWhenItIsBack()
        {
            // A saved name skips the login, so Boot goes straight to connecting.
            SaveName("player1");
            Boot();
            Assert.True(GameHost.WaitUntil(() => Active("Pop up maneger/noConectivityPopUp"), 3f));
            // The server starts only after the pop-up shows, and the client must reconnect without
            // another Boot.
            StartServer();
            Assert.True(GameHost.WaitUntil(() => !Active("Pop up maneger/noConectivityPopUp"), 5f));
            Assert.True(Info.asyncClient.isConnected());
        }

        [Fact]
        public void TheLobbyLoadsTheProfileAndUnlocksItsButtons()
        {
            StartServer();
            // Request id 0 returns the profile. Its msg is a JSON string nested inside the reply,
            // hence the double escaping. Product lists are comma-separated ids.
            server.answer("{\"reqID\":0,\"msg\":\"{\\\"userName\\\":\\\"rich\\\",\\\"coin\\\":900,\\\"ruby\\\":7,\\\"rep\\\":3,\\\"driftMax\\\":44,\\\"dailyRepsGiveAway\\\":2,\\\"kickStatus\\\":false,\\\"maxNumOfPlayerInRoom\\\":9,\\\"equipedProducts\\\":\\\"3-6-2-1,2-1-1-2\\\",\\\"boughtProducts\\\":\\\"3-6-2-1,2-1-1-2,3-1-2-3\\\"}\"}");
            SaveName("rich");
            Boot();
            // Read straight after Boot, before the profile arrives, the lobby buttons start
            // locked.
            Assert.False(Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable);
            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            Assert.True(Find<Button>("NETWORK_GUI_ROOT/chooseRoomButton").interactable);
            var user = Info.userInformation;
            // Each profile field is cast before it is compared with the literal from the primed
            // reply.
            Assert.Equal(900, (int)user.coin);
            Assert.Equal(7, (int)user.ruby);
            Assert.Equal(3, (int)user.rep);
            Assert.Equal(44, (int)user.driftMax);
            Assert.Equal(2, (int)user.dailyRepsGiveAway);
            Assert.False((bool)user.kickStatus);
            Assert.Equal(9, (int)user.maxNumOfPlayerInRoom);
            Assert.Equal(new[] { "3-6-2-1", "2-1-1-2" }, user.equipedProducts.Select(p => p.productID));
            Assert.Equal(new[] { "3-6-2-1", "2-1-1-2", "3-1-2-3" }, user.boughtProducts.Select(p => p.productID));
            // The id 2-1-1-2 must become an instance of its product class, not just keep its id.
            Assert.IsType<toyotaHilux1990_2>(user.equipedProducts[1]);
        }

        [Fact]
        public void ANewAccountGetsTheDefaultProducts()
        {
            StartServer();
            SaveName("fresh");
            Boot();
            Assert.True(GameHost.WaitUntil(() => !NetworkGuiScript.disableButtonsOnScreen, 5f));
            // Sorted so the check does not depend on the order in which products were added.
            var equipped = Info.userInformation.equipedProducts.Select(p => p.productID).OrderBy(id => id).ToArray();
            Assert.Equal(new[] { "2-1-1-1", "3-1-2-1", "3-6-2-1" }, equipped);
            Assert.Equal(equipped, Info.userInformation.boughtProducts.Select(p => p.productID).OrderBy(id => id));
        }

        [Fact]
        public void AnOlderClientGetsTheOutdatedVersionPopUp()
        {
            StartServer();
            // The server reports a newer version than the client's.
            server.appVersion = "2.9";
            SaveName("player1");
            Boot();
            Assert.True(GameHost.WaitUntil(() => Active("Pop up maneger/outdatedVersionPopUp"), 5f));
            // The half second checks that the buttons stay locked after the pop-up appears.
            GameHost.Wait(0.5f);
            Assert.False(Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable);

            // an iPhone compares the iOS version, which the server has not raised
            GameHost.Reset();
            server.appVersioniOS = "2.8";
            // Switching the platform for this boot makes the iOS value, 2.8 here, the one
            // compared.
            Application.platform = RuntimePlatform.IPhonePlayer;
            Boot();
            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            Assert.False(Active("Pop up maneger/outdatedVersionPopUp"));
        }

        [Fact]
        public void SyncingAddsTheSessionToTheServerTotalsAndALaterLoadShowsThem()
        {
            StartServer();
            SaveName("driver");
            Boot();
            Assert.True(GameHost.WaitUntil(() => !NetworkGuiScript.disableButtonsOnScreen, 5f));
            var user = Info.userInformation;
            // Session deltas of 50 coins, -30 rubies and a drift of 12 on a fresh account.
            user.coinSession = 50;
            user.rubySession = -30;
            user.driftMaxSession = 12;
            // The sync first parks the data under savedPlayerData in ObscuredPrefs and removes the
            // key once the server has it, so the key appearing and then vanishing brackets the
            // round trip.
            Info.syncWhileInGameplay();
            Assert.True(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("savedPlayerData"));
            Assert.True(GameHost.WaitUntil(() => !CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("savedPlayerData"), 5f));
            var stored = server.account("driver");
            // Coins go from 150 to 200, the -30 rubies leave the stored ruby at 0, and driftMax
            // takes the session's 12.
            Assert.Equal(200, stored.coin);
            Assert.Equal(0, stored.ruby);
            Assert.Equal(12, stored.driftMax);
            // The synced session is cleared and its 50 added to the local total.
            Assert.Equal(0, (int)user.coinSession);
            Assert.Equal(200, (int)user.coin);

            GameHost.Reset();
            // A fresh boot must show the totals the sync stored on the server.
            Boot();
            Assert.True(GameHost.WaitUntil(() => !NetworkGuiScript.disableButtonsOnScreen, 5f));
            Assert.Equal(200, (int)Info.userInformation.coin);
            Assert.Equal(12, (int)Info.userInformation.driftMax);
        }

        [Fact]
        public void TheLobbyButtonsChooseTheModeAndLoadTheGameplayScene()
        {
            StartServer();
            SaveName("player1");
            Boot();
            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/chooseRoomButton").interactable, 5f));
            Do("press NETWORK_GUI_ROOT/chooseRoomButton onClick");
            Assert.Equal(1, NetworkGuiScript.gameMode);
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Gameplay, 2f));

            GameHost.Reset();
            Boot();
            // These are pressed before the room buttons unlock, so the links do not wait for the
            // profile.
            Do("press NETWORK_GUI_ROOT/ourWebsiteLinkButton onClick");
            Do("press NETWORK_GUI_ROOT/twitterLinkButton onClick");
            Do("press NETWORK_GUI_ROOT/instagramLinkButton onClick");
            // Application.openedUrls records each open in order, so each press must map to its own
            // address.
            Assert.Equal(new[] { "http://links.example/website", "http://links.example/twitter", "https://links.example/instagram" }, Application.openedUrls);
            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            Do("press NETWORK_GUI_ROOT/RandomRoomButton onClick");
            Assert.Equal(2, NetworkGuiScript.gameMode);
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Gameplay, 2f));
        }

        [Fact]
        public void AKickedPlayerSeesWhoKickedItOnce()
        {
            // GKOBOP holds the kicker's name and is set before Boot so the landing finds it on
            // start.
            PlayerPrefs.SetString("GKOBOP", "boss");
            PlayerPrefs.Save();
            Boot();
            Assert.True(Active("Pop up maneger/kickedOutPopUp"));
            Assert.Equal("boss " + hagwallah_strings.youGotKickedBy, Find<Text>("Pop up maneger/kickedOutPopUp/kickedOutDescription").text);
            // The key is removed once the notice is shown, so the next start shows none.
            Assert.False(PlayerPrefs.HasKey("GKOBOP"));
        }

        [Fact]
        public void AJailbrokenPhoneCannotEnterAName()
        {
            StartServer();
            // Primes the iOS plugin lookup with 1, the answer under which the name field must be
            // locked.
            iosPluginInterface.SetLookupAnswer(1);
            Boot();
            Assert.False(Find<InputField>(NameField).interactable);
            // Typing and pressing still run against the locked field, but nothing may reach the
            // server or the saved prefs.
            Do("type " + NameField + " player1");
            Do("press USERNAME_ROOT/enterButton onClick");
            GameHost.Wait(1f);
            Assert.Null(server.account("player1"));
            Assert.False(PlayerPrefs.HasKey("UserName"));
        }
    }
}
