/*
 * End-to-end tests that drive Search.aspx over real HTTP against an index built from
 * tests/docs.tsv. Each test reads the returned HTML with regexes, checking the result count,
 * result links, highlight tags, the paging bar, the postback redirect and the error page. One
 * SiteFixture instance is shared by every test in SiteTests, so the site starts once and is
 * stopped when the class finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// Indexes tests/docs.tsv with the indexer stand-in and starts the site with the README's start script.
public class SiteFixture : IDisposable
{
    /// <summary>
    /// Four folders up from the test binaries' folder, so output three levels under tests resolves
    /// to the folder holding tests/docs.tsv and start.sh.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    /// <summary>
    /// Redirects are not followed so tests can read the 302 status and its Location header
    /// themselves.
    /// </summary>
    public readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(2) };

    public SiteFixture()
    {
        // Runs before the site starts so the page finds an index; the indexer opens with
        // OpenMode.CREATE, replacing any earlier index in Root/index.
        Indexer.Main(new[] { Path.Combine(Root, "tests/docs.tsv"), Path.Combine(Root, "index") });
        int port = FreePort();
        // Two separate free ports, passed to start.sh as PORT and FCGI_PORT environment variables.
        Script("start", "PORT=" + port + " FCGI_PORT=" + FreePort());
        Client.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
        // Polls every half second; connection errors are swallowed until two minutes have passed,
        // then rethrown.
        for (DateTime end = DateTime.Now.AddMinutes(2); ; Thread.Sleep(500))
        {
            try { if (Client.GetAsync("").Result.StatusCode == HttpStatusCode.OK) break; }
            catch (Exception) { if (DateTime.Now > end) throw; }
        }
    }

    public static int FreePort()
    {
        // Port 0 makes the OS pick an unused port, which is released again so another process can
        // bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static void Script(string arg, string env)
    {
        // sh -c lets the environment assignments prefix the script call; WaitForExit returns once
        // the script itself ends.
        Process.Start(new ProcessStartInfo("sh", "-c \"" + env + " ./start.sh " + arg + "\"") { WorkingDirectory = Root, UseShellExecute = false }).WaitForExit();
    }

    public void Dispose() { Script("stop", ""); }
}

public class SiteTests : IClassFixture<SiteFixture>
{
    readonly HttpClient client;
    public SiteTests(SiteFixture site) { client = site.Client; }

    string Get(string url) { return client.GetStringAsync(url).Result; }
    string Search(string start) { return Get("Search.aspx?so=" + Uri.EscapeDataString("搜索引擎") + "&start=" + start); }
    /// <summary>
    /// Result links are the only absolute http anchors the tests rely on.
    /// </summary>
    static string[] Urls(string page) { return Regex.Matches(page, "<a href=\"(http://[^\"]+)\">").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(); }
    /// <summary>
    /// The page links and the 当前页 marker in page order, joined with spaces.
    /// </summary>
    static string Paging(string page) { return string.Join(" ", Regex.Matches(page, "start=\\d+\">\\[\\d+\\]|当前页").Cast<Match>().Select(m => m.Value)); }

    [Fact]
    public void SearchFindsAndHighlights()
    {
        string page = Search("");
        // Twenty-one matches mean pages of 10, 10 and 1 results at start 0, 10 and 20.
        Assert.Contains("找到约 <b>21</b> 篇关于 <b>搜索引擎</b>", page);
        Assert.Equal(10, Urls(page).Length);
        Assert.Contains("<a href=\"http://example.com/1\"><font color=\"red\">搜索引擎</font>第1讲</a>", page);
        Assert.Contains("<font color=\"red\">搜索引擎</font>怎样建立索引", page);
    }

    [Fact]
    public void PagingShowsTheRightRows()
    {
        string first = Search("");
        string second = Search("10");
        Assert.Equal(10, Urls(second).Length);
        Assert.Empty(Urls(first).Intersect(Urls(second)));
        // On the second page the bar shows pages 1 and 3 with the current marker between them.
        Assert.Equal("start=0\">[1] 当前页 start=20\">[3]", Paging(second));
        // A start past the end lands on the last page, start 20, with its single result.
        string pastEnd = Search("999");
        Assert.Single(Urls(pastEnd));
        Assert.Equal("start=0\">[1] start=10\">[2] 当前页", Paging(pastEnd));
        // A start that is not a number behaves as 0 and gives the first page.
        Assert.Equal(Urls(first), Urls(Search("abc")));
        Assert.Equal("当前页 start=10\">[2] start=20\">[3]", Paging(Search("abc")));
    }

    [Fact]
    public void NoSearchAndNoMatch()
    {
        // An empty query shows neither a result count nor the no-results message.
        string empty = Get("Search.aspx?so=");
        Assert.DoesNotContain("找到约", empty);
        Assert.DoesNotContain("抱歉", empty);
        Assert.Contains("抱歉,没有找到相关结果", Get("Search.aspx?so=" + Uri.EscapeDataString("天气")));
    }

    [Fact]
    public void SearchBoxRedirectsToTheQuery()
    {
        string page = Get("Search.aspx");
        // Reads ASP.NET's hidden fields from the HTML-decoded page so the posted form passes
        // view-state and event validation.
        Func<string, string> hidden = name => WebUtility.HtmlDecode(Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
        HttpResponseMessage response = client.PostAsync("Search.aspx", new FormUrlEncodedContent(new Dictionary<string, string> {
            { "__VIEWSTATE", hidden("__VIEWSTATE") }, { "__EVENTVALIDATION", hidden("__EVENTVALIDATION") },
            { "__EVENTTARGET", "ButtonSearch" }, { "Textbox1", "中文 分词" }, { "Button1", "搜索" } })).Result;
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        // HttpUtility.UrlEncode writes the space as +, and the redirect must match that form.
        Assert.Equal("/Search.aspx?so=" + System.Web.HttpUtility.UrlEncode("中文 分词"), response.Headers.Location.OriginalString);
    }

    [Fact]
    public void RefusedRequestOrFailedSearchEndsOnTheErrorPage()
    {
        // Markup in the query string is refused, and the site redirects to ShowErr.aspx, whose
        // page carries the error text.
        HttpResponseMessage response = client.GetAsync("Search.aspx?so=%3Cscript%3E").Result;
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.StartsWith("/ShowErr.aspx", response.Headers.Location.OriginalString);
        Assert.Contains("处理您的请求时出错了", Get(response.Headers.Location.OriginalString.Substring(1)));
        // A query with no words cannot be parsed: the search fails and the error page says so.
        response = client.GetAsync("Search.aspx?so=" + Uri.EscapeDataString("，。")).Result;
        Assert.StartsWith("/ShowErr.aspx", response.Headers.Location.OriginalString);
    }
}
