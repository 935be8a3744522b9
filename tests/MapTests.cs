/*
 * Checks Map's static lookups: index codes resolve only by exact key, futures codes fill a listed
 * template, and option templates take [MM] and [CP] from a month letter.
 */
using TransSymbolList;
using Xunit;

public class MapTests
{
    [Fact]
    public void FindIdxMatchesOnlyAnExactKey()
    {
        Assert.Equal("TSE.TW", Map.sFindIdx("001"));
        Assert.Equal("TSE36.TW", Map.sFindIdx("040"));
        Assert.Equal("", Map.sFindIdx("011"));
        // "01" fails even though it is a prefix of "001".
        Assert.Equal("", Map.sFindIdx("01"));
    }

    [Fact]
    public void FindFutFillsTheListedTemplate()
    {
        Assert.Equal("FITX03.TF", Map.sFindFut("TXFC4"));
        Assert.Equal("FIRH034.TF", Map.sFindFut("RHFC4"));
        Assert.Equal("", Map.sFindFut("ZZFC4"));
        Assert.Equal("", Map.sFindFut("TXF"));
    }

    [Fact]
    public void MvpYmReadsTheMonthLetter()
    {
        Assert.Equal("TXO03C9000.TF", Map.sMVP_YM("TXO[MM][CP]9000.TF", "C4"));
        // C gives 03 and a call, while X gives 12 and a put.
        Assert.Equal("TXO12P9000.TF", Map.sMVP_YM("TXO[MM][CP]9000.TF", "X4"));
        Assert.Equal("", Map.sMVP_YM("FITX[MM].TF", "C"));
    }
}
