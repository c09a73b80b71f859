// Stand-in for the game's profile server, the one ConvertJson.ClientServerData talks to. It listens
// on 127.0.0.1 only, on a free port: the host calls ProfileServer.Start() and puts its Url in the
// game's setting (environment variable PROFILE_SERVER_URL). It keeps in memory the users it is sent:
//   POST /user   a profile (SaveInfoServer as JSON): it replaces the user with the same id (when not
//                0) or facebookId/googleId/appstoreId (when not empty), else it is a new user (Ids
//                from 1); a new user without first_loginClient gets the time it arrived.
//   GET /user/{Id}/{facebookId}/{googleId}/{appstoreId}   that user, found the same way.
// Both answer {"dataResponseUser":{"Id":1,"NameuserClient":"...",...}} (every field but Id a
// string); 404 when there is no such user.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public sealed class ProfileServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly List<Dictionary<string, string>> users = new List<Dictionary<string, string>>();

    public string Url { get; }

    ProfileServer(int port)
    {
        Url = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static ProfileServer Start()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return new ProfileServer(port);
    }

    public void Dispose() { listener.Close(); }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            Answer(context);
        }
    }

    void Answer(HttpListenerContext context)
    {
        string[] path = context.Request.Url.AbsolutePath.Split('/').Select(Uri.UnescapeDataString).ToArray();
        Dictionary<string, string> user = null;
        lock (users)
        {
            if (path.Length >= 2 && path[1] == "user")
            {
                if (context.Request.HttpMethod == "POST")
                {
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        user = Store(JObject.Parse(reader.ReadToEnd()));
                }
                else if (context.Request.HttpMethod == "GET" && path.Length == 6)
                    user = Find(int.TryParse(path[2], out int id) ? id : 0, path[3], path[4], path[5]);
            }
        }
        JObject reply = new JObject();
        if (user != null)
        {
            var fields = new JObject();
            foreach (var field in user) fields[field.Key] = field.Key == "Id" ? (JToken)int.Parse(field.Value) : field.Value;
            reply["dataResponseUser"] = fields;
        }
        else reply["error"] = "no such user";
        byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
        context.Response.StatusCode = user != null ? 200 : 404;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    Dictionary<string, string> Store(JObject profile)
    {
        Dictionary<string, string> user = Find((int?)profile["id"] ?? 0, (string)profile["facebookId"], (string)profile["googleId"], (string)profile["appstoreId"]);
        if (user == null)
        {
            user = new Dictionary<string, string>();
            users.Add(user);
            user["Id"] = users.Count.ToString(CultureInfo.InvariantCulture);
        }
        foreach (JProperty p in profile.Properties())
            if (p.Name != "id") user[p.Name] = p.Value is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : p.Value.ToString(Formatting.None);
        if (!user.TryGetValue("first_loginClient", out string first) || string.IsNullOrEmpty(first))
            user["first_loginClient"] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
        return user;
    }

    Dictionary<string, string> Find(int id, string facebookId, string googleId, string appstoreId)
    {
        return users.FirstOrDefault(u => (id > 0 && u["Id"] == id.ToString(CultureInfo.InvariantCulture))
            || Same(u, "facebookId", facebookId) || Same(u, "googleId", googleId) || Same(u, "appstoreId", appstoreId));
    }

    static bool Same(Dictionary<string, string> user, string key, string value)
    {
        return !string.IsNullOrEmpty(value) && user.TryGetValue(key, out string kept) && kept == value;
    }
}
