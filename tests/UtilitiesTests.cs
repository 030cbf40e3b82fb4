/*
 * Checks helpers from the common utilities library: birthday and string-length checks, a screen
 * scraper run against a local HTTP server, and codes built from a name and an RPN formula.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorvoRia.Common.Utilities;
using Xunit;

namespace QuizMaster.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IsBirthdayComparesDayAndMonthOnly()
        {
            // 1980 is a leap year, so this date is valid even when today is 29 February.
            Assert.True(DateUtils.IsBirthday(new DateTime(1980, DateTime.Today.Month, DateTime.Today.Day)));
            Assert.False(DateUtils.IsBirthday(DateTime.Today.AddDays(1)));
        }

        [Fact]
        public void CheckLengthRangeIncludesBothBounds()
        {
            StringUtils stringUtils = new StringUtils();
            // Both ends of the 3 to 5 range pass, while one character short or one over fails.
            Assert.True(stringUtils.CheckLengthRange("abc", 3, 5));
            Assert.True(stringUtils.CheckLengthRange("abcde", 3, 5));
            Assert.False(stringUtils.CheckLengthRange("ab", 3, 5));
            Assert.False(stringUtils.CheckLengthRange("abcdef", 3, 5));
        }

        [Fact]
        public void ScreenScraperReadsAPageAndItsMatches()
        {
            const string page = "<html><title>Quiz\nNight</title><b>one</b> and <b>two</b></html>";
            // Binding to port 0 lets the system pick a free port; the listener is stopped so
            // HttpListener can take that port.
            TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)portFinder.LocalEndpoint).Port + "/";
            portFinder.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            Thread serving = new Thread(delegate ()
            {
                // Serves three requests and then ends; the Join below waits up to five seconds for
                // that.
                for (int i = 0; i < 3; i++)
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            serving.Start();

            ScreenScraper scraper = new ScreenScraper(url);
            string source = scraper.GetCompleteSource();
            Assert.Equal(page, source);
            // The match keeps both delimiters and runs across the newline inside the title.
            Assert.Equal("<title>Quiz\nNight</title>", scraper.GetSourceByRegEx("<title>", "</title>"));
            // Only the text between the > and < bounding each match is returned.
            Assert.Equal(new string[] { "one", "two" }, scraper.GetTextMatches(source, "<b>", "</b>", ">", "<"));
            // A third request needs a connection that the first two gave back.
            Assert.Equal(page, scraper.GetCompleteSource());
            serving.Join(5000);
            server.Stop();

            // Nothing listens on port 1, and the failed request yields an empty string rather than
            // an exception.
            Assert.Equal("", new ScreenScraper("http://127.0.0.1:1/").GetCompleteSource());
        }

        [Fact]
        public void RPNCodesMatchTheirNameOnly()
        {
            const string formula = "Key 7 * c + i + 99991 %";
            string code = RPNUtilities.GenerateRPNCode("Ada Lovelace", formula);

            // Codes are five digits, and the same name and formula always give the same code.
            Assert.Matches(@"^\d{5}$", code);
            Assert.Equal(code, RPNUtilities.GenerateRPNCode("Ada Lovelace", formula));
            Assert.True(RPNUtilities.ValidateRPNCode("Ada Lovelace", formula, code));
            Assert.False(RPNUtilities.ValidateRPNCode("Ada Byron", formula, code));
            Assert.False(RPNUtilities.ValidateRPNCode("Ada Lovelace", formula, "WRONG"));
            // With the default setting this changed name still produces the same code; passing
            // false as the third argument makes it differ.
            Assert.Equal(code, RPNUtilities.GenerateRPNCode("Ada LXYZelace", formula));
            Assert.NotEqual(code, RPNUtilities.GenerateRPNCode("Ada LXYZelace", formula, false));
        }
    }
}
