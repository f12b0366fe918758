/*
 * Tests INIFILE against a fresh file in the temp folder. They expect a rewritten key to keep one
 * line with its later value, section and key names to match regardless of case, a missing key to
 * read as "", and exact file text. An empty path must make both reading and writing throw.
 */
using System;
using System.IO;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void WrittenValuesReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
        INIFILE ini = new INIFILE(path);
        ini.WriteValue("spider", "url", "http://127.0.0.1/");
        ini.WriteValue("页面", "开始", "<div>");
        // Same section and key as the first write, so the expected file text holds a single url
        // line with this later value.
        ini.WriteValue("spider", "url", "http://localhost/a");
        // Differs from spider only in case, yet the expected text puts bm inside the existing
        // [spider] section rather than a new one.
        ini.WriteValue("SPIDER", "bm", "gb2312");
        Assert.Equal("http://localhost/a", ini.ReadValue("spider", "url"));
        Assert.Equal("<div>", ini.ReadValue("页面", "开始"));
        Assert.Equal("gb2312", ini.ReadValue("Spider", "BM"));
        Assert.Equal("", ini.ReadValue("spider", "absent"));
        Assert.Equal("[spider]\nurl=http://localhost/a\nbm=gb2312\n[页面]\n开始=<div>\n", File.ReadAllText(path));
        File.Delete(path);
    }

    [Fact]
    public void EmptyPathIsRefused()
    {
        INIFILE ini = new INIFILE("");
        // The message must match exactly, so the same refusal covers both calls before any file is
        // touched.
        Assert.Equal("没有设置路径", Assert.Throws<Exception>(() => ini.WriteValue("a", "b", "c")).Message);
        Assert.Equal("没有设置路径", Assert.Throws<Exception>(() => ini.ReadValue("a", "b")).Message);
    }
}
