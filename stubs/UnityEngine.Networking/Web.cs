// Stand-in for Unity's web requests (WWW, WWWForm, UnityWebRequest): each hands on to .NET's
// HttpClient and is done when the answer (or the failure) has come.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        internal HttpContent content() { return new FormUrlEncodedContent(fields); }
    }

    public class WWW : IDisposable
    {
        internal static readonly HttpClient http = new HttpClient();
        readonly Task<HttpResponseMessage> request;
        string body;
        string failure;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            request = http.GetAsync(url);
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            request = http.PostAsync(url, form.content());
        }

        public bool isDone { get { return request.IsCompleted; } }
        /// <summary>
        /// Only 0 or 1 here, for pending or complete. Unity's WWW reports the fraction downloaded
        /// so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        void finish()
        {
            if (body != null || failure != null) return;
            try
            {
                var response = request.Result;
                body = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = (e.InnerException ?? e).Message;
                body = "";
            }
        }

        public string text { get { if (!isDone) return ""; finish(); return body; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
        public string error { get { if (!isDone) return null; finish(); return failure; } }
        /// <summary>
        /// Does nothing here. Unity's Dispose aborts a download that is still running and frees it.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(Task task) { task.ContinueWith(t => { isDone = true; progress = 1f; }); }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        readonly string method;
        readonly WWWForm form;
        System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();

        public DownloadHandler downloadHandler = new DownloadHandler { text = "" };
        public string error { get; private set; }
        /// <summary>
        /// True here for an HTTP error status too. Unity's isError reports only system errors, such
        /// as a failed connection.
        /// </summary>
        public bool isError { get { return error != null; } }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        /// <summary>
        /// Ignored here, so requests keep HttpClient's own time limit. Unity aborts a request after
        /// this many seconds.
        /// </summary>
        public int timeout;

        UnityWebRequest(string url, string method, WWWForm form) { this.url = url; this.method = method; this.form = form; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET", null); }
        public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, "POST", formData); }

        async Task run()
        {
            try
            {
                var response = method == "POST"
                    ? await WWW.http.PostAsync(url, form.content(), cancel.Token)
                    : await WWW.http.GetAsync(url, cancel.Token);
                responseCode = (long)response.StatusCode;
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
            isDone = true;
        }

        public UnityWebRequestAsyncOperation SendWebRequest() { return new UnityWebRequestAsyncOperation(run()); }
        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
        public void Abort() { cancel.Cancel(); }
        public void Dispose() { }
    }
}
