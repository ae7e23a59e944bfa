/*
 * Drives the running site over HTTP as visitors and signed-in users, and checks what the module's
 * pages show after each step. Site comes from PINDNN_SITE and must end in a slash, since page
 * addresses are appended to it. Each instance keeps its own cookies, so a sign-in lasts for that
 * instance's later requests. A new SiteTests() therefore acts as a separate, signed-out visitor.
 * Post first reads the page to copy its hidden ASP.NET fields, then sends them back together with
 * the test's own fields.
 */
namespace ZaldaVia.PinDNN.Board.Tests
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using Xunit;

    // The module's jobs over HTTP, against the site that `bash site.sh test` serves.
    public class SiteTests
    {
        private static readonly string Site = Environment.GetEnvironmentVariable("PINDNN_SITE");

        private HttpClient client = new HttpClient(new HttpClientHandler() { CookieContainer = new CookieContainer() });

        [Fact]
        public void VisitorSeesRecentPinsAndNoLinks()
        {
            this.SignIn("pinner");
            this.AddPin("http://example.com/", "http://example.com/recent.png");

            // A new instance has no cookies, so this request comes from a signed-out visitor. That
            // visitor must see the recent pin but none of the signed-in links.
            var html = new SiteTests().Get(string.Empty);
            Assert.Contains("recent.png", html);
            Assert.DoesNotContain("FollowingPins", html);
            Assert.DoesNotContain("MyPins", html);
            Assert.DoesNotContain("RecentPins", html);
            Assert.DoesNotContain("AddPin", html);
        }

        [Fact]
        public void ModuleWithoutBoardIsNotConfigured()
        {
            Assert.Contains("<h2>Not Configured</h2>", this.Get("?mid=20"));
        }

        [Fact]
        public void SettingsListsGeneralAndSavingItMakesTheViewShowPins()
        {
            // The settings page of module 21 must offer General. Posting its Update button must
            // return the view with the board's heading and no pins.
            Assert.Contains(">General</option>", this.Get("?ctl=Settings&mid=21"));
            var html = this.Post("?ctl=Settings&mid=21", "Update", "Update");

            Assert.Contains("<h2>General</h2>", html);
            Assert.Contains("No pins found", html);
        }

        [Fact]
        public void AddPinLandsOnMyPinsAndSkipsAnEmptyUrl()
        {
            // The first AddPin has an empty URL and must store nothing. The second returns the
            // page the post lands on, which must show the My Pins link in bold.
            this.SignIn("adder");
            this.AddPin(string.Empty, "http://example.com/skipped.png");
            var html = this.AddPin("http://example.com/page", "http://example.com/added.png");

            Assert.Contains("font-weight:bold\">My Pins", html);
            Assert.Contains("<a href=\"http://example.com/page\" target=\"_new\"><img src=\"http://example.com/added.png\"", html);
            Assert.DoesNotContain("skipped.png", html);
        }

        [Fact]
        public void FollowingAUserShowsTheirPinsByDefault()
        {
            // A separate instance signs in as followed and adds a pin, leaving this instance's
            // follower session untouched. SignIn returns its own instance, which lets the calls be
            // chained.
            new SiteTests().SignIn("followed").AddPin("http://example.com/", "http://example.com/followed.png");
            this.SignIn("follower");
            Assert.DoesNotContain("followed.png", this.Get(string.Empty));
            this.Post(string.Empty, "FollowName", "followed", "Follow", "Follow");

            Assert.Contains("followed.png", this.Get(string.Empty));
        }

        [Fact]
        public void FetchImagesListsThePageImagesWithAbsoluteAddresses()
        {
            this.SignIn("fetcher");
            // __EVENTTARGET names the control whose postback ASP.NET runs, here FetchImages. The
            // module$ prefix is the naming container of the module's controls.
            var html = this.Post("?ctl=AddPin", "module$Url", Site + "dir/page.html?from=/a/b", "__EVENTTARGET", "module$FetchImages");

            // The expected addresses are the page's images resolved against the page address. A
            // root path lands under Site and a relative one under dir/. The query is ignored even
            // though it holds a path.
            Assert.Contains("src=\"" + Site + "img/root.png\"", html);
            Assert.Contains("src=\"" + Site + "dir/relative.png\"", html);
            Assert.Contains("src=\"http://example.com/absolute.png\"", html);
            Assert.Contains("src=\"http://example.com/scheme.png\"", html);
        }

        [Fact]
        public void FetchImagesReportsWhatItCannotLoadAndLoadsOnlyHttpPages()
        {
            this.SignIn("misfetcher");
            var file = new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), "../../../page.html").LocalPath;
            // The three inputs are an address with no scheme, an HTTP address on port 1 of the
            // loopback host, and a local file path. Post throws on an error status, so each must
            // still give a working page, just without a fetched image.
            foreach (var url in new[] { "127.0.0.1/dir/page.html", "http://127.0.0.1:1/", file })
            {
                Assert.DoesNotContain("fetched-image", this.Post("?ctl=AddPin", "module$Url", url, "__EVENTTARGET", "module$FetchImages"));
            }
        }

        [Fact]
        public void PinWithoutHttpUrlLinksToHash()
        {
            this.SignIn("scripter");
            var html = this.AddPin("javascript:alert(1)", "http://example.com/script.png");

            Assert.Contains("<a href=\"#\" target=\"_new\"><img src=\"http://example.com/script.png\"", html);
        }

        [Fact]
        public void RecentPinOfAnUnknownUserStillShows()
        {
            // This instance sets module 22's board and adds the pin without ever signing in, so
            // the pin's author is no known user. The view must still list the pin.
            this.Post("?ctl=Settings&mid=22", "Update", "Update");
            this.Post("?ctl=AddPin&mid=22", "module$Url", "http://example.com/", "module$ImageUrl", "http://example.com/unknown.png", "__EVENTTARGET", "module$cmdUpdate");

            Assert.Contains("unknown.png", this.Get("?mid=22"));
        }

        private string Get(string query)
        {
            return this.client.GetStringAsync(Site + "Default.aspx" + query).Result;
        }

        // Posts the page back with its hidden fields and the given name/value pairs.
        private string Post(string query, params string[] fields)
        {
            // Collects hidden fields such as the view state from the page a GET returns. The regex
            // needs name, id and value in that order, and values are HTML-decoded because the
            // markup encodes them.
            var form = Regex.Matches(this.Get(query), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Fields come in name/value pairs and replace or add to the hidden ones. An odd count
            // throws at fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }

            var response = this.client.PostAsync(Site + "Default.aspx" + query, new FormUrlEncodedContent(form)).Result;
            return response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        // Chooses the board of the page's module, then signs in.
        private SiteTests SignIn(string name)
        {
            this.Post("?ctl=Settings", "Update", "Update");
            this.Post(string.Empty, "SignInName", name, "SignIn", "Sign in");
            return this;
        }

        private string AddPin(string url, string imageUrl)
        {
            return this.Post("?ctl=AddPin", "module$Url", url, "module$ImageUrl", imageUrl, "module$Description", "a pin", "__EVENTTARGET", "module$cmdUpdate");
        }
    }
}
