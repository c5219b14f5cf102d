// Stand-in for the online music search service that XiGuaForm queries, which can't be reached
// from here: it answers GET /search?keyword=K on loopback with the made-up songs and artists in
// catalog.json whose names contain K.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace MusicApi
{
    public static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            Start(prefix);
            Console.WriteLine("MusicApi stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves on a background thread and returns at once.
        /// </summary>
        public static void Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext());
                }
            }) { IsBackground = true }.Start();
        }

        private static void Answer(HttpListenerContext context)
        {
            using (HttpListenerResponse response = context.Response)
            {
                if (context.Request.Url.AbsolutePath != "/search")
                {
                    response.StatusCode = 404;
                    return;
                }
                string keyword = HttpUtility.ParseQueryString(context.Request.Url.Query)["keyword"] ?? "";
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.json");
                JObject catalog = JObject.Parse(File.ReadAllText(path));
                var reply = new JObject
                {
                    ["songs"] = new JArray(catalog["songs"].Where(song => Matches(song["SongName"], keyword))),
                    ["artists"] = new JArray(catalog["artists"].Where(artist => Matches(artist["name"], keyword)))
                };
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString());
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        private static bool Matches(JToken name, string keyword)
        {
            return ((string)name).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
