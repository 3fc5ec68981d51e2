/*
 * Covers room play on PhotonNetwork: joining and creating rooms, spawning, chat, kicking, leaving,
 * pausing, quitting and lost connections. Tests reach a room through EnterGameplay or Spawn. They
 * add other players and rooms with Do commands such as player, rpc, leave and drop, or with
 * PhotonNetwork.AddRemoteRoom. Results are read from the scene, the last frame's IMGUI records,
 * the RPCs sent and the account server. Several tests note the debug log's length first and
 * finally require that no exception has been logged since.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Tests
{
    public class MultiplayerTests : GameTest
    {
        const string Camera = "\"CrossRoadsSceneObjects/Main Camera\"";

        /// <summary>
        /// Joins the Text children of each active chat cell with spaces, so a line can be matched
        /// on name and message together.
        /// </summary>
        static string[] ChatLines()
        {
            return EngineLoop.AllObjects().Where(g => g.name.StartsWith("chatCell") && g.activeInHierarchy)
                .Select(g => string.Join(" ", g.GetComponentsInChildren<Text>().Select(t => t.text))).ToArray();
        }

        /// <summary>
        /// Clicks the IMGUI control with that text and fails unless Do reports it found.
        /// </summary>
        static void Click(string text) { Assert.Equal("", Do("click \"" + text + "\"")); }

        /// <summary>
        /// Returns the texts of the last frame's IMGUI controls of one kind, in drawn order, so
        /// fields can be picked by index.
        /// </summary>
        static string[] Gui(string kind) { return GUI.lastFrame.Where(r => r.kind == kind).Select(r => r.text).ToArray(); }

        [Fact]
        public void QuickPlayCreatesARoomAndSpawnsThePlayer()
        {
            // Mode 2 is the one the random-room button sets.
            EnterGameplay("racer", 2);
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.inRoom, 2f));
            Assert.Equal("2.8", PhotonNetwork.gameVersion);
            Assert.StartsWith("Hagwalla ", PhotonNetwork.room.name);
            // A quick-play room allows 7 players, and the player's drift, car id and equipped
            // products are set as player properties.
            Assert.Equal(7, PhotonNetwork.room.maxPlayers);
            var props = PhotonNetwork.player.customProperties;
            Assert.Equal(0, props["drift"]);
            Assert.Equal("2-1-1-1", props["equippedCar"]);
            Assert.Contains("3-1-2-1", (string)props["equipedProductsString"]);
            // Joining does not spawn the player at once; the spawn must follow within 6 s.
            Assert.False(hagwallaNetworkManager.playerSpwaned);

            Assert.True(GameHost.WaitUntil(() => hagwallaNetworkManager.playerSpwaned, 6f));
            var network = Find<hagwallaNetworkManager>("CrossRoadsSceneObjects/Main Camera");
            Assert.Equal("toyotaCamry2008_1(Clone)", network.playerCar.name);
            // The first car goes at x=2770 with the character 1.5 to its side, and the camera
            // follows the character's third child.
            Assert.Equal(new Vector3(2770f, 2f, 1411f), network.playerCar.transform.position);
            Assert.Equal(new Vector3(2768.5f, 2f, 1411f), network.player.transform.position);
            Assert.Same(network.player.transform.GetChild(2), network.cameraSmoothFollowComponent.target);
            Assert.True(network.soundManagerComponent.gamePlaySoundTrack.isPlaying);
            Assert.Contains(ChatLines(), l => l.Contains(hagwallah_strings.joinedRoom + "racer"));
        }

        [Fact]
        public void AFullRoomRefusesAnotherPlayer()
        {
            Spawn("crowded");
            // Guests 2 to 7 fill the 7 places alongside crowded, so guest8 is refused and the
            // count stays at 7.
            for (int i = 2; i <= 7; i++) Assert.Equal("", Do("player guest" + i));
            Assert.Equal("the room is full or closed", Do("player guest8"));
            Assert.Equal(7, PhotonNetwork.room.playerCount);
        }

        [Fact]
        public void ASecondCarSpawnsBesideAnOccupiedPoint()
        {
            var network = Spawn("first");
            // With the first car at the 2770,1411 point, testNewPoint moves the new point 10 along
            // x, to 2780.
            Assert.Equal(new Vector3(2780f, 2f, 1411f), network.testNewPoint(0f, 0f, 2770f, 1411f, 2800f, 1339f));
        }

        [Fact]
        public void TheRoomListSortsFiltersAndJoins()
        {
            PhotonNetwork.AddRemoteRoom("quiet", "2.8", 1, 10);
            PhotonNetwork.AddRemoteRoom("busy", "2.8", 4, 10);
            // This room has another game version, so it must not be listed.
            PhotonNetwork.AddRemoteRoom("other version", "2.7", 5, 10);
            EnterGameplay("chooser", 1);
            Assert.True(GameHost.WaitUntil(() => Gui("label").Any(l => l.StartsWith("busy")), 3f));
            var rooms = Gui("label").Where(l => l.Contains("/10")).ToArray();
            // Rooms are listed busiest first, each label being the name, a space, a newline and
            // count/max.
            Assert.Equal(new[] { "busy \n4/10", "quiet \n1/10" }, rooms);

            // The unnumbered field is the search box, and qui leaves only quiet.
            Do("type \"Main Camera\" qui");
            GameHost.Wait(0.1f);
            Assert.Equal(new[] { "quiet \n1/10" }, Gui("label").Where(l => l.Contains("/10")));
            Click(hagwallah_strings.joinButtonText);
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.inRoom, 2f));
            Assert.Equal("quiet", PhotonNetwork.room.name);
            // Joining makes the chooser quiet's second player.
            Assert.Equal(2, PhotonNetwork.room.playerCount);
        }

        [Fact]
        public void AnEmptyListSaysSoAndTheCreateRowMakesAFilteredClampedRoom()
        {
            EnterGameplay("maker", 1);
            Assert.True(GameHost.WaitUntil(() => Gui("label").Contains(hagwallah_strings.emptyRoomListText), 3f));
            // The name field gets a word the filter replaces, and the size field asks for 40.
            Do("type \"Main Camera#2\" \"كس room\"");
            Do("type \"Main Camera#3\" 40");
            GameHost.Wait(0.1f);
            // The third field, the size, is clamped to 15 as soon as it is typed.
            Assert.Equal("15", Gui("field")[2]);
            Click(hagwallah_strings.createRoomLabelText);
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.inRoom, 2f));
            Assert.Equal(" O_o room", PhotonNetwork.room.name);
            Assert.Equal(15, PhotonNetwork.room.maxPlayers);
        }

        [Fact]
        public void TooFewPlayersAreRaisedToThree()
        {
            EnterGameplay("maker", 1);
            GameHost.Wait(0.5f);
            Do("type \"Main Camera#3\" 1");
            GameHost.Wait(0.1f);
            // A size of 1 is raised to 3, so sizes here stay within 3 to 15.
            Assert.Equal("3", Gui("field")[2]);
        }

        [Fact]
        public void ATakenRoomNameFallsBackToANumberedRoom()
        {
            // A remote room already holds this name. With no name typed, creating falls back to a
            // numbered Hagwalla name and the default size of 7.
            PhotonNetwork.AddRemoteRoom(" Hagwalla", "2.8", 1, 10);
            EnterGameplay("maker", 1);
            GameHost.Wait(0.5f);
            Click(hagwallah_strings.createRoomLabelText);
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.inRoom, 2f));
            Assert.StartsWith("Hagwalla ", PhotonNetwork.room.name);
            Assert.Equal(7, PhotonNetwork.room.maxPlayers);
        }

        [Fact]
        public void ChatFiltersSendsToAllAndHidesMutedPlayers()
        {
            var network = Spawn("talker");
            Do("press \"CrossRoadsSceneObjects/Main Camera\" openChatWindowGuiEvent");
            Assert.True(Active("HUD/chatWindowOpened"));
            Assert.False(Active("HUD/chatWindowClosed"));
            Do("player guest");
            GameHost.Wait(0.1f);
            // A join posts a line to the chat.
            Assert.Contains(ChatLines(), l => l.Contains(hagwallah_strings.joinedRoom + "guest"));

            Do("type HUD/msgToSend \"hello كس\"");
            Do("press \"CrossRoadsSceneObjects/Main Camera\" sendMessegeGuiEvent");
            GameHost.Wait(0.1f);
            // Sending clears the input and calls receiveChatMessageRoom exactly once, with the
            // filtered text.
            Assert.Equal("", Find<InputField>("HUD/msgToSend").text);
            var sent = PhotonNetwork.sentRpcs.Single(r => r.method == "receiveChatMessageRoom");
            Assert.Equal(" hello O_o", sent.args[0]);
            Assert.Contains(ChatLines(), l => l.Contains("talker") && l.Contains("hello O_o"));

            // The rpc command delivers a message as if guest had sent it.
            Do("rpc guest " + Camera + " receiveChatMessageRoom \"hi there\"");
            GameHost.Wait(0.1f);
            Assert.Contains(ChatLines(), l => l.Contains("guest") && l.Contains("hi there"));
            // the player list's mute button, on the guest's row
            Do("press " + Camera + " showPlayerListGuiEvent");
            GameHost.Wait(0.1f);
            // Muting marks guest as banned in the chat manager, and their later messages are left
            // out of the chat.
            Click(hagwallah_strings.banBtnString);
            Assert.True(network.chatManagerComponent.isPlayerBanned("guest"));
            Do("rpc guest " + Camera + " receiveChatMessageRoom \"muted words\"");
            GameHost.Wait(0.1f);
            Assert.DoesNotContain(ChatLines(), l => l.Contains("muted words"));

            Do("leave guest");
            GameHost.Wait(0.1f);
            // Leaving posts a left line with the player's name.
            Assert.Contains(ChatLines(), l => l.Contains(hagwallah_strings.leftRoom + "guest"));
            Do("press \"CrossRoadsSceneObjects/Main Camera\" closeChatWindowGuiEvent");
            Assert.False(Active("HUD/chatWindowOpened"));
        }

        [Fact]
        public void ThePlayerListKicksForTwoThousandCoins()
        {
            StartServer();
            // The primed profile gives boss 2500 coins, a kickStatus of true and 15 places.
            server.answer("{\"reqID\":0,\"msg\":\"{\\\"userName\\\":\\\"boss\\\",\\\"coin\\\":2500,\\\"kickStatus\\\":true,\\\"maxNumOfPlayerInRoom\\\":15}\"}");
            var network = Spawn("boss");
            Do("player pest");
            var other = PhotonNetwork.otherPlayers.Single();
            Do("press \"CrossRoadsSceneObjects/Main Camera\" showPlayerListGuiEvent");
            Assert.True(HagwallahPlayerList.isWindowVisible);
            GameHost.Wait(0.5f);
            var labels = Gui("label");
            Assert.Contains("boss", labels);
            // The list shows each player's name followed by their score, host first.
            Assert.Equal(new[] { "boss", "0", "pest", "0" }, labels.SkipWhile(l => l != "boss").Take(4));
            // Kicking only becomes possible once canKick turns true.
            Assert.True(GameHost.WaitUntil(() => (bool)network.PlayerListComponent.canKick, 2f));

            Click(hagwallah_strings.kickPlayerString);
            Assert.True(Active("Pop up maneger/popUPBuy"));
            Do("press \"Pop up maneger/popUPBuy/buyButtonPopUp\" onClick");
            // Confirming costs 2000 coins, taking 2500 to 500, and sends a single kickThisPlayer
            // RPC to pest carrying the kicker's name.
            Assert.Equal(500, (int)network.userInformationComponent.userInformation.coin);
            var kick = PhotonNetwork.sentRpcs.Single(r => r.method == "kickThisPlayer");
            Assert.Same(other, kick.target);
            Assert.Equal("boss", kick.args[0]);
            // The room also records the kick as a property keyed by the kicked player's name, and
            // canKick turns off.
            Assert.Equal("boss", PhotonNetwork.room.customProperties["pest"]);
            Assert.False((bool)network.PlayerListComponent.canKick);
            GameHost.Wait(0.1f);
            Assert.Contains(ChatLines(), l => l.Contains("pest" + hagwallah_strings.kickPlayerChatString + "boss"));
        }

        [Fact]
        public void AKickWithoutCoinsOffersTheExchangeInstead()
        {
            var network = Spawn("poor");
            Do("player pest");
            Do("press \"CrossRoadsSceneObjects/Main Camera\" showPlayerListGuiEvent");
            Assert.True(GameHost.WaitUntil(() => (bool)network.PlayerListComponent.canKick, 2f));
            GameHost.Wait(0.1f);
            Click(hagwallah_strings.kickPlayerString);
            Assert.True(Active("Pop up maneger/popUPBuy/exchangeButtonPopUp"));
            Assert.False(Active("Pop up maneger/popUPBuy/buyButtonPopUp"));
            // With a 150 balance the shortfall shown is 1850, the 2000 kick price less 150. The
            // exchange offer replaces the buy button and no kick is sent.
            Assert.Contains("1850", Find<Text>("Pop up maneger/popUPBuy/popUpBuyDescriptionCantAffordLineOne").text);
            Assert.DoesNotContain(PhotonNetwork.sentRpcs, r => r.method == "kickThisPlayer");
        }

        [Fact]
        public void AKickedPlayerGoesToTheLandingSceneAndSeesTheNotice()
        {
            Spawn("victim");
            Do("player boss");
            // A kick from boss sends the victim to the landing scene, disconnected, where the
            // notice names boss.
            Do("rpc boss " + Camera + " kickThisPlayer boss");
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 2f));
            Assert.False(PhotonNetwork.connected);
            GameHost.Wait(0.1f);
            Assert.True(Active("Pop up maneger/kickedOutPopUp"));
            Assert.Equal("boss " + hagwallah_strings.youGotKickedBy, Find<Text>("Pop up maneger/kickedOutPopUp/kickedOutDescription").text);
        }

        [Fact]
        public void TheMainPageButtonLeavesARejoinShowsWhoIsThereAndALostConnectionRecovers()
        {
            Spawn("leaver");
            // The log length is noted now, so the final check covers only what follows.
            int logged = UnityEngine.Debug.log.Count;
            // The other player gets a car type and product ids, which must still be in place after
            // the leave and rejoin.
            Do("player stayer nissanPatrolModified2008_4 3-4-5-1,3-1-2-3");
            Do("press \"CrossRoadsSceneObjects/Main Camera\" moveToLandingScene");
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 1f));
            Assert.False(PhotonNetwork.inRoom);
            Assert.False(hagwallaNetworkManager.playerSpwaned);
            // a while in the lobby, as a player would take
            GameHost.Wait(2f);

            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            Do("press NETWORK_GUI_ROOT/RandomRoomButton onClick");
            Assert.True(GameHost.WaitUntil(() => hagwallaNetworkManager.playerSpwaned, 8f));
            // the room kept the other player's car and character, dressed from its properties
            Assert.Equal("stayer", PhotonNetwork.otherPlayers.Single().name);
            // After the rejoin, stayer's car is rebuilt with the car class from its properties,
            // and the character shows stayer's name and the letma_5 slot.
            Assert.IsType<nissanPatrolModified2008_4>(GameObject.Find("nissanPatrolModified2008_4(Clone)").GetComponent<Car_Move>().equippedCar);
            var stayer = EngineLoop.AllObjects().Single(g => g.name == "alKingChar(Clone)" && !g.GetComponent<PhotonView>().isMine);
            Assert.Equal("stayer", stayer.GetComponentInChildren<TextMesh>().text);
            Assert.True(stayer.transform.GetChild(0).Find("letma_5").gameObject.activeSelf);
            var user = UserInformationManager.Instance.userInformation;
            // A 5-coin session on a 150 balance must reach the server as 155 when the disconnect
            // syncs it.
            user.coinSession = 5;
            user.coin += 5;
            // a plain disconnect: OnDisconnectedFromPhoton alone
            PhotonNetwork.Disconnect();
            Assert.True(GameHost.WaitUntil(() => !hagwallaNetworkManager.playerSpwaned, 1f));
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.connected, 2f));
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 4f));
            // Polled without an assert first, so that a timeout fails on the next line with the
            // actual total in the message.
            GameHost.WaitUntil(() => server.account("leaver").coin == 155, 3f);
            Assert.Equal(155, server.account("leaver").coin);
            // the car's and the character's clean-up ran, and the landing's second diamond shop went quietly
            Assert.DoesNotContain(UnityEngine.Debug.log.Skip(logged), l => l.StartsWith("[exception]"));
        }

        [Fact]
        public void AFailedConnectionResetsReconnectsAndReturnsToTheLanding()
        {
            Spawn("dropped");
            int logged = UnityEngine.Debug.log.Count;
            Info.userInformation.coinSession = 5;
            Info.userInformation.coin += 5;
            int asked = server.requests.Count;
            Do("drop");
            Assert.True(GameHost.WaitUntil(() => !hagwallaNetworkManager.playerSpwaned, 1f));
            // The drop leaves the game mode at 2.
            Assert.Equal(2, NetworkGuiScript.gameMode);
            Assert.True(GameHost.WaitUntil(() => PhotonNetwork.connected, 2f));
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 4f));
            // OnConnectionFail and then OnDisconnectedFromPhoton: one sync (a request for the record, then the totals)
            Assert.True(GameHost.WaitUntil(() => server.account("dropped").coin == 155, 3f));
            // The requests made since the drop must begin with 1 and then 0.
            Assert.Equal(new[] { 1, 0 }, server.requests.Skip(asked).Take(2));
            // the landing starts disconnected, so Random server plays again
            Assert.False(PhotonNetwork.inRoom);
            Assert.True(GameHost.WaitUntil(() => Find<Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            // Exactly one request 0 has been made since the drop, the one in that pair.
            Assert.Equal(1, server.requests.Skip(asked).Count(r => r == 0));
            Do("press NETWORK_GUI_ROOT/RandomRoomButton onClick");
            Assert.True(GameHost.WaitUntil(() => hagwallaNetworkManager.playerSpwaned, 8f));
            Assert.DoesNotContain(UnityEngine.Debug.log.Skip(logged), l => l.StartsWith("[exception]"));
        }

        [Fact]
        public void PausingInARoomKeepsThePlayerAndResumingOutsideGoesToTheLanding()
        {
            Spawn("pauser");
            Info.userInformation.coinSession = 5;
            Info.userInformation.coin += 5;
            Do("pause on");
            // Pausing keeps the player in the room and sets the paused flag, while the session's 5
            // coins reach the server as 155.
            Assert.True(hagwallaNetworkManager.playerPausedThegame);
            Assert.True(GameHost.WaitUntil(() => server.account("pauser").coin == 155, 3f));
            Do("pause off");
            GameHost.Wait(0.1f);
            // Resuming while still in the room stays in gameplay; after leaving the room, resuming
            // goes to the landing within a second.
            Assert.Equal(Scenes.Gameplay, SceneManager.GetActiveScene().buildIndex);
            GameHost.Wait(1f);
            PhotonNetwork.LeaveRoom();
            Do("pause off");
            Assert.True(GameHost.WaitUntil(() => SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 1f));
        }

        [Fact]
        public void QuittingKeepsTheSessionsTotalsForTheNextStart()
        {
            Spawn("quitter");
            GameHost.Wait(1f);
            Info.userInformation.coinSession = 7;
            Info.userInformation.coin += 7;
            Do("quit");
            // quit only sets quitRequested, so the data must already be written by then.
            Assert.True(EngineLoop.quitRequested);
            // Reload rereads prefs from storage, so the check sees what was saved and not only
            // what is held in memory.
            PlayerPrefs.Reload();
            // The 150 balance plus the 7-coin session is saved as 157.
            Assert.Contains("\"coin\":157", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("savedPlayerData"));
        }

        [Fact]
        public void OtherPlayersCarsAndCharactersFollowTheirProperties()
        {
            Spawn("host");
            int logged = UnityEngine.Debug.log.Count;
            Do("player visitor nissanPatrolModified2008_4 3-6-2-2,3-1-2-3,2-1-1-4");
            var other = PhotonNetwork.otherPlayers.Single();
            // The car id taken is the list's 2- id, as 2-1-1-1 is for a new account.
            Assert.Equal("2-1-1-4", other.customProperties["equippedCar"]);
            var car = GameObject.Find("nissanPatrolModified2008_4(Clone)");
            var character = EngineLoop.AllObjects().Single(g => g.name == "alKingChar(Clone)" && g.GetComponent<PhotonView>().owner == other);
            // The visitor's car spawns at 2780, beside the host's car at 2770.
            Assert.Equal(new Vector3(2780f, 2f, 1411f), car.transform.position);
            GameHost.Wait(0.2f);
            Assert.IsType<nissanPatrolModified2008_4>(car.GetComponent<Car_Move>().equippedCar);
            Assert.Equal("visitor", character.GetComponentInChildren<TextMesh>().text);
            var slots = character.transform.GetChild(0);
            // The product list turns on tshirt_2 and serwal_2 and leaves letma_5 off.
            Assert.True(slots.Find("tshirt_2").gameObject.activeSelf);
            Assert.True(slots.Find("serwal_2").gameObject.activeSelf);
            Assert.False(slots.Find("letma_5").gameObject.activeSelf);

            // New properties for the same player change the clothing on the existing character,
            // turning letma_5 on and tshirt_2 off, while the owner stays the same.
            Do("player visitor nissanPatrolModified2008_4 3-4-5-1,3-1-2-3");
            GameHost.Wait(0.2f);
            Assert.True(slots.Find("letma_5").gameObject.activeSelf);
            Assert.False(slots.Find("tshirt_2").gameObject.activeSelf);
            Assert.True(character.GetComponent<PhotonView>().owner == other);
            // the other player's character runs its frames without a fault
            Assert.DoesNotContain(UnityEngine.Debug.log.Skip(logged), l => l.StartsWith("[exception]"));
        }
    }
}
