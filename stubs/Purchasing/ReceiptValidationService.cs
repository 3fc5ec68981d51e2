// Billing stand-in for the receipt-validation service the game posts store receipts to (form field
// "rec", the game's JSON request). It answers with the same JSON, not validated, unless a test's
// own call to ValidateNextReceiptForTest says otherwise. Listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace UnityEngine.Purchasing
{
    public static class ReceiptValidationService
    {
        static HttpListener listener;
        static string validatedFor;
        static bool validateNext;

        /// <summary>The receipts posted so far.</summary>
        public static readonly System.Collections.Generic.List<string> received = new System.Collections.Generic.List<string>();

        /// <summary>Starts the service once on a free port and returns its URL.</summary>
        public static string Start()
        {
            if (listener != null) return url;
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(serve);
            return url;
        }

        static string url;

        /// <summary>For tests only: the next receipt is answered validated, for the given user name or the one it names.</summary>
        public static void ValidateNextReceiptForTest(string userName = null)
        {
            validateNext = true;
            validatedFor = userName;
        }

        static async Task serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer = "{}";
                try
                {
                    string rec = null;
                    foreach (var pair in body.Split('&'))
                        if (pair.StartsWith("rec=")) rec = WebUtility.UrlDecode(pair.Substring(4));
                    lock (received) received.Add(rec);
                    var request = JsonNode.Parse(rec).AsObject();
                    request["validated"] = validateNext;
                    if (validateNext && validatedFor != null) request["username"] = validatedFor;
                    validateNext = false;
                    validatedFor = null;
                    answer = request.ToJsonString();
                }
                catch (Exception) { }
                byte[] data = System.Text.Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }
    }
}
