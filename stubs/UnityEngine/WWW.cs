// Stand-in for the engine's WWW and WWWForm: a real urlencoded HTTP POST in the background.
// The game names its scores address; the setting SCORES_SERVER (for example http://127.0.0.1:8765)
// points every request at that server instead, keeping the path. Without it, nothing is sent and
// the request ends with an error.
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
        public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<(string text, string error)> request;

        static readonly List<WWW> pending = new List<WWW>();

        public WWW(string url, WWWForm form)
        {
            request = Post(url, form);
            lock (pending) pending.Add(this);
        }

        // Waits, at most the given milliseconds each, for the requests still out: the player calls it
        // after each frame so that its game time does not run past a reply from this machine.
        public static void WaitPending(int milliseconds)
        {
            WWW[] outstanding;
            lock (pending) { outstanding = pending.ToArray(); pending.Clear(); }
            foreach (var w in outstanding) w.request.Wait(milliseconds);
        }

        static async Task<(string, string)> Post(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("SCORES_SERVER");
            if (string.IsNullOrEmpty(server)) return ("", "no server set: SCORES_SERVER is empty");
            var target = new Uri(new Uri(server), new Uri(url).PathAndQuery);
            try
            {
                var reply = await client.PostAsync(target, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                string body = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                return reply.IsSuccessStatusCode ? (body, null) : (body, ((int)reply.StatusCode) + " " + reply.ReasonPhrase);
            }
            catch (Exception e) { return ("", e.Message); }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? request.Result.text : ""; } }
        public string error { get { return isDone ? request.Result.error : null; } }
    }
}

namespace UnityEngine.SceneManagement
{
    // The namespace harry_controls.cs imports; it calls nothing in it.
    public static class SceneManager { }
}
