/*
 * Provides the shared base for the xUnit game tests: each test object's constructor points the
 * program at loopback services and a fresh prefs file, and Dispose undoes all of it so the next
 * test starts clean. The helpers build on each other in order: SaveName stores a name, Boot starts
 * the program and waits for the landing scene, EnterGameplay presses a lobby button into gameplay,
 * and Spawn waits for the player. The game server starts only through StartServer or
 * EnterGameplay, so server stays null in tests that never need it. Parallel runs are turned off
 * for the assembly, since tests share static state such as PlayerPrefs.path and the fixed port
 * 3000.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test is a new start of the program, with its own prefs file; the game server stand-in runs on 127.0.0.1 when asked.</summary>
    public abstract class GameTest : IDisposable
    {
        protected GameServer.Server server;
        /// <summary>
        /// A new Guid makes the file unique per test instance, so no test reads another's saved
        /// name; Dispose deletes it.
        /// </summary>
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

        protected GameTest()
        {
            UnityEngine.Debug.echo = false;
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
            // Start returns the existing URL on later calls, so one validation service serves
            // every test in the process.
            Environment.SetEnvironmentVariable("IAP_VALIDATION_URL", UnityEngine.Purchasing.ReceiptValidationService.Start());
            PlayerPrefs.path = prefs;
            GameHost.Reset();
        }

        protected void StartServer()
        {
            server = new GameServer.Server(IPAddress.Loopback, 3000);
            server.Start();
        }

        /// <summary>Starts the program and waits for the landing scene.</summary>
        protected void Boot()
        {
            GameHost.Boot();
            // The result of WaitUntil is asserted, so a landing scene not reached within 5 seconds
            // fails the test instead of letting it continue.
            Assert.True(GameHost.WaitUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 5f));
            GameHost.Wait(0.1f);
        }

        protected static void SaveName(string name)
        {
            PlayerPrefs.SetString("UserName", magicMashroom.Encrypt(name, "KEY_PLACEHOLDER_"));
            PlayerPrefs.Save();
        }

        /// <summary>From a saved name through the lobby's button for the mode (1 choose, 2 quick play) into the gameplay scene.</summary>
        protected void EnterGameplay(string name, int mode)
        {
            // A server the test started earlier is kept, along with any settings the test gave it.
            if (server == null) StartServer();
            SaveName(name);
            Boot();
            // Both modes wait for RandomRoomButton to become interactable before either button is
            // pressed.
            Assert.True(GameHost.WaitUntil(() => Find<UnityEngine.UI.Button>("NETWORK_GUI_ROOT/RandomRoomButton").interactable, 5f));
            Do(mode == 1 ? "press NETWORK_GUI_ROOT/chooseRoomButton onClick" : "press NETWORK_GUI_ROOT/RandomRoomButton onClick");
            Assert.True(GameHost.WaitUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Scenes.Gameplay, 2f));
        }

        /// <summary>Quick play until the player is spawned.</summary>
        protected hagwallaNetworkManager Spawn(string name)
        {
            EnterGameplay(name, 2);
            Assert.True(GameHost.WaitUntil(() => hagwallaNetworkManager.playerSpwaned, 8f));
            return Find<hagwallaNetworkManager>("CrossRoadsSceneObjects/Main Camera");
        }

        protected static string Do(string command) { return Commands.Execute(command); }

        protected static string Screen() { return Commands.Show(); }

        protected static UserInformationManager Info { get { return UserInformationManager.Instance; } }

        protected static T Find<T>(string path) where T : Component
        {
            var go = GameObject.Find(path);
            Assert.True(go != null, "no active object " + path);
            return go.GetComponent<T>();
        }

        protected static bool Active(string path) { return GameObject.Find(path) != null; }

        public void Dispose()
        {
            // a request still waiting for its answer finishes before the server goes; the main-thread queue outlives the objects
            var timer = (System.Timers.Timer)typeof(AsynchronousClient).GetField("aTimer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Polls at most 120 times at 100 ms, about 12 seconds, and stops early once the timer
            // is null or disabled.
            for (int i = 0; i < 120 && timer != null && timer.Enabled; i++) System.Threading.Thread.Sleep(100);
            if (server != null) server.Stop();
            var queue = (System.Collections.Generic.Queue<Action>)typeof(UserInformationManager).GetField("_executionQueue", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The queue is static, so actions left in it would otherwise run during the next test.
            lock (queue) queue.Clear();
            // Restores the defaults a test may have changed, so the next test sees a
            // non-jailbroken device on the Linux player.
            iosPluginInterface.SetLookupAnswer(0);
            Application.platform = RuntimePlatform.LinuxPlayer;
            GameHost.Reset();
            File.Delete(prefs);
        }
    }
}
