// Stand-in for the crawler's indexing program, which is not among these files: writes the index that
// the search page reads from a UTF-8 tab-separated file, one document a line: title, content, URL, time.
// Usage: mono Indexer.exe docs.tsv index
using System.IO;
using System.Text;
using Lucene.Net.Analysis.Cn.Smart;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;

public static class Indexer
{
    public static void Main(string[] args)
    {
        // The content is analysed as the page's query is, by KTDictSegAnalyzer(true).
        IndexWriterConfig config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new SmartChineseAnalyzer(LuceneVersion.LUCENE_48, true));
        config.OpenMode = OpenMode.CREATE;
        using (IndexWriter writer = new IndexWriter(FSDirectory.Open(args[1]), config))
        {
            foreach (string line in File.ReadAllLines(args[0], Encoding.UTF8))
            {
                string[] f = line.Split('\t');
                if (f.Length < 4) continue;
                Document doc = new Document();
                doc.Add(new TextField("J_title_bai", f[0], Field.Store.YES));
                doc.Add(new TextField("J_msgContent_bai", f[1], Field.Store.YES));
                doc.Add(new StringField("J_URL_bai", f[2], Field.Store.YES));
                doc.Add(new StringField("J_addtime_bai", f[3], Field.Store.YES));
                writer.AddDocument(doc);
            }
        }
    }
}
