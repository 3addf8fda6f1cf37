// Stand-in for the game's server, on loopback at CommonUtilities.SERVER_URL (the setting
// GAME_SERVER_URL). Its arguments credit gems to phones: <android_id>=<gems>, each paid once.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

public static class GameServer
{
    public static void Main(string[] args) => Serve(Listen(), args);

    public static HttpListener Listen()
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(CommonUtilities.SERVER_URL);
        listener.Start();
        Console.WriteLine("game server stand-in at " + CommonUtilities.SERVER_URL);
        return listener;
    }

    public static void Serve(HttpListener listener, string[] args)
    {
        var credits = args.Select(a => a.Split('=')).ToDictionary(p => p[0], p => p[1]);
        string gcmPath = new Uri(CommonUtilities.GCM_URL).AbsolutePath, gemPath = new Uri(CommonUtilities.GET_GEM_URL).AbsolutePath;
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath, body = new StreamReader(context.Request.InputStream).ReadToEnd(), answer = "";
            if (path == gcmPath)
                answer = "1";
            else if (path == gemPath)
                answer = credits.Remove(HttpUtility.ParseQueryString(body)["android_id"] ?? "", out answer) ? answer : "0";
            else
                context.Response.StatusCode = 404;
            Console.WriteLine("[server] " + path + " " + body + " -> " + context.Response.StatusCode + " " + answer);
            context.Response.Close(Encoding.UTF8.GetBytes(answer), false);
        }
    }
}
