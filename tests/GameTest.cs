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
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

        protected GameTest()
        {
            UnityEngine.Debug.echo = false;
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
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
            Assert.True(GameHost.WaitUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Scenes.Landing, 5f));
            GameHost.Wait(0.1f);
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
            if (server != null) server.Stop();
            var info = UserInformationManager.Instance;
            if (info != null && info.asyncClient != null && info.asyncClient.client != null) info.asyncClient.client.Close();
            // the client's reply timer and the main-thread queue outlive the objects
            var timer = (System.Timers.Timer)typeof(AsynchronousClient).GetField("aTimer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (timer != null) timer.Dispose();
            var queue = (System.Collections.Generic.Queue<Action>)typeof(UserInformationManager).GetField("_executionQueue", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            lock (queue) queue.Clear();
            iosPluginInterface.SetLookupAnswer(0);
            GameHost.Reset();
            File.Delete(prefs);
        }
    }
}
