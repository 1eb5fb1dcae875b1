// Stand-in of the game's scores server: the one endpoint score_submission_scr posts to
// (submitscore.php), served on 127.0.0.1 with the framework's HttpListener. It takes a urlencoded
// POST with entryType (insert or update), playerName, passwd and savedScore, keeps the players in
// memory for as long as it runs, and answers with the reply texts the client matches.
//   dotnet run --project stubs/ScoresServer -- [PORT]      (default 8765; the player then needs
//   SCORES_SERVER=http://127.0.0.1:PORT)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

public sealed class ScoresServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, (string passwd, int score)> players = new Dictionary<string, (string, int)>();

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
        using (new ScoresServer(port))
        {
            Console.WriteLine("scores server on http://127.0.0.1:" + port);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
        }
        return 0;
    }

    public ScoresServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (HttpListenerException) { return; }
            catch (ObjectDisposedException) { return; }
            using (var response = context.Response)
            {
                if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/submitscore.php")
                {
                    response.StatusCode = 404;
                    continue;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var form = HttpUtility.ParseQueryString(body);
                string reply = Answer(form["entryType"], form["playerName"], form["passwd"], form["savedScore"]);
                Console.WriteLine(form["entryType"] + " " + form["playerName"] + " " + form["savedScore"] + ": " + reply);
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(reply);
                response.ContentType = "text/plain";
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    string Answer(string entryType, string name, string passwd, string savedScore)
    {
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(passwd) || !int.TryParse(savedScore, out int score))
            return "Error: Unable to submit. Try again later.";
        lock (players)
        {
            if (entryType == "insert")
            {
                if (players.ContainsKey(name)) return "Error: That player name is already taken";
                players[name] = (passwd, score);
                return "player added to the highscores table...";
            }
            if (entryType == "update")
            {
                if (!players.TryGetValue(name, out var player)) return "Error: Player not found";
                if (player.passwd != passwd) return "Error: Incorrect password";
                players[name] = (passwd, score);
                return "Score successfully updated!";
            }
        }
        return "Error: Unable to submit. Try again later.";
    }

    public void Dispose() { listener.Close(); }
}
