// Stand-in for Lucene.Net 2.9, which no registry serves: the few members that the search page calls,
// handing the work on to Lucene.Net 4.8.
extern alias Lucene48;
using L = Lucene48::Lucene.Net;

namespace Lucene.Net.Analysis
{
    public class Analyzer
    {
        internal L.Analysis.Analyzer Inner;
    }
}

namespace Lucene.Net.Documents
{
    public class Document
    {
        private readonly L.Documents.Document inner;
        internal Document(L.Documents.Document inner) { this.inner = inner; }
        public string Get(string name) { return inner.Get(name); }
    }
}

namespace Lucene.Net.QueryParsers
{
    public class QueryParser
    {
        private readonly Lucene48::Lucene.Net.QueryParsers.Classic.QueryParser inner;
        public QueryParser(string field, Lucene.Net.Analysis.Analyzer analyzer)
        {
            inner = new Lucene48::Lucene.Net.QueryParsers.Classic.QueryParser(L.Util.LuceneVersion.LUCENE_48, field, analyzer.Inner);
        }
        public Lucene.Net.Search.Query Parse(string query) { return new Lucene.Net.Search.Query(inner.Parse(query)); }
    }
}

namespace Lucene.Net.Search
{
    public class Query
    {
        internal readonly L.Search.Query Inner;
        internal Query(L.Search.Query inner) { Inner = inner; }
    }

    public class IndexSearcher
    {
        private readonly L.Index.DirectoryReader reader;
        private readonly L.Search.IndexSearcher inner;
        public IndexSearcher(string path)
        {
            reader = L.Index.DirectoryReader.Open(L.Store.FSDirectory.Open(path));
            inner = new L.Search.IndexSearcher(reader);
        }
        public Hits Search(Query query)
        {
            // Asks Lucene.Net 4.8 for up to MaxDoc hits, at least 1, so every match is loaded at
            // once, whereas 2.9's Hits fetched documents in batches as they were read.
            return new Hits(inner, inner.Search(query.Inner, System.Math.Max(1, reader.MaxDoc)).ScoreDocs);
        }
        public void Close() { reader.Dispose(); }
    }

    public class Hits
    {
        private readonly L.Search.IndexSearcher searcher;
        private readonly L.Search.ScoreDoc[] docs;
        internal Hits(L.Search.IndexSearcher searcher, L.Search.ScoreDoc[] docs) { this.searcher = searcher; this.docs = docs; }
        public int Length() { return docs.Length; }
        public Lucene.Net.Documents.Document Doc(int n) { return new Lucene.Net.Documents.Document(searcher.Doc(docs[n].Doc)); }
    }
}
