/*
 * Downloads a web page as text and offers helpers for cutting pieces out of it. GetHtml decodes
 * with the requested encoding, or GB2312 if that name is unknown. GetInside, search and Getzenze
 * return only the first match, or "" when nothing matches; Getpaichi and Gettihuan rewrite every
 * occurrence.
 */
using System;



using System.Text;

using System.Text.RegularExpressions;

using System.IO;

namespace Red_Spider_GetInside
{
    public class spider_Getinside
    {
        public static string GetHtml(string url, string bm)
        {

            System.Net.WebResponse Wrs = null;

            Stream smm = null;

            StreamReader Srd = null;

            System.Net.WebRequest request = System.Net.WebRequest.Create(url);

            try
            {

                Wrs = request.GetResponse();

                smm = Wrs.GetResponseStream();

                // An unknown encoding name makes GetEncoding throw, so the reader is rebuilt with
                // GB2312 instead of failing the call.
                try { Srd = new StreamReader(smm, Encoding.GetEncoding(bm)); }

                catch (Exception) { Srd = new StreamReader(smm, Encoding.GetEncoding("GB2312")); }

                return Srd.ReadToEnd();

            }

            finally
            {

                // Closes reader, stream and response whether reading succeeded or threw.
                if (Srd != null) Srd.Close();

                if (smm != null) smm.Close();

                if (Wrs != null) Wrs.Close();

            }

        }



        public static string GetInside(string Str, string StrStart, string StrEnd)//找出页面指定内部字符出现的第一次位置。

        {

            if (StrStart.Length == 0)

                return Str;

            int start, end;

            if (Str != null && Str.Length != 0)

            {


            }

            else

                return "";

            // Compares first occurrences only; a missing StrEnd gives -1, so this returns ""
            // already.
            if (Str.IndexOf(StrStart) >= Str.IndexOf(StrEnd))

                return "";

            if ((Str.IndexOf(StrStart) < 0) || (Str.IndexOf(StrEnd) < 0))

            {

                return "";

            }

            else

                start = Str.IndexOf(StrStart) + StrStart.Length;

            // Searching from start finds the first end marker after the opening one; e.g. "a[bc]d"
            // with "[" and "]" gives start 2, end 4, result "bc".
            end = Str.IndexOf(StrEnd, start);

            if ((start > 0) && (end > start))

                return Str.Substring(start, end - start);


            else
                return "";


        }

        public static string Getzenze(string Htmlcode, string zz)//找出页面内部所在标签内部字符中的第一次指定字符之后的字符。

        {



            // Example: zz "Price:" on "<b>Price:12</b>" matches "Price:12<", and the replacements
            // leave "12"; no match yields "".
            string pattern = zz + "[^>]+<";

            Regex reg = new Regex(pattern);

            Match mth = reg.Match(Htmlcode);

            return mth.Value.Replace(zz, "").Replace("<", "");



        }



        public static string Getpaichi(string Htmlcode, string paichu)//去除页面内部多余的字符并返回去除后的页面代码

        {

            return Htmlcode.Replace(paichu, "");

        }



        public static string Gettihuan(string Htmlcode, string ttq, string tth)//替换页面内部指定的字符并返回替换后的页面代码

        {

            return Htmlcode.Replace(ttq, tth);

        }

        public static string search(string a, string begin, string end)//网页
        {
            if (a != "" && begin != "")
            {
                try
                {
                    int start = a.IndexOf(begin);
                    // A missing begin or end makes IndexOf or Substring throw, so the catch
                    // returns "".
                    int stop = a.IndexOf(end, start);
                    string b = a.Substring(start, stop - start);
                    // The cut still starts with begin, so it is stripped here; e.g. "x<t>hi</t>"
                    // with "<t>" and "</t>" gives "hi".
                    b = b.Replace(begin, "");
                    return b;//这句话是得到截取完的值
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
    }
}
