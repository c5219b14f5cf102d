/*
 * Gives each client test its own HTTP server on a free loopback port. A test sets Status, Reply,
 * Gzip and Location, then makes a request. A background thread records that request's Headers and
 * Body before replying, so only the latest request is kept. Dispose closes the listener, and that
 * ends the thread.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WFmusic.Tests
{
    /// <summary>
    /// One-request-at-a-time HttpListener on 127.0.0.1: records what it was sent and answers with
    /// the reply the test set up.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; }
        public int Status = 200;
        public string Reply = "";
        public bool Gzip;
        public string Location;

        public NameValueCollection Headers { get; private set; }
        public string Body { get; private set; }

        public LoopbackServer()
        {
            // Port 0 lets the system pick a free port, and the probe is stopped so that
            // HttpListener can take that port number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // As a background thread it can't keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes a blocked GetContext throw, and either exception type
                // is taken as shutdown.
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                // Copying the header collection lets tests read it after the response is closed.
                Headers = new NameValueCollection(context.Request.Headers);
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    Body = reader.ReadToEnd();
                }
                byte[] data = Encoding.UTF8.GetBytes(Reply);
                if (Gzip)
                {
                    var packed = new MemoryStream();
                    using (var zip = new GZipStream(packed, CompressionMode.Compress))
                    {
                        zip.Write(data, 0, data.Length);
                    }
                    // The bytes are taken only after the GZipStream is disposed, because disposing
                    // writes out the rest of the compressed data; Content-Length below then counts
                    // the compressed bytes.
                    data = packed.ToArray();
                    context.Response.AddHeader("Content-Encoding", "gzip");
                }
                if (Location != null)
                {
                    context.Response.RedirectLocation = Location;
                }
                context.Response.StatusCode = Status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
