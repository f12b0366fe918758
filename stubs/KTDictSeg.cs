// Stand-in for the KTDictSeg Chinese word segmenter and its highlighter, which no registry serves: the
// members that the search page calls, handing segmentation on to Lucene.Net 4.8's SmartChineseAnalyzer
// and highlighting to Lucene.Net 4.8's Highlighter.
extern alias Lucene48;
using System.Collections.Generic;
using L = Lucene48::Lucene.Net;
using Lucene48::Lucene.Net.Analysis.TokenAttributes;

namespace FTAlgorithm
{
    public class T_WordInfo
    {
        public string Word;
        // A word's weight: its length in characters, so longer words weigh more.
        public int Rank;
    }
}

namespace Lucene.Net.Analysis.KTDictSeg
{
    public class KTDictSegAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public KTDictSegAnalyzer(bool useDefaultStopWords)
        {
            Inner = new L.Analysis.Cn.Smart.SmartChineseAnalyzer(L.Util.LuceneVersion.LUCENE_48, useDefaultStopWords);
        }
    }

    public class KTDictSegTokenizer
    {
        internal readonly L.Analysis.Analyzer Analyzer = new L.Analysis.Cn.Smart.SmartChineseAnalyzer(L.Util.LuceneVersion.LUCENE_48);

        public List<FTAlgorithm.T_WordInfo> SegmentToWordInfos(string text)
        {
            List<FTAlgorithm.T_WordInfo> words = new List<FTAlgorithm.T_WordInfo>();
            using (L.Analysis.TokenStream stream = Analyzer.GetTokenStream("", text))
            {
                ICharTermAttribute term = stream.AddAttribute<ICharTermAttribute>();
                stream.Reset();
                while (stream.IncrementToken())
                {
                    words.Add(new FTAlgorithm.T_WordInfo { Word = term.ToString(), Rank = term.Length });
                }
                stream.End();
            }
            return words;
        }
    }
}

namespace KTDictSeg.HighLight
{
    public class SimpleHTMLFormatter
    {
        internal readonly L.Search.Highlight.SimpleHTMLFormatter Inner;
        public SimpleHTMLFormatter(string preTag, string postTag)
        {
            Inner = new L.Search.Highlight.SimpleHTMLFormatter(preTag, postTag);
        }
    }

    public class Highlighter
    {
        private readonly SimpleHTMLFormatter formatter;
        private readonly Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer tokenizer;
        public int FragmentSize = 100;

        public Highlighter(SimpleHTMLFormatter formatter, Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer tokenizer)
        {
            this.formatter = formatter;
            this.tokenizer = tokenizer;
        }

        // The best fragment of text with the words of keywords (in Lucene's query syntax) marked by the
        // formatter's tags, or "" when none of them occurs.
        public string GetBestFragment(string keywords, string text)
        {
            L.Search.Query query = new Lucene48::Lucene.Net.QueryParsers.Classic.QueryParser(L.Util.LuceneVersion.LUCENE_48, "f", tokenizer.Analyzer).Parse(keywords);
            L.Search.Highlight.Highlighter highlighter = new L.Search.Highlight.Highlighter(formatter.Inner, new L.Search.Highlight.QueryScorer(query));
            highlighter.TextFragmenter = new L.Search.Highlight.SimpleFragmenter(FragmentSize);
            return highlighter.GetBestFragment(tokenizer.Analyzer, "f", text) ?? "";
        }
    }
}
