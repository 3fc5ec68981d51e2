using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: boots the game and reads the typed commands that stand for the player's touches
    /// (see Commands.Help) from standard input, running frames in real time while it waits.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // the receipt-validation stand-in runs here, and the game's setting points at it
            if (Environment.GetEnvironmentVariable("IAP_VALIDATION_URL") == null)
                Environment.SetEnvironmentVariable("IAP_VALIDATION_URL", UnityEngine.Purchasing.ReceiptValidationService.Start());
            GameHost.Boot();
            GameHost.Wait(1f);
            Console.WriteLine(Commands.Help);
            string line;
            while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
            {
                try
                {
                    string output = Commands.Execute(line);
                    if (output.Length > 0) Console.WriteLine(output);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + (e.InnerException ?? e).Message);
                }
            }
            PlayerPrefs.Save();
            return 0;
        }
    }
}
