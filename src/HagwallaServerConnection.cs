/*
 * Runs a WWW request in a coroutine and hands the finished response to the subscribers of
 * didReceiveResponse. Subclasses start requests with request and cancel them with
 * stopAllRunningRequest, which stops every coroutine on this component.
 */
using UnityEngine;
using System.Collections;

public class HagwallaServerConnection : MonoBehaviour
{
    protected delegate void DidReceiveResponse(WWW serverResponse);
    protected WWW serverResponse;
    protected event DidReceiveResponse didReceiveResponse;

    protected void request(string url)
    {
        StartCoroutine(connectCoroutine(url));
    }

    protected void request(string url, WWWForm form)
    {
        StartCoroutine(connectCoroutine(url, form));
    }

    protected void stopAllRunningRequest()
    {
        StopAllCoroutines();
    }

    IEnumerator connectCoroutine(string url)
    {
        serverResponse = new WWW(url);

        // The coroutine waits here until the WWW has finished, successfully or with an error, and
        // then raises the event.
        yield return serverResponse;//wait for response...

        try
        {
            // An exception from a handler, or from raising the event when it has no subscriber, is
            // logged instead of ending the coroutine.
            didReceiveResponse(serverResponse);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    IEnumerator connectCoroutine(string url, WWWForm form)
    {
        // This local variable hides the protected field, so form requests leave serverResponse
        // unchanged.
        WWW serverResponse;

        serverResponse = new WWW(url,form);

        yield return serverResponse;//wait for response...

        try
        {
            didReceiveResponse(serverResponse);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
}
