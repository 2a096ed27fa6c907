using Solnonex.Core.LLM.Shared;
using Xunit;

namespace Solnonex.Tests.Core;

public class JsonTextAndStoreTests
{
    [Theory]
    [InlineData("Sure:\n```json\n{\"a\": 1}\n```\nDone.", "{\"a\": 1}")]
    [InlineData("x {\"t\": \"}{\\\"\"} y", "{\"t\": \"}{\\\"\"}")]
    [InlineData("use {braces} here, then {\"a\":{\"b\":2}} end", "{\"a\":{\"b\":2}}")]
    [InlineData("first {\"a\":1,} then", "{\"a\":1,}")]
    [InlineData("cut off {\"a\":[1", "{\"a\":[1")]
    [InlineData("no json here", "no json here")]
    public void SanitizerIsolatesTheFirstObject(string text, string expected)
        => Assert.Equal(expected, LLMJSONSanitizer.ExtractFirstJSONObject(text));

    [Theory]
    [InlineData("{\n  \"a\": [1, 2]\n}", "{\n  \"a\": [1, 2]\n}")]
    [InlineData("{\"a\":1,}", "{\"a\":1}")]
    [InlineData("{\"a\":[1,2,],}", "{\"a\":[1,2]}")]
    [InlineData("{\"a\":{\"b\":\"x, y", "{\"a\":{\"b\":\"x, y\"}}")]
    [InlineData("{\"a\":", "{\"a\":null}")]
    [InlineData("{\"s\":\"a,}\",}", "{\"s\":\"a,}\"}")]
    public void RepairMendsModelJson(string text, string expected)
    {
        var repaired = LLMJSONRepair.Repair(text);
        Assert.Equal(expected, repaired);
        Assert.True(JsonHelpers.IsValidJson(repaired));
    }

    [Theory]
    [InlineData("{\"t\":\"a\\uD800b\"}", "ab")]
    [InlineData("{\"t\":\"a\\udc00\\uD800\"}", "a")]
    [InlineData("{\"t\":\"\\uD83D\\uDE00\"}", "\U0001F600")]
    [InlineData("{\"t\":\"\\\\uD800\"}", "\\uD800")]
    public void LoneSurrogatesNeverBreakParsing(string json, string expected)
        => Assert.Equal(expected, JsonHelpers.ParseObject(json)?.GetString("t"));

    [Fact]
    public void RawLoneSurrogatesAreDroppedAndPairsKept()
    {
        var text = "{\"t\":\"a" + '\uD800' + "b\uD83D\uDE00" + '\uDC00' + "\"}";
        Assert.Equal("ab\U0001F600", JsonHelpers.ParseObject(text)?.GetString("t"));
    }

    [Fact]
    public void KeyValueStoreSurvivesAReload()
    {
        using var temp = new TempStore();
        var store = temp.Open();
        store.SetString("name", "Ada");
        store.SetString("gone", "x");
        store.SetString("gone", null);
        store.SetInteger("count", 5_000_000_000);
        store.SetStringArray("list", ["b", "a"]);
        store.SetString("removed", "y");
        store.Remove("removed");

        var reloaded = temp.Open();
        Assert.Equal("Ada", reloaded.GetString("name"));
        Assert.Null(reloaded.GetString("gone"));
        Assert.Null(reloaded.GetString("removed"));
        Assert.Equal(5_000_000_000, reloaded.GetInteger("count"));
        Assert.Equal(["b", "a"], reloaded.GetStringArray("list"));
        // A key holding another type reads as missing.
        Assert.Null(reloaded.GetInteger("name"));
        Assert.Empty(reloaded.GetStringArray("count"));
    }

    [Fact]
    public void UnreadableSettingsFileStartsEmptyAndIsReplaced()
    {
        using var temp = new TempStore();
        File.WriteAllText(temp.Path, "{ not json");
        var store = temp.Open();
        Assert.Null(store.GetString("name"));
        store.SetString("name", "Ada");
        Assert.Equal("Ada", temp.Open().GetString("name"));
    }
}
