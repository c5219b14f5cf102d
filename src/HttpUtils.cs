/*
 * Makes HTTP requests through HttpWebRequest and returns response bodies as text, and also has two
 * helpers that write and read text files in the working directory. The three DoGet overloads and
 * DoPost build a request, catch any WebException, and pass a successful response to DoResponse,
 * which undoes gzip or deflate compression and decodes the bytes as UTF-8. A reply is decoded only
 * when its CharacterSet is non-null; otherwise it is closed and an empty string comes back, which
 * is also the result after a WebException. writefile and readfile use the same gb2312 encoding and
 * the same path rule, so text written by one reads back through the other.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;


namespace WFmusic
{
    public class HttpUtils
    {
        #region 主要的

        #region get

        #region 主要的

        /// <summary>
        /// Returns an empty string on timeout or when the reply has no Content-Type; other web
        /// errors also end with an empty string because the response stays null.
        /// </summary>
        public static string DoGet(string url)
        {
            // WebRequest.Create returns an HttpWebRequest for http and https URLs; other schemes
            // make this cast throw.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Turns off the Expect: 100-continue handshake on this host's ServicePoint, which
            // every request to the same host shares.
            request.ServicePoint.Expect100Continue = false;
            request.UserAgent = "Mozilla/5.0 (Linux; Android 6.0; Nexus 5 Build/MRA58N) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/87.0.4280.88 Mobile Safari/537.36";
            request.Accept = "*/*";
            request.KeepAlive = true;
            request.Method = "GET";
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // Any WebException leaves response null, so control falls through to the
                // empty-string branch below; a response carried by the exception is closed to
                // release its stream.
                if (ex.Status == WebExceptionStatus.Timeout)
                    response = null;
                if (ex.Response != null)
                    ex.Response.Close();
            }
            if (response != null)
            {
                // A reply whose CharacterSet is null is closed unread. DoResponse decodes as UTF-8
                // whatever charset the server names.
                if (response.CharacterSet != null)
                {
                    Encoding encoding = response.CharacterSet.Length > 0 ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;
                    return DoResponse(response);
                }
                else
                {
                    response.Close();
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }


        /// <summary>
        /// redirect sets AllowAutoRedirect; pass false to stop at a redirect and read its target
        /// from header, which is null when the reply has no Location.
        /// </summary>
        public static string DoGet(string url, out string header, bool redirect)
        {

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ServicePoint.Expect100Continue = false;
            request.UserAgent = "Mozilla/5.0 (Linux; Android 6.0; Nexus 5 Build/MRA58N) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/87.0.4280.88 Mobile Safari/537.36";
            // Asks for compressed bodies; DoResponse inflates gzip or deflate, so the caller still
            // gets plain text.
            request.Headers.Set(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
            request.Accept = "*/*";
            request.KeepAlive = true;
            // With redirect false, a 3xx reply comes back as the response itself instead of being
            // followed, so its Location can be read below.
            request.AllowAutoRedirect = redirect;
            request.Method = "GET";
            // Preset so that header has a value even when GetResponse throws; it stays empty on
            // failure.
            header = "";
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                // Headers.Get returns null when there is no Location header, so after a reply that
                // is not a redirect, header is null, not empty.
                header = response.Headers.Get("location");
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                    response = null;
                if (ex.Response != null)
                    ex.Response.Close();
            }
            if (response != null)
            {
                if (response.CharacterSet != null)
                {
                    Encoding encoding = response.CharacterSet.Length > 0 ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;
                    return DoResponse(response);
                }
                else
                {
                    response.Close();
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }


        /// <summary>
        /// get获取数据
        /// </summary>
        public static string DoGet(string url, string ContentType, string UserAgent, string Referer, string Host, string Headers, string Cookie)
        {
            //在程序内存中创建一个Http请求
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ServicePoint.Expect100Continue = false;
            // Each string argument is dereferenced for its Length, so callers must pass empty
            // strings, not null, for parts they want to leave unset.
            if (ContentType.Length > 0)
            {
                request.ContentType = ContentType;
            }
            if (UserAgent.Length > 0)
            {
                request.UserAgent = UserAgent;
            }
            if (Referer.Length > 0)
            {
                request.Referer = Referer;
            }
            if (Host.Length > 0)
            {
                // Host overrides the Host header that is sent, while the connection still goes to
                // the host named in url.
                request.Host = Host;
            }
            if (Headers.Length > 0)
            {
                // Headers holds one header as name=value. The text before the first '=' is the
                // name and the text between the first and second '=' is the value; a string with
                // no '=' throws IndexOutOfRangeException. For example, "X-Token=abc" sets X-Token
                // to abc.
                request.Headers.Set(Headers.Split('=')[0], Headers.Split('=')[1]);
            }
            request.Referer = Referer;
            request.Method = "GET";
            request.KeepAlive = true;
            request.Accept = "*/*";
            if (Cookie.Length > 0)
            {
                // Cookie is sent as one raw header string, such as "a=1; b=2", and is not parsed
                // into a CookieContainer.
                request.Headers.Add("Cookie", Cookie);
            }
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();

            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                    response = null;
                if (ex.Response != null)
                    ex.Response.Close();
            }
            if (response != null)
            {
                if (response.CharacterSet != null)
                {
                    Encoding encoding = response.CharacterSet.Length > 0 ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;
                    return DoResponse(response);
                }
                else
                {
                    response.Close();
                    return string.Empty;
                }
            }
            else
                return string.Empty;

        }
        #endregion

        #endregion
        //========================================开始Post

        /// <summary>
        /// post方式获取数据
        /// </summary>
        public static string DoPost(string url, string ContentType, string UserAgent, string Referer, string Host, string Headers, string Cookie, string Data)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ServicePoint.Expect100Continue = false;
            if (ContentType.Length > 0)
            {
                request.ContentType = ContentType;
            }
            if (UserAgent.Length > 0)
            {
                request.UserAgent = UserAgent;
            }
            if (Referer.Length > 0)
            {
                request.Referer = Referer;
            }
            if (Host.Length > 0)
            {
                request.Host = Host;
            }
            if (Headers.Length > 0)
            {
                // Follows the same single name=value rule as the GET overload.
                request.Headers.Set(Headers.Split('=')[0], Headers.Split('=')[1]);
            }
            request.Referer = Referer;
            request.Method = "POST";
            // KeepAlive false asks for the connection to close after this reply, unlike the GET
            // methods.
            request.KeepAlive = false;
            request.Accept = "*/*";
            // Unlike DoGet, this adds the Cookie header even when Cookie is empty.
            request.Headers.Add("Cookie", Cookie);
            HttpWebResponse response = null;
            try
            {
                // Data is sent as UTF-8 bytes. A null Data throws ArgumentNullException, which is
                // not a WebException and so escapes this method.
                byte[] reqData = Encoding.UTF8.GetBytes(Data);
                // ContentLength must be set before GetRequestStream is called. It counts bytes,
                // not characters: "a=1" gives 3, while one two-byte character gives 2.
                request.ContentLength = reqData.Length;

                Stream newStream = request.GetRequestStream();
                newStream.Write(reqData, 0, reqData.Length);
                // Closing the request stream completes the body before GetResponse waits for the
                // reply.
                newStream.Close();
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                    response = null;
                if (ex.Response != null)
                    ex.Response.Close();
            }
            if (response != null)
            {
                if (response.CharacterSet != null)
                {
                    Encoding encoding = response.CharacterSet.Length > 0 ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;
                    return DoResponse(response);
                }
                else
                {
                    response.Close();
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }




        //========================================结束Post


        private static string DoResponse(HttpWebResponse rsp)
        {
            string result = null;
            using (var stream = rsp.GetResponseStream())
            {
                Stream st_Response = stream;
                // ContentEncoding is an empty string when no Content-Encoding header came, so
                // neither check matches and the raw stream is read. gzip is tested first, and
                // deflate only when gzip is absent.
                bool zipped = rsp.ContentEncoding.ToLower().Contains("gzip");
                if (zipped)
                {
                    st_Response = new GZipStream(stream, CompressionMode.Decompress);
                }
                else
                {
                    bool deflated = rsp.ContentEncoding.ToLower().Contains("deflate");
                    if (deflated)
                    {
                        st_Response = new DeflateStream(stream, CompressionMode.Decompress);
                    }
                }
                // Disposing the reader also disposes the decompression wrapper around the response
                // stream.
                using (StreamReader sr = new StreamReader(st_Response, Encoding.UTF8))
                {
                    result = sr.ReadToEnd();
                }
            }

            return result;
        }

        #endregion
        #region 公共变量
        /// <summary>
        /// Writes Content plus a line break to fname under the current working directory, which can
        /// differ from the executable's folder. isappend true adds to the file and false replaces
        /// it. Any exception while opening or writing is swallowed, and the writer is closed
        /// afterwards if it was created.
        /// </summary>
        public static void writefile(string fname, string Content, bool isappend)
        {
            // The default encoder fallback writes characters outside gb2312 as replacement
            // characters.
            Encoding encoding = Encoding.GetEncoding("gb2312");
            // Joins with a backslash: fname "cfg.txt" with a working directory of C:\app gives
            // C:\app\cfg.txt.
            string path = Environment.CurrentDirectory + "\\" + fname;
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(path, isappend, encoding);
                sw.WriteLine(Content);
                sw.Flush();
            }
            catch
            {
            }
            if (sw != null)
            {
                sw.Close();
                sw.Dispose();
            }
        }
        /// <summary>
        /// Returns the whole file decoded as gb2312 and trimmed, or an empty string when the file
        /// is missing or cannot be read. Trimming removes the line break that writefile adds, so
        /// writefile("a.txt", "x", false) followed by readfile("a.txt") gives "x".
        /// </summary>
        public static string readfile(string fname)
        {
            Encoding encoding = Encoding.GetEncoding("gb2312");
            string path = Environment.CurrentDirectory + "\\" + fname;
            string r = "";
            if (File.Exists(path))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(path, encoding);
                    r = sr.ReadToEnd();
                }
                catch
                {
                }
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
            else
                r = "";
            return r.Trim();

        }
        #endregion
    }
}
