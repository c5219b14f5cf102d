/*
 * Sends one HTTP GET or POST per call and returns the response body as a string, in blocking and
 * awaitable forms that take the same parameters. Every call builds its own HttpClient, copies any
 * given headers onto it and disposes it once the body is read, so calls share no connection or
 * header state. The status code is never checked: the body of an error reply is returned like any
 * other, and network failures surface as exceptions.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace WFmusic
{
    public class HttpHelper
    {
        public static string HttpPost(string url, string postData = null, string contentType = "application/json", Dictionary<string, string> headers = null)
        {
            // A null body is sent as empty content, because StringContent throws on null.
            postData = postData ?? "";
            using (var client = new HttpClient())
            {
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // Names that HttpClient treats as content headers, such as Content-Type,
                        // cannot be added here and make Add throw; use the contentType parameter
                        // for those.
                        client.DefaultRequestHeaders.Add(header.Key, header.Value);
                    }
                }
                using (var data = new StringContent(postData, Encoding.UTF8))
                {
                    if (contentType != null)
                    {
                        // Replaces StringContent's default text/plain; charset=utf-8 type. The
                        // value must be a bare media type like application/json, because a string
                        // with parameters such as a charset makes the MediaTypeHeaderValue
                        // constructor throw.
                        data.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                    }
                    // Blocking on Result wraps any failure in an AggregateException instead of
                    // surfacing the underlying HttpRequestException.
                    HttpResponseMessage response = client.PostAsync(url, data).Result;
                    string result = response.Content.ReadAsStringAsync().Result;
                    return result;
                }
            }
        }

        /// <summary>
        /// Awaitable form of HttpPost with the same defaults; failures propagate unwrapped through
        /// the await.
        /// </summary>
        public static async Task<string> HttpPostAsync(string url, string postData = null, string contentType = "application/json", Dictionary<string, string> headers = null)
        {
            postData = postData ?? "";
            using (var client = new HttpClient())
            {
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        client.DefaultRequestHeaders.Add(header.Key, header.Value);
                    }
                }
                using (var data = new StringContent(postData, Encoding.UTF8))
                {
                    if (contentType != null)
                    {
                        data.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                    }
                    var response = await client.PostAsync(url, data);
                    string result = await response.Content.ReadAsStringAsync();
                    return result;
                }
            }
        }

        public static string HttpGet(string url, string contentType = "application/json", Dictionary<string, string> headers = null, string refer = null)
        {
            using (var client = new HttpClient())
            {
                if (refer != null)
                {
                    // refer must be an absolute URI; otherwise the Uri constructor throws before
                    // any request is sent.
                    client.DefaultRequestHeaders.Referrer = new System.Uri(refer);
                }
                if (contentType != null)
                {
                    // The media type goes out as a request header literally named ContentType;
                    // pass null to send none. A caller header with the same name adds a second
                    // value rather than replacing it.
                    client.DefaultRequestHeaders.Add("ContentType", contentType);
                }
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        client.DefaultRequestHeaders.Add(header.Key, header.Value);
                    }
                }
                // Blocking on Result wraps failures in an AggregateException, as in HttpPost.
                HttpResponseMessage response = client.GetAsync(url).Result;
                string result = response.Content.ReadAsStringAsync().Result;
                return result;
            }
        }

        /// <summary>
        /// Awaitable form of HttpGet: refer and contentType are applied before the caller's
        /// headers, in the same order.
        /// </summary>
        public static async Task<string> HttpGetAsync(string url, string contentType = "application/json", Dictionary<string, string> headers = null, string refer = null)
        {
            using (var client = new HttpClient())
            {
                if (refer != null)
                {
                    client.DefaultRequestHeaders.Referrer = new System.Uri(refer);
                }
                if (contentType != null)
                {
                    client.DefaultRequestHeaders.Add("ContentType", contentType);
                }
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        client.DefaultRequestHeaders.Add(header.Key, header.Value);
                    }
                }
                var response = await client.GetAsync(url);
                string result = await response.Content.ReadAsStringAsync();
                return result;
            }
        }
    }
}
