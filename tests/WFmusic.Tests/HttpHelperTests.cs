/*
 * Checks HttpHelper against a LoopbackServer. The sync and async GET must pass the referer and
 * extra headers and return the body. The sync and async POST must send the body with its content
 * type, which defaults to application/json. A 500 reply must still yield its body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace WFmusic.Tests
{
    public class HttpHelperTests
    {
        [Fact]
        public async Task GetSendsRefererAndHeadersAndReturnsBody()
        {
            using (var server = new LoopbackServer { Reply = "歌单" })
            {
                var headers = new Dictionary<string, string> { { "X-Token", "abc" } };

                Assert.Equal("歌单", HttpHelper.HttpGet(server.Url, headers: headers, refer: "http://127.0.0.1/from"));
                Assert.Equal("http://127.0.0.1/from", server.Headers["Referer"]);
                Assert.Equal("abc", server.Headers["X-Token"]);

                // The referer differs from the sync call's so the assertions below prove these
                // headers came from the async request, since the server keeps only the latest
                // request's headers.
                Assert.Equal("歌单", await HttpHelper.HttpGetAsync(server.Url, headers: headers, refer: "http://127.0.0.1/async"));
                Assert.Equal("http://127.0.0.1/async", server.Headers["Referer"]);
                Assert.Equal("abc", server.Headers["X-Token"]);
            }
        }

        [Fact]
        public async Task PostSendsBodyWithItsContentType()
        {
            using (var server = new LoopbackServer { Reply = "ok" })
            {
                // No content type is passed, so the assertion on Content-Type checks the default.
                Assert.Equal("ok", HttpHelper.HttpPost(server.Url, "{\"keyword\":\"香\"}"));
                Assert.Equal("{\"keyword\":\"香\"}", server.Body);
                Assert.Equal("application/json", server.Headers["Content-Type"]);

                Assert.Equal("ok", await HttpHelper.HttpPostAsync(server.Url, "keyword=香", "text/plain"));
                Assert.Equal("keyword=香", server.Body);
                Assert.Equal("text/plain", server.Headers["Content-Type"]);
            }
        }

        [Fact]
        public void ErrorStatusStillReturnsBody()
        {
            using (var server = new LoopbackServer { Status = 500, Reply = "server error" })
            {
                Assert.Equal("server error", HttpHelper.HttpGet(server.Url));
            }
        }
    }
}
