/*
 * Each segmented word is boosted by three to the power of its rank, here its length, so 搜索引擎 gives
 * 3^4 = 81; punctuation alone gives "".
 */
using Xunit;

public class SearchPageTests
{
    [Fact]
    public void KeyWordsAreWeightedByThreeToTheirRank()
    {
        Assert.Equal("我^3.0 喜欢^9.0 搜索引擎^81.0 技术^9.0", _Default.GetKeyWordsSplitBySpace("我喜欢搜索引擎技术", new Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer()));
        Assert.Equal("", _Default.GetKeyWordsSplitBySpace("，。！", new Lucene.Net.Analysis.KTDictSeg.KTDictSegTokenizer()));
    }
}
