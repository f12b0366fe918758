/*
 * Sorts file suffixes against two fixed lists and tests a global URL against a global regex
 * pattern. Each suffix is compared exactly as given, with no dot and no case folding, so callers
 * must extract it first. The three checks share no state.
 */
using Spider_Global_variables;
using System.Text.RegularExpressions;

namespace DordeTra
{
    public class Melvefen_link
    {
          #region 后缀比较
        /// <summary>
        /// Returns false for an empty suffix or a listed page extension and true for anything else.
        /// Matching is case-sensitive, so "HTML" returns true while "html" returns false. A null
        /// argument falls to default and returns true.
        /// </summary>
        public static bool Compared(string file)
        {
            switch (file)
            {
                case "":
                    return false;
                case "html":
                    return false;
                case "htm":
                    return false;
                case "jsp":
                    return false;
                case "asp":
                    return false;
                case "aspx":
                    return false;
                case "php":
                    return false;
                case "shtml":
                    return false;               
                default:
                    return true;
            }          
        }

        public static bool Compared_jpg(string file)
        {
            // An empty suffix counts as a match here, which is the opposite of Compared, where it
            // returns false.
            if (file == "")
            {
                return true;
            }

            switch (file)
            {
              
                case "jpg":
                    return true;
                case "gif":
                    return true;
                case "bmp":
                    return true;
                case "js":
                    return true;
                case "png":
                    return true;
                // Only "PDF" and "ZIP" have uppercase cases, so "JPG" or "Zip" reach default and
                // return false.
                case "PDF":
                    return true;
                case "pdf":
                    return true;
                case "swf":
                    return true;
                case "psd":
                    return true;
                case "mp4":
                    return true;
                case "mpg4":
                    return true;
                case "mp3":
                    return true;
                case "rm":
                    return true;
                case "rmvb":
                    return true;
                case "wav":
                    return true;
                case "doc":
                    return true;
                case "xls":
                    return true;
                case "awd":
                    return true;
                case "exe":
                    return true;
                case "rar":
                    return true;
                case "zip":
                    return true;
                case "ZIP":
                    return true;
                case "css":
                    return true;
                case "ico":
                    return true;
                default:
                    return false;
            }
        }

        #endregion
        #region 爬行参数
        /// <summary>
        /// Yields 1 when the text of Global.URL matches the pattern in Global.BXBH, and 2
        /// otherwise. Both values are read on each call, and Regex.IsMatch throws if either string
        /// is null.
        /// </summary>
        public static int bxbh()
        {
            if (Regex.IsMatch(Global.URL.ToString(), Global.BXBH))
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
          #endregion
    }
}
