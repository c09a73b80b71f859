// Stand-in for UnityWebRequest (UnityEngine.Networking) over real HTTP (System.Net.Http). So that
// a run stays repeatable, SendWebRequest makes the request at once and waits for the answer; the
// operation it returns is done, and a coroutine yielding it goes on next frame. A failed
// connection sets isNetworkError, an answer of 400 or more isHttpError.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        internal byte[] data;

        public string text { get { return data == null ? null : Encoding.UTF8.GetString(data); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Every request shares this client, which has a fixed ten-second timeout. Unity's
        /// UnityWebRequest has no timeout unless its timeout property is set, and this stub offers
        /// no such property.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }

        public string method { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public bool isDone { get; private set; }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get { return responseCode >= 400; } }

        public void SetRequestHeader(string name, string value) { headers.Add(new KeyValuePair<string, string>(name, value)); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler != null) request.Content = new ByteArrayContent(uploadHandler.data);
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (HttpResponseMessage response = client.Send(request))
                {
                    responseCode = (long)response.StatusCode;
                    byte[] body = response.Content.ReadAsByteArrayAsync().Result;
                    if (downloadHandler != null) downloadHandler.data = body;
                    if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true };
        }

        /// <summary>
        /// Nothing is released here, unlike Unity, whose Dispose frees the request's native
        /// resources.
        /// </summary>
        public void Dispose() { }
    }
}
