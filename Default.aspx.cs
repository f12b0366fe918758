/*
 * Runs a full-text search over the Lucene index in the site's "index" folder for the "so" request
 * value and exposes the results for data binding. On the first request Page_Load calls search,
 * which turns the term into boosted keywords, fetches one page of up to ten hits starting at the
 * "start" value, and fills Results with highlighted titles and content. search also sets total,
 * startAt and duration, which Summary and Paging read, so those properties are meaningful only
 * after search has run. The button handlers redirect to Search.aspx with the typed text as the new
 * "so" value.
 */
using System;  
using System.Collections.Generic;  
using System.Data;  
using System.Text;  
using System.Web;  
using System.Web.Security;  
using System.Web.UI;  
using System.Web.UI.HtmlControls;  
using System.Web.UI.WebControls;  
using System.Web.UI.WebControls.WebParts;  
              
using Lucene.Net.Analysis.KTDictSeg;  
using Lucene.Net.Documents;  
using Lucene.Net.Search;  
using Lucene.Net.QueryParsers;  
using KTDictSeg.HighLight;  
  
  
public partial class _Default : System.Web.UI.Page   
{  
    public static int _nIndex = 0;  
    public static string[] temp = new string[100000];  
     /// <summary>
     /// One row per hit on the current page, with the four columns that search adds.
     /// </summary>
     protected DataTable Results = new DataTable();  
     protected DataSet Results_set = new DataSet();   
     /// <summary>
     /// Page size; it also drives pageCount, lastPageStartsAt and the offsets in the paging links.
     /// </summary>
     private readonly int maxResults = 10;  
       
    //Searching  
      
    protected void Page_Load(object sender, EventArgs e)  
    {  
         if (!IsPostBack)  
        {  
            this.Page.RegisterHiddenField(postEventSourceID, "ButtonSearch");  
            if (!IsPostBack && Query != null)  
            {  
                // search has to run before DataBind so that bound expressions see the filled
                // Results, total and paging state.
                search();  
                DataBind();  
            }  
        }   
    }  
    //搜索字段  
    protected string Query  
    { get  
        {   
            // A missing key already gives null and an empty value is mapped to null here, so
            // callers only need to test for null.
            string q = Request.Params["so"];  
            if (q == String.Empty)   
            {  
                return null;  
            }  
            else  
            { return q; }  
        }  
    }  
    /// <summary>  
    /// 表示是在哪一个项目里面搜索的一个字段  
    /// </summary>  
    public string TYPE  
    {  
        get   
        {  
            // Follows the same empty-to-null rule as Query, for the "t" parameter.
            string t = Request.Params["t"];  
            if (t == String.Empty)  
            {  
                return null;  
            }  
            else { return t; }  
        }  
    }  
    /// <summary>  
    /// 表示搜索的是哪一个栏目  
    /// </summary>  
    public string PAGE  
    {  
        get  
        {  
            string p = Request.Params["p"];  
            if (p == String.Empty)  
            {  
                return null;  
            }  
            else { return p; }  
        }  
    }  
    /// <summary>  
    /// 表示搜索的ID  
    /// </summary>  
    public string PID  
    {  
        get  
        {  
            string pid = Request.Params["i"];  
            if (pid == String.Empty)  
            {  
                return null;  
            }  
            else { return pid; }  
        }  
    }  
      
    /// <summary>  
    /// 2012-7-22 带参数的 页面跳转   
    /// </summary>  
    #region   
    private int initStartAt()  
    {  
        // Clamps "start" to a valid offset: a negative value gives 0, and a value at or past
        // total-1 jumps to the last page's first item. For example, total 25 and start 40 give 20.
        // A missing value converts to 0, and a non-numeric one throws and falls back to 0. total
        // must already be set, which search does before calling this.
        try  
        {  
            int at = Convert.ToInt32(Request.Params["start"]);  
            if (at < 0) { return 0; }  
            if (at >= total - 1) { return lastPageStartsAt; }  
            return at;  
        }  
        catch { return 0; }  
    }  
    /// <summary>
    /// Zero-based index of the last page: total 25 gives 24/10 = 2, so pages 0 to 2. With total 0,
    /// integer division of -1 by 10 truncates to 0.
    /// </summary>
    private int pageCount  
    {  
        get  
        {   
            //0-9 is first page   
            return (total - 1) / maxResults;   
        }   
    }   
    /// <summary>
    /// Offset of the last page's first hit; for total 25 this is 2*10 = 20.
    /// </summary>
    private int lastPageStartsAt   
    {   
        get   
        {   
            return pageCount * maxResults;   
        }   
    }   
    private int smallerOf(int first, int second)   
    {   
        return (first < second) ? first : second;   
    }   
    #endregion  
      
      
    /// <summary>  
    /// 赋值  
    /// </summary>  
    private IndexSearcher[] se;   
    /// <summary>
    /// startAt is the zero-based offset of the first hit shown. fromItem and toItem are the 1-based
    /// range, so startAt 20 with total 25 gives 21 to 25.
    /// </summary>
    private int startAt = 0;   
    private int fromItem;   
    private int toItem;     
    private int total = 0;   
    private TimeSpan duration;   
      
     
     private void search()  
     {  
         IndexSearcher searcher = null;  
         try  
         {  
             _nIndex = 0;  
             DateTime start = DateTime.Now;   
             // The index is opened on every request and closed either at the end of the search or
             // in the catch block.
             string path = Server.MapPath("index");  
             searcher = new IndexSearcher(path);  
             // The parser receives the boosted "word^N.0" string instead of the raw term, with
             // J_msgContent_bai as the default field.
             string querystr = GetKeyWordsSplitBySpace(Query, new Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer());  
             // query contents  
             QueryParser queryparser = new QueryParser("J_msgContent_bai", new Lucene.Net.Analysis.KTDictSeg.KTDictSegAnalyzer(true));  
             Query query = queryparser.Parse(querystr);  
  
             // The columns are added on each call, which works because search runs once per page
             // instance.
             Results.Columns.Add("J_title_bai", typeof(string));  
             Results.Columns.Add("J_msgContent_bai", typeof(string));  
             Results.Columns.Add("J_URL_bai", typeof(string));  
             Results.Columns.Add("J_addtime_bai",typeof(string));  
             Hits hits = searcher.Search(query);  
             // Counts all matching hits, not only those on this page.
             total = hits.Length();   
             //HighLight  
             SimpleHTMLFormatter formatter = new SimpleHTMLFormatter("<font color=\"red\">", "</font>");  
             // Two highlighters are used so that titles and content can use different fragment
             // sizes, set inside the loop.
             Highlighter highlighter = new Highlighter(formatter, new KTDictSegTokenizer());  
             SimpleHTMLFormatter formatter2 = new SimpleHTMLFormatter("<font color=\"red\">", "</font>");  
             Highlighter highlighter2 = new Highlighter(formatter2, new KTDictSegTokenizer());  
  
             startAt = initStartAt();  
             // Takes at most maxResults hits from startAt; for example, startAt 20 with total 25
             // stops after index 24.
             for (int i = startAt; i < smallerOf(total, maxResults + startAt); i++)  
             {  
                   
                 Document doc = hits.Doc(i);  
                 DataRow row = Results.NewRow();   
                 //results   
                 row["J_title_bai"] = doc.Get("J_title_bai");   
                 highlighter2.FragmentSize = 30;  
                 highlighter.FragmentSize = 100;  
                 row["J_title_bai"] = highlighter2.GetBestFragment(querystr, row["J_title_bai"].ToString());  
                 // When no title fragment comes back, the plain title is shown instead, cut to 30
                 // characters plus "..." if it is longer than 31.
                 if (row["J_title_bai"].ToString() == "")  
                 {  
                     if (doc.Get("J_title_bai").Length > 31)  
                     {  
                         row["J_title_bai"] = doc.Get("J_title_bai").Substring(0, 30)+"...";   
                     }  
                     else {  
                         row["J_title_bai"] = doc.Get("J_title_bai");   
                     }  
                 }  
                 row["J_URL_bai"] = doc.Get("J_URL_bai");  
                 row["J_addtime_bai"] = doc.Get("J_addtime_bai");  
                 row["J_msgContent_bai"] = doc.Get("J_msgContent_bai");  
                 // The content is replaced by its best fragment only; unlike the title, it has no
                 // fallback text.
                 row["J_msgContent_bai"] = highlighter.GetBestFragment(querystr, row["J_msgContent_bai"].ToString());  
                 Results.Rows.Add(row);  
              }  
             searcher.Close();   
             duration = DateTime.Now - start;   
             fromItem = startAt + 1;  
             toItem = smallerOf(startAt + maxResults, total);  
         }  
         catch (Exception)   
         {  
             // The searcher is closed and the error is passed on to the error page.
             if (searcher != null) { searcher.Close(); }  
             // throw without an argument rethrows the original exception with its stack intact.
             throw;  
         }  
     }  
     /// <summary>
     /// Segments the keywords into words and joins them as "word^boost.0" terms separated by
     /// spaces, where boost is 3 to the power of Rank: rank 0 gives 1 and rank 2 gives 9, as in
     /// "a^1.0 b^9.0". Trim removes the final space, and no words yields an empty string.
     /// </summary>
     public static string GetKeyWordsSplitBySpace(string keywords,Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer ktTokenizer)  
     {  
         StringBuilder sb = new StringBuilder();  
  
         List<FTAlgorithm.T_WordInfo> all = ktTokenizer.SegmentToWordInfos(keywords);  
         foreach (FTAlgorithm.T_WordInfo fenci in all)  
         {  
             if (fenci != null)  
             {  
                 //关键字的权重越大(Rank越大)，则其重要性越高，设置权重时，尽量让重要的关键字权重跟其他关键字权重的差距越大,通过使用pow函数来实现  
                 sb.AppendFormat("{0}^{1}.0 ", fenci.Word, (int)Math.Pow(3, fenci.Rank));  
             }  
         }  
         return sb.ToString().Trim();  
     }  
     protected string Summary   
     {  
         get   
         {   
             if (total > 0)  
             {  
                 // The query is HTML-encoded before it goes into the markup; duration is the time
                 // search measured.
                 return "找到约 <b>" + total + "</b> 篇关于 <b>" + HttpUtility.HtmlEncode(Query) + "</b> 的结果 ( 用时:" + duration.TotalSeconds + " 秒)";  
             }  
             else  
             {  
                 return "抱歉,没有找到相关结果! (小技巧,如果您搜索多个关键词,请试着将关键词用空格符分开再试试)";  
             }  
         }  
     }  
     protected DataTable Paging  
     {  
         get  
         {   
             //分页   
             int currentPageIndex = (startAt + maxResults - 1) / maxResults;   
             DataTable pageData = new DataTable();   
             pageData.Columns.Add("html", typeof(string));   
             DataRow row = pageData.NewRow();   
             // The current page's entry is plain text rather than a link.
             row["html"] = pagingItemHtml(startAt, currentPageIndex + 1, false);   
             pageData.Rows.Add(row);   
             int availableItemsBefore = 9;   
             // Adds up to nine earlier pages, each inserted at position 0 so the final order is
             // ascending. Their offsets are whole pages away from startAt.
             for (int i = currentPageIndex - 1; i >= 0 && i >= currentPageIndex - availableItemsBefore; i--)   
             {   
                 int distanceFromCurrentPage = i - currentPageIndex;   
                 DataRow newRow = pageData.NewRow();   
                 newRow["html"] = pagingItemHtml(startAt + maxResults * distanceFromCurrentPage, i + 1, true);   
                 pageData.Rows.InsertAt(newRow, 0);   
             }   
             int availableItemsAfter = 9;   
             // Adds up to nine later pages, stopping at pageCount.
             for (int i = currentPageIndex + 1; i <= pageCount && i <= currentPageIndex + availableItemsAfter; i++)   
             {   
                 int distanceFromCurrentPage = i - currentPageIndex;   
                 DataRow newRow = pageData.NewRow();   
                 newRow["html"] = pagingItemHtml(startAt + maxResults * distanceFromCurrentPage, i + 1, true);   
                 pageData.Rows.Add(newRow);   
             }   
             return pageData;   
         }   
     }   
     private string pagingItemHtml(int start, int number, bool active)   
     {   
         if (active)   
         {   
             // number is the 1-based label, and start is the offset passed back as the "start"
             // parameter.
             return "<a href=\"Search.aspx?so=" + HttpUtility.UrlEncode(Query) +"&start="+ start + "\">" + "[" + number + "]</a>";   
              
         }   
         else   
         {   
             return "当前页";
         }   
     }   
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Starts a new search by putting the encoded box text into "so".
        Response.Redirect("Search.aspx?so=" + HttpUtility.UrlEncode(Textbox1.Text));
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
       
    }
    protected void ButtonSearch_Click(object sender, EventArgs e)
    {
        Response.Redirect("Search.aspx?so=" + HttpUtility.UrlEncode(Searchtext.Text));
    }
    }  
