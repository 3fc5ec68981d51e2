/*
 * Adds single-request handling with a 30-second timeout on top of HagwallaServerConnection.
 * fireArequest cancels any running request, starts a new one, stores the caller's function and
 * subscribes receivedResponse. The function then receives the WWW from receivedResponse, or null
 * from connectionTimeOutTimer if 30 seconds pass first.
 */
using UnityEngine;

public class HagwallaServerConnectionManager : HagwallaServerConnection
{
    private const float connectionTimeOutLimitInSeconds = 30f;
    protected float timeSinceGameStartedInSeconds;
    System.Func<WWW, bool> responseReceiverFunction;
  
    public void fireArequest(System.Func<WWW, bool> responseReceiverFunctionRef, string url)
    {
        stopAllRunningRequest();
        // The started coroutine pauses on the pending WWW, so the callback and subscription set
        // below are in place before any response can be delivered.
        request(url);
        responseReceiverFunction = responseReceiverFunctionRef;
        didReceiveResponse += receivedResponse;

        timeSinceGameStartedInSeconds = Time.time;
        // Polls every 0.1 s from now. For example, a request fired at Time.time 5 times out on the
        // first poll after 35, at about 35.1.
        InvokeRepeating("connectionTimeOutTimer", 0, 0.1f);
    }

    public void fireArequest(System.Func<WWW, bool> responseReceiverFunctionRef, string url,WWWForm form)
    {
        stopAllRunningRequest();
        request(url, form);
        responseReceiverFunction = responseReceiverFunctionRef;
        didReceiveResponse += receivedResponse;

        timeSinceGameStartedInSeconds = Time.time;
        InvokeRepeating("connectionTimeOutTimer", 0, 0.1f);
    }

    private void receivedResponse(WWW responseReceived)
    {
        if (IsInvoking("connectionTimeOutTimer"))//If there is no response from the server for X secs stop searching.
        {
            CancelInvoke("connectionTimeOutTimer");
        }

        responseReceiverFunction(responseReceived);
        // Unsubscribing after each response leaves one subscription per request. The bool returned
        // by the callback is not used.
        didReceiveResponse -= receivedResponse;
    }

    private void connectionTimeOutTimer()
    {
        if ((Time.time - timeSinceGameStartedInSeconds) > connectionTimeOutLimitInSeconds)
        {
            CancelInvoke("connectionTimeOutTimer");
            didReceiveResponse -= receivedResponse;
            responseReceiverFunction(null);
            stopAllRunningRequest();         
        }
    }
}
