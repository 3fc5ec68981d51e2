// Stand-in for the game's TCP server (AsynchronousClient's peer on port 3000): a plain program
// that keeps accounts in memory. Each request is AES-encrypted JSON {reqID, msg}, encrypted and
// decrypted with the game's own Aes class:
//   reqID 2  create the user name msg: "1", or "0" when it is taken;
//   reqID 1  the record of user msg, as UserInformationManager.UserInformationSerializable;
//   reqID 0  store the totals in msg (a serialised record) and answer "1";
//   reqID 3  a message from TellenoAsyncSocket: kept, no answer.
// The version it reports is GAME_SERVER_APP_VERSION, or "2.8"; for iOS, appVersioniOS where set.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace GameServer
{
    public class Server
    {
        readonly TcpListener listener;
        readonly ConcurrentDictionary<string, UserInformationManager.UserInformationSerializable> accounts = new ConcurrentDictionary<string, UserInformationManager.UserInformationSerializable>();

        /// <summary>The messages reqID 3 brought.</summary>
        public readonly ConcurrentQueue<string> messages = new ConcurrentQueue<string>();
        /// <summary>The reqID of each request, in the order they came.</summary>
        public readonly ConcurrentQueue<int> requests = new ConcurrentQueue<int>();

        public string appVersion = Environment.GetEnvironmentVariable("GAME_SERVER_APP_VERSION") ?? "2.8";
        public string appVersioniOS;

        public Server(IPAddress address, int port) { listener = new TcpListener(address, port); }

        public void Start()
        {
            allowRebind(listener.Server);
            listener.Start();
            Task.Run(acceptLoop);
        }

        readonly ConcurrentDictionary<TcpClient, bool> clients = new ConcurrentDictionary<TcpClient, bool>();

        /// <summary>Lets a new server take the port while old connections wait out their close, but not while another listens.</summary>
        public static void allowRebind(Socket socket)
        {
            if (OperatingSystem.IsLinux()) socket.SetRawSocketOption(1, 2, BitConverter.GetBytes(1));
            else socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        public void Stop()
        {
            listener.Stop();
            foreach (var client in clients.Keys) client.Close();
        }

        public UserInformationManager.UserInformationSerializable account(string userName)
        {
            UserInformationManager.UserInformationSerializable record;
            return accounts.TryGetValue(userName, out record) ? record : null;
        }

        async Task acceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => serve(client));
            }
        }

        void serve(TcpClient client)
        {
            clients[client] = true;
            using (client)
            {
                var stream = client.GetStream();
                var pending = new MemoryStream();
                var buffer = new byte[AsynchronousClient.size];
                while (true)
                {
                    int read;
                    try { read = stream.Read(buffer, 0, buffer.Length); }
                    catch (Exception) { return; }
                    if (read <= 0) return;
                    pending.Write(buffer, 0, read);
                    if (pending.Length % 16 != 0) continue;
                    string request = Aes.decrypt(pending.ToArray());
                    if (request.Length == 0) continue;
                    pending.SetLength(0);
                    string reply = answer(request);
                    if (reply == null) continue;
                    byte[] data = Aes.encrypt(reply);
                    try { stream.Write(data, 0, data.Length); }
                    catch (Exception) { return; }
                }
            }
        }

        UserInformationManager.UserInformationSerializable newAccount(string userName)
        {
            return new UserInformationManager.UserInformationSerializable { userName = userName, coin = 150, ruby = 20, equipedProducts = "", boughtProducts = "" };
        }

        /// <summary>The answer to one request, or null for none.</summary>
        public string answer(string request)
        {
            var message = JsonUtility.FromJson<UserInformationManager.ServerRequestMessage>(request);
            requests.Enqueue(message.reqID);
            switch (message.reqID)
            {
                case 2:
                    return accounts.TryAdd(message.msg, newAccount(message.msg)) ? "1" : "0";
                case 1:
                    var record = accounts.GetOrAdd(message.msg, newAccount);
                    record.appVersionAndroid = appVersion;
                    record.appVersioniOS = appVersioniOS ?? appVersion;
                    record.timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    return JsonUtility.ToJson(record);
                case 0:
                    var totals = JsonUtility.FromJson<UserInformationManager.UserInformationSerializable>(message.msg);
                    accounts[totals.userName] = totals;
                    return "1";
                case 3:
                    messages.Enqueue(message.msg);
                    return null;
                default:
                    return "";
            }
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 3000;
            var server = new Server(IPAddress.Loopback, port);
            server.Start();
            Console.WriteLine("game server stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
