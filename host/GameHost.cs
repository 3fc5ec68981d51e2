using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>Unity's part for these scripts: the scenes and prefabs, the first load, and the frame loop.</summary>
    public static class GameHost
    {
        public const float FrameTime = 0.02f;
        static bool registered;
        static Dictionary<FieldInfo, object> initialStatics;

        /// <summary>Starts the game as the player does: scene 0, which moves on to the landing scene by itself.</summary>
        public static void Boot()
        {
            if (!registered)
            {
                Scenes.Register();
                Prefabs.Register();
                registered = true;
            }
            EngineLoop.LoadFirstScene(Scenes.Loading);
        }

        /// <summary>
        /// Forgets the last run, statics of the game's classes included, as a new start of the program would;
        /// the socket client's reply timer stays, as its sockets may still answer.
        /// </summary>
        public static void Reset()
        {
            EngineLoop.Reset();
            PhotonNetwork.ResetServer();
            if (initialStatics == null)
            {
                // the statics as the type initializers leave them, before any game code runs
                initialStatics = new Dictionary<FieldInfo, object>();
                foreach (var type in typeof(UserInformationManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                {
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(System.Timers.Timer)) initialStatics[f] = f.GetValue(null);
                }
                return;
            }
            foreach (var kv in initialStatics) kv.Key.SetValue(null, kv.Value);
        }

        /// <summary>Runs frames for the given game seconds, no faster than real time.</summary>
        public static void Wait(float seconds)
        {
            var clock = Stopwatch.StartNew();
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !EngineLoop.quitRequested; i++)
            {
                EngineLoop.Frame(FrameTime);
                int ahead = (int)((i + 1) * FrameTime * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0) System.Threading.Thread.Sleep(ahead);
            }
        }

        /// <summary>Runs frames until the condition holds or the time is up; true when it holds.</summary>
        public static bool WaitUntil(Func<bool> condition, float maxSeconds)
        {
            for (float t = 0; t < maxSeconds; t += FrameTime)
            {
                if (condition()) return true;
                Wait(FrameTime);
            }
            return condition();
        }
    }
}
