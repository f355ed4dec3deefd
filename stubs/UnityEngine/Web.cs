// Engine stand-in (not Unity): WWW, WWWForm and UnityWebRequest doing real HTTP. Every request goes to
// GAME_HOST (default 127.0.0.1:5080) with the host the code names as its Host header, so none leaves this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    // The request is answered before the coroutine that yields it goes on.
    public class WWW : CustomYieldInstruction
    {
        public readonly string text, error;
        public WWW(string url, WWWForm form = null) => (text, error, _) = Http.Send(url, form);
        public override bool keepWaiting => false;
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
        public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
    }

    static class Http
    {
        /// <summary>
        /// A request that gets no answer within 10 seconds fails here with status 0, while Unity's
        /// UnityWebRequest has no timeout by default.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        // Status 0 is a network failure.
        internal static (string text, string error, int status) Send(string url, WWWForm form)
        {
            var uri = new Uri(url);
            var host = Environment.GetEnvironmentVariable("GAME_HOST") ?? "127.0.0.1:5080";
            var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, "http://" + host + uri.PathAndQuery);
            request.Headers.Host = uri.Host;
            if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
            try
            {
                var response = client.Send(request);
                var text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                return (text, response.IsSuccessStatusCode ? null : $"{(int)response.StatusCode} {response.ReasonPhrase}", (int)response.StatusCode);
            }
            catch (Exception e) { return ("", e.Message, 0); }
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string url;
        readonly WWWForm form;
        public readonly DownloadHandler downloadHandler = new DownloadHandler();
        public bool isHttpError, isNetworkError;
        UnityWebRequest(string url, WWWForm form) => (this.url, this.form) = (url, form);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, formData);
        /// <summary>
        /// Unity's SendWebRequest only starts the request and returns at once. Here the whole
        /// exchange finishes first, and the operation comes back already done.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var (text, _, status) = Http.Send(url, form);
            downloadHandler.text = text;
            (isNetworkError, isHttpError) = (status == 0, status >= 400);
            return new UnityWebRequestAsyncOperation { isDone = true, progress = 1 };
        }
    }

    public class DownloadHandler { public string text { get; internal set; } }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }
}
