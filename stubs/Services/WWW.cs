// Stand-in for the engine's UnityEngine.WWW: a real HTTP GET through System.Net.Http.HttpClient, started
// in the constructor and awaited by a coroutine (yield return www waits while it is not done). A setting,
// WWW.HostOverrides, sends the requests for a host to another host[:port] (the code keeps its url); a
// request that takes longer than WWW.TimeoutSeconds ends with an error. While a request is pending, a coroutine
// that waits for it waits up to one frame's real time (1/60 s) per frame, as the engine's frames take real time.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        /// <summary>Host name -> "host" or "host:port" that requests for it go to instead (a setting of
        /// the start program and the tests; kept across StandIn.Engine.Reset).</summary>
        public static Dictionary<string, string> HostOverrides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public static float TimeoutSeconds = 5f;

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly string _url;
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        readonly ManualResetEventSlim finished = new ManualResetEventSlim();
        byte[] _bytes = new byte[0];
        string _error;

        public WWW(string url)
        {
            _url = url;
            Task.Run(() => Fetch());
        }

        public bool isDone => done;
        public string error => done ? _error : null;
        public string text => done ? Encoding.UTF8.GetString(_bytes) : "";
        public override bool keepWaiting => !done && !finished.Wait(TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>The url the request really goes to, after HostOverrides.</summary>
        public static string Redirect(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) return url;
            if (!HostOverrides.TryGetValue(uri.Host, out string to) || string.IsNullOrEmpty(to)) return url;
            var b = new UriBuilder(uri);
            int colon = to.LastIndexOf(':');
            if (colon > 0 && int.TryParse(to.Substring(colon + 1), out int port)) { b.Host = to.Substring(0, colon); b.Port = port; }
            else { b.Host = to; b.Port = -1; }
            return b.Uri.AbsoluteUri;
        }

        async Task Fetch()
        {
            try
            {
                cancel.CancelAfter(TimeSpan.FromSeconds(TimeoutSeconds));
                using (HttpResponseMessage response = await client.GetAsync(Redirect(_url), cancel.Token).ConfigureAwait(false))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (OperationCanceledException)
            {
                _error = "Request timeout";
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                done = true;
                finished.Set();
            }
        }
    }
}
