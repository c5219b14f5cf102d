/*
 * Checks HttpUtils against a LoopbackServer. DoGet must unpack gzip replies, hand back the
 * Location of a 302 when redirects are off, send referer, header and cookie, and return an empty
 * string on an error status. DoPost must send a UTF-8 body and cookie, and writefile and readfile
 * must round-trip Chinese text.
 */
using System;
using System.IO;
using Xunit;

namespace WFmusic.Tests
{
    public class HttpUtilsTests
    {
        [Fact]
        public void DoGetDecodesGzipReply()
        {
            using (var server = new LoopbackServer { Reply = "西瓜音乐", Gzip = true })
            {
                Assert.Equal("西瓜音乐", HttpUtils.DoGet(server.Url));
            }
        }

        [Fact]
        public void DoGetWithoutRedirectHandsBackLocation()
        {
            using (var server = new LoopbackServer { Status = 302, Location = "http://127.0.0.1/next" })
            {
                // With false, DoGet is expected not to follow the 302, so the out value holds the
                // Location header.
                HttpUtils.DoGet(server.Url, out string header, false);
                Assert.Equal("http://127.0.0.1/next", header);
            }
        }

        [Fact]
        public void DoGetSendsRefererHeaderAndCookie()
        {
            using (var server = new LoopbackServer { Reply = "ok" })
            {
                // The extra header goes in as one name=value string, X-Token=abc, and must arrive
                // as a header named X-Token.
                Assert.Equal("ok", HttpUtils.DoGet(server.Url, "", "", "http://127.0.0.1/from", "", "X-Token=abc", "uid=7"));
                Assert.Equal("http://127.0.0.1/from", server.Headers["Referer"]);
                Assert.Equal("abc", server.Headers["X-Token"]);
                Assert.Equal("uid=7", server.Headers["Cookie"]);
            }
        }

        [Fact]
        public void DoPostSendsUtf8BodyAndCookie()
        {
            using (var server = new LoopbackServer { Reply = "ok" })
            {
                Assert.Equal("ok", HttpUtils.DoPost(server.Url, "text/plain; charset=utf-8", "", "", "", "", "uid=7", "歌名=稻香"));
                Assert.Equal("歌名=稻香", server.Body);
                Assert.Equal("uid=7", server.Headers["Cookie"]);
            }
        }

        [Fact]
        public void ErrorStatusGivesEmptyString()
        {
            using (var server = new LoopbackServer { Status = 404, Reply = "missing" })
            {
                // Unlike HttpHelper, which returns the body of a 500, this expects a 404 to give
                // an empty string rather than the reply text.
                Assert.Equal("", HttpUtils.DoGet(server.Url));
            }
        }

        [Fact]
        public void WriteFileAndReadFileKeepChineseText()
        {
            string before = Environment.CurrentDirectory;
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // writefile and readfile take a bare file name, so the test switches the current
            // directory to a fresh temp folder and restores it afterwards.
            Environment.CurrentDirectory = folder;
            string name = "songs.txt";
            try
            {
                HttpUtils.writefile(name, "西瓜", false);
                // Append is true, and the expected text shows the two writes read back separated
                // by one Environment.NewLine.
                HttpUtils.writefile(name, "音乐", true);
                Assert.Equal("西瓜" + Environment.NewLine + "音乐", HttpUtils.readfile(name));
                // A file that doesn't exist is expected to read as an empty string.
                Assert.Equal("", HttpUtils.readfile("missing.txt"));
            }
            finally
            {
                Environment.CurrentDirectory = before;
                File.Delete(folder + "\\" + name);
                Directory.Delete(folder);
            }
        }
    }
}
