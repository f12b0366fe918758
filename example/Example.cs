// The crawler's helpers at work: fetches a page, cuts out the text between two markers, checks the URL
// against a crawl pattern and its extension, and keeps the cut text in an INI file.
// Usage: mono example/bin/Example.exe URL ENCODING START-MARKER END-MARKER PATTERN
using System;
using System.IO;
using DordeTra;
using Red_Spider_GetInside;
using Spider_Global_variables;

class Example
{
    static void Main(string[] args)
    {
        string text = spider_Getinside.GetInside(spider_Getinside.GetHtml(args[0], args[1]), args[2], args[3]);
        Console.WriteLine("text: " + text);
        Global.URL = args[0];
        Global.BXBH = args[4];
        Console.WriteLine("matches " + Global.BXBH + ": " + (Melvefen_link.bxbh() == 1 ? "yes" : "no"));
        string extension = Path.GetExtension(new Uri(args[0]).AbsolutePath).TrimStart('.');
        Console.WriteLine("extension \"" + extension + "\": " + (!Melvefen_link.Compared(extension) ? "page" : Melvefen_link.Compared_jpg(extension) ? "resource" : "neither"));
        INIFILE ini = new INIFILE(Path.GetFullPath("example.ini"));
        ini.WriteValue("page", "text", text);
        Console.WriteLine("example.ini [page] text: " + ini.ReadValue("page", "text"));
    }
}
