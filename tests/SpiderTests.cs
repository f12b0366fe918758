/*
 * Tests the crawler helpers. GetHtml is run against a local HttpListener serving GB2312 bytes, the
 * string-cutting helpers against a fixed page, and the extension checks and crawl pattern through
 * the static fields of Global.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
using DordeTra;
using Red_Spider_GetInside;
using Spider_Global_variables;
using Xunit;

public class SpiderTests
{
    [Fact]
    public void GetHtmlDecodesTheNamedEncodingOrGb2312()
    {
        string url = "http://127.0.0.1:" + SiteFixture.FreePort() + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // Answers exactly three requests, one for each GetHtml call below, each with the same
        // GB2312 bytes and a Content-Length.
        Task.Run(() =>
        {
            for (int i = 0; i < 3; i++)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] page = Encoding.GetEncoding("GB2312").GetBytes("<p>网络爬虫</p>");
                context.Response.ContentLength64 = page.Length;
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
        });
        Assert.Equal("<p>网络爬虫</p>", spider_Getinside.GetHtml(url, "gb2312"));
        // An unknown encoding name still yields correctly decoded text, so GetHtml falls back to
        // GB2312.
        Assert.Equal("<p>网络爬虫</p>", spider_Getinside.GetHtml(url, "no-such-encoding"));
        // A third fetch times out unless the first two gave their connections back.
        Assert.Equal("<p>网络爬虫</p>", spider_Getinside.GetHtml(url, "gb2312"));
        listener.Stop();
    }

    [Fact]
    public void CuttingAndCleaning()
    {
        string page = "<h1>标题</h1><p>作者：张三<br>正文</p>";
        Assert.Equal("标题", spider_Getinside.GetInside(page, "<h1>", "</h1>"));
        // A missing start marker, or an end marker found only before the start, gives "".
        Assert.Equal("", spider_Getinside.GetInside(page, "<h2>", "</h1>"));
        Assert.Equal("", spider_Getinside.GetInside(page, "<p>", "<h1>"));
        // search keeps any markup between the markers, here the <br>.
        Assert.Equal("作者：张三<br>正文", spider_Getinside.search(page, "<p>", "</p>"));
        Assert.Equal("", spider_Getinside.search(page, "<h2>", "</p>"));
        Assert.Equal("", spider_Getinside.search(page, "<p>", "</h2>"));
        // The value after the label, stopping before the following tag.
        Assert.Equal("张三", spider_Getinside.Getzenze(page, "作者："));
        Assert.Equal("", spider_Getinside.Getzenze(page, "来源："));
        // Getpaichi deletes the given string; Gettihuan below swaps one string for another.
        Assert.Equal("<h1>标题</h1><p>作者：张三正文</p>", spider_Getinside.Getpaichi(page, "<br>"));
        Assert.Equal("<h1>标题</h1><p>作者：李四<br>正文</p>", spider_Getinside.Gettihuan(page, "张三", "李四"));
    }

    [Fact]
    public void ExtensionsTellPagesFromResources()
    {
        // Example.cs reads these as: Compared false means a page, otherwise Compared_jpg true
        // means a resource, else neither. So html and "" count as pages, jpg as a resource, and
        // xyz as neither.
        Assert.False(Melvefen_link.Compared("html"));
        Assert.True(Melvefen_link.Compared("jpg"));
        Assert.False(Melvefen_link.Compared(""));
        Assert.True(Melvefen_link.Compared("xyz"));
        Assert.False(Melvefen_link.Compared_jpg("html"));
        Assert.True(Melvefen_link.Compared_jpg("jpg"));
        Assert.True(Melvefen_link.Compared_jpg(""));
        Assert.False(Melvefen_link.Compared_jpg("xyz"));
    }

    [Fact]
    public void CrawlPatternMatchesTheUrl()
    {
        // bxbh matches Global.URL against the regex in Global.BXBH, giving 1 on a match and 2
        // otherwise; both fields are static, so other tests setting them share this state.
        Global.BXBH = @"/news/\d+\.html$";
        Global.URL = "http://127.0.0.1/news/12.html";
        Assert.Equal(1, Melvefen_link.bxbh());
        Global.URL = "http://127.0.0.1/about.html";
        Assert.Equal(2, Melvefen_link.bxbh());
    }
}
