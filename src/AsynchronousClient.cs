using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Connection state is static, so every instance shares it. sendData overwrites currentRequest, so
/// a reply is routed by the most recent request.
/// </summary>
public class AsynchronousClient
{
	private const int port = 3000;
	private static string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "www.game-server.example";
    public static ConnectionState currentConnictionState = ConnectionState.notInitilized;
    /// <summary>
    /// Also the largest reply in bytes that ReceiveDataAsync can gather into data.
    /// </summary>
    public const int size = 32768;
	public Socket client;
	public byte[] data = new byte[size];
	public UserInformationManager userInfoMngr;
	private byte[] tmp = new byte[1];
	public Request currentRequest;
	private static System.Timers.Timer aTimer;

	// holds all the possible connection states.
	public enum ConnectionState
	{
		disconnected,
		connecting,
		connected,
		notInitilized
	};

   public enum Request
	{
		createUser,
		getPlayerData,
		syncPlayerDataGet,
		syncPlayerDataSet
	};

   public AsynchronousClient(UserInformationManager _userInfoMngr)
   {
 	userInfoMngr = _userInfoMngr;
	connect();
   }

	public void connect()
	{
        // resolves the host, connecting continues in resolveHostResult.
        Dns.BeginGetHostEntry(host, new AsyncCallback(resolveHostResult), "Ex");
    }

	/// <summary>
	/// Starts a connect to every resolved address at once. Each success assigns client, so the last
	/// one to succeed wins.
	/// </summary>
	public void resolveHostResult(IAsyncResult ar)
	{
        try
        {
            IPHostEntry iphe = Dns.EndGetHostEntry(ar);

            foreach (IPAddress ipAddress in iphe.AddressList)
            {
                IPEndPoint endPoint = new IPEndPoint(ipAddress, port);
                Socket socket = new Socket(endPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // set before the connect starts, so its callback's state is not overwritten.
                currentConnictionState = AsynchronousClient.ConnectionState.connecting;

                socket.BeginConnect(endPoint, new AsyncCallback(Connected), socket);
            }
        }
        catch (Exception)
        {
            // A failed lookup only marks the state as disconnected; nothing here retries.
            currentConnictionState = AsynchronousClient.ConnectionState.disconnected;
        }
	}

	/// <summary>
	/// Runs on a callback thread, once per address tried.
	/// </summary>
	public void Connected(IAsyncResult iar)
	{
		Socket tempClient = (Socket)iar.AsyncState;
		try
		{
			tempClient.EndConnect(iar);
			client = tempClient;
			currentConnictionState = AsynchronousClient.ConnectionState.connected;
		}
		catch (SocketException)
		{
			tempClient.Close();
			// another address of the host may have connected meanwhile.
			if (currentConnictionState == AsynchronousClient.ConnectionState.connecting)
			{
				currentConnictionState = AsynchronousClient.ConnectionState.disconnected;
			}
		}

	}

	public void closeConnection()
	{
		// Needs a connected client; client stays null until some connect succeeds.
		client.BeginDisconnect(true, new AsyncCallback(DisconnectCallback),client);
	}


	void DisconnectCallback(IAsyncResult ar)
	{
		Socket socket = (Socket)ar.AsyncState;
		socket.EndDisconnect(ar);
		currentConnictionState = AsynchronousClient.ConnectionState.disconnected;
	}

	public void sendData(string dataToSend, Request _currentRequest=Request.getPlayerData)
	{
		byte[] src = Aes.encrypt(dataToSend);
		currentRequest = _currentRequest;
		// currentRequest is set before the send because SendDataAsync picks the reply handler from
		// it.
		client.BeginSend(src, 0, src.Length, SocketFlags.None, new AsyncCallback(SendDataAsync), client);
	}

	void SendDataAsync(IAsyncResult iar)
	{
		Socket socket = (Socket)iar.AsyncState;
		socket.EndSend(iar);

		// Only one timeout exists at a time; each send replaces it with a fresh 10-second,
		// one-shot timer.
		if (aTimer != null)
		{
			aTimer.Enabled = false;
			aTimer.Dispose();
		}

		// Create a timer with the required amount of seconds.
		aTimer = new System.Timers.Timer(10000);

		// Hook up the Elapsed event for the timer. 
		aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);

		//don't itterate the timer on every loop.
		aTimer.AutoReset = false;

		// starts the timeout timer.
		aTimer.Enabled = true;

		if (currentRequest == Request.createUser)
		{
			socket.BeginReceive(data, 0, size, SocketFlags.None, new AsyncCallback(ReceivedDataCreateUser), socket);
		}
		else if (currentRequest == Request.getPlayerData )
		{
			socket.BeginReceive(data, 0, size, SocketFlags.None, new AsyncCallback(ReceivedDataGetPlayerData), socket);
		}
		else if (currentRequest == Request.syncPlayerDataGet)
		{
			socket.BeginReceive(data, 0, size, SocketFlags.None, new AsyncCallback(ReceivedDataSyncPlayerDataGet), socket);
		}
		else if (currentRequest == Request.syncPlayerDataSet)
		{
			socket.BeginReceive(data, 0, size, SocketFlags.None, new AsyncCallback(ReceivedDatasyncPlayerDataSet), socket);
		}
		else
		{
			//unknonw request;
		}
	}

	// Specify what you want to happen when the Elapsed event is raised.
	public void OnTimedEvent(Object sender, System.Timers.ElapsedEventArgs e)
	{
		// A timed-out request closes the connection and queues the manager's matching timed-out
		// result.
		aTimer.Enabled = false;

		// allows other checks to proceed.
		if (currentRequest == Request.createUser )
		{
			closeConnection();
			userInfoMngr.Enqueue(userInfoMngr.usernameGuiScriptObj.checkAndAssignUsernameTimedOut());
		}
		else if (currentRequest == Request.getPlayerData)
		{
			closeConnection();
			userInfoMngr.Enqueue(userInfoMngr.getAllInfoFromServerTimedOut());
		}
		else if (currentRequest == Request.syncPlayerDataGet || currentRequest == Request.syncPlayerDataSet)
		{
			closeConnection();
			userInfoMngr.Enqueue(userInfoMngr.syncPlayerDataTimedOut());
		}
		else
		{
			//unknonw request;
		}
	}

	void ReceivedDataCreateUser(IAsyncResult iar)
	{
		string decryptedData = ReceiveDataAsync(iar);
		userInfoMngr.Enqueue(userInfoMngr.usernameGuiScriptObj.responseCheckAndAssignUsername(decryptedData));
	}

	void ReceivedDataGetPlayerData(IAsyncResult iar)
	{
		string decryptedData = ReceiveDataAsync(iar);
		userInfoMngr.Enqueue(userInfoMngr.responseGetAllUserInformation(decryptedData));
	}

	void ReceivedDataSyncPlayerDataGet(IAsyncResult iar)
	{
		string decryptedData = ReceiveDataAsync(iar);
		userInfoMngr.Enqueue(userInfoMngr.responseSetAllInfoToServerAfterCalculation(decryptedData));
	}

	void ReceivedDatasyncPlayerDataSet(IAsyncResult iar)
	{
		string decryptedData = ReceiveDataAsync(iar);
		userInfoMngr.Enqueue(userInfoMngr.setAllInfoToServerAfterCalculation(decryptedData));
	}

	string ReceiveDataAsync(IAsyncResult iar)
	{
		Socket socket = (Socket)iar.AsyncState;
		int recieved = 0;
		try
		{
			// don't kill worker thread if data is not available right away.
			recieved = socket.EndReceive(iar);
			// a reply can come in more than one segment: reads on until the whole blocks received decrypt.
			int more = recieved;
			// Keeps reading while the length is not a multiple of 16 or the bytes so far fail to
			// decrypt. For example, 20 bytes read on, and 32 bytes that decrypt stop. A zero-byte
			// read (peer closed) also stops.
			while (more > 0 && (recieved % 16 != 0 || Aes.decrypt(data[..recieved]).Length == 0))
			{
				// A blocking read on the callback thread, appended after what is already held.
				more = socket.Receive(data, recieved, size - recieved, SocketFlags.None);
				recieved += more;
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.Log(ex.ToString());
			// enable timer.
			aTimer.Enabled = true;
			return string.Empty;
		}

		// attempt to fix the sockets not able to connect issue.
		if (recieved <= 0)
		{
			currentConnictionState = AsynchronousClient.ConnectionState.disconnected;
			return string.Empty;
		}

		// message received from server, disables the timeout timer.
		aTimer.Enabled = false;

		// decrypts string in new array.
		byte[] noNullData = new byte[recieved];
		for (int i = 0; i < recieved; i++)
		{
			noNullData[i] = data[i];
		}

		return Aes.decrypt(noNullData);
	}


	/// <summary>
	/// Probes with a zero-byte send. WouldBlock counts as still connected, and the answer is
	/// client.Connected.
	/// </summary>
	public bool isConnected()
	{
		// attempts to send to check connction, client sock becomes null once broken.
		if (client != null)
		{
			try
			{
				client.BeginSend(tmp, 0, 0, SocketFlags.None, null, client);
			}
			catch (SocketException ex)
			{
				int error = ex.NativeErrorCode;
				// I think this error means that the client is still sending information from somewhere.
				// this causes their to be an error saying that all the client resources are runnning which can cause
				// this method to report false.
				if (error.Equals((int)SocketError.WouldBlock))
				{}
				else
				{
					// I think this is just the catch all for reporting false.
					currentConnictionState = AsynchronousClient.ConnectionState.disconnected;
					return false;
				}
			}
			finally
			{
			}

			// returns if client is connected or not.
				return client.Connected;
		}
		return false;
	}
}
