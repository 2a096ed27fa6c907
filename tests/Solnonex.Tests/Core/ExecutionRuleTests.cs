using Solnonex.Core.Execution;
using Solnonex.Core.Platform;
using Xunit;

namespace Solnonex.Tests.Core;

[Collection(HostDisplayCollection.Name)]
public class ExecutionRuleTests
{
    public ExecutionRuleTests() => HostDisplayCollection.Use();

    [Theory]
    [InlineData("ctrl+c", new ushort[] { 0x11 }, 0x43)]
    [InlineData(" Cmd + Shift + T ", new ushort[] { 0x11, 0x10 }, 0x54)]
    [InlineData("[\"Control\", \"ctrl\", \"F5\"]", new ushort[] { 0x11 }, 0x74)]
    [InlineData("alt, f20", new ushort[] { 0x12 }, 0x83)]
    [InlineData("fn+Enter", new ushort[0], 0x0D)]
    [InlineData("win", new ushort[0], 0x5B)]
    [InlineData("[", new ushort[0], 0xDB)]
    public void ShortcutsParseToVirtualKeys(string keys, ushort[] modifiers, int mainKey)
    {
        var spec = KeyboardShortcut.Parse(keys);
        Assert.Equal(modifiers, spec.Modifiers);
        Assert.Equal(mainKey, spec.MainKey);
    }

    [Theory]
    [InlineData(" , ", "keys")]
    [InlineData("ctrl+shift", "pressShortcut missing main key")]
    [InlineData("win+shift", "pressShortcut missing main key")]
    [InlineData("ctrl+a+b", "pressShortcut expects one main key and optional modifiers")]
    [InlineData("ctrl+f21", "unsupported keyboard shortcut key: f21")]
    public void BadShortcutsAreRefused(string keys, string message)
        => Assert.Equal(message, Assert.Throws<ExecutorException>(() => KeyboardShortcut.Parse(keys)).Message);

    [Theory]
    [InlineData("normalized", "false", CoordinateSpace.Normalized)]
    [InlineData(" ScreenPixelsTopLeft ", "true", CoordinateSpace.ScreenPixelsTopLeft)]
    [InlineData("", "TRUE", CoordinateSpace.Normalized)]
    [InlineData("bogus", "no", CoordinateSpace.ScreenPixelsTopLeft)]
    public void CoordinateSpaceFollowsThePayload(string space, string displayScoped, CoordinateSpace expected)
        => Assert.Equal(expected, CoordinateResolver.CoordinateSpaceFrom(
            new Dictionary<string, string> { ["coordinateSpace"] = space, ["module01DisplayScoped"] = displayScoped }));

    [Theory]
    [InlineData("500", "250", CoordinateSpace.Normalized, 1060, 320)]
    [InlineData("1000", "0", CoordinateSpace.Normalized, 2020, 50)]
    [InlineData("-40.5", "3000", CoordinateSpace.ScreenPixelsTopLeft, -40.5, 3000)]
    public void PointsMapOntoTheMainDisplay(string x, string y, CoordinateSpace space, double px, double py)
    {
        var resolved = CoordinateResolver.ResolvePoint(new Dictionary<string, string> { ["x"] = x, ["y"] = y }, "x", "y", space);
        Assert.Equal(new PixelPoint(px, py), resolved.PixelPoint);
        Assert.Equal((x, y), (resolved.RawX, resolved.RawY));
    }

    [Theory]
    [InlineData("1000.5", "0", CoordinateSpace.Normalized, "Normalized coordinate out of range: x=1000.5, y=0.0.")]
    [InlineData("NaN", "0", CoordinateSpace.Normalized, "Normalized coordinate out of range: x=NaN, y=0.0.")]
    [InlineData("Infinity", "0", CoordinateSpace.ScreenPixelsTopLeft, "Invalid coordinate x/y: non-finite.")]
    [InlineData("12px", "0", CoordinateSpace.ScreenPixelsTopLeft, "Invalid coordinate x: 12px.")]
    [InlineData("1", "", CoordinateSpace.Normalized, "Invalid coordinate y.")]
    public void BadPointsAreRefused(string x, string y, CoordinateSpace space, string message)
        => Assert.Equal(message, Assert.Throws<CoordinateResolverException>(() =>
            CoordinateResolver.ResolvePoint(new Dictionary<string, string> { ["x"] = x, ["y"] = y }, "x", "y", space)).Message);

    [Fact]
    public void ScrollAreaResolvesToPixelsAndAGridAnchor()
    {
        var area = CoordinateResolver.ResolveScrollArea(new Dictionary<string, string>
        {
            ["scrollArea"] = "{\"x\": 100, \"y\": \"200\", \"width\": 500, \"height\": 400.5}",
        });
        Assert.Equal(new PixelRect(292, 266, 960, 432.54), area.PixelRect with { Height = Math.Round(area.PixelRect.Height, 2) });
        Assert.Equal(new PixelPoint(772, 266 + 432.54 / 2), area.CenterPoint with { Y = Math.Round(area.CenterPoint.Y, 2) });

        var anchor = CoordinateResolver.ResolveScrollAnchor(area);
        Assert.Equal(("350.000000", "400.250000"), (anchor.RawX, anchor.RawY));
        Assert.Equal(CoordinateSpace.Normalized, anchor.CoordinateSpace);
    }

    [Theory]
    [InlineData("", "Missing coordinate scrollArea.")]
    [InlineData("{\"x\": 999.95, \"y\": 0, \"width\": 0.2, \"height\": 10}", "Invalid coordinate scrollArea")]
    [InlineData("{\"x\": 10, \"y\": 0, \"width\": 0, \"height\": 10}", "Invalid coordinate scrollArea")]
    [InlineData("{\"x\": 10, \"y\": 0, \"width\": 5}", "Invalid coordinate scrollArea")]
    [InlineData("{\"x\": -1, \"y\": 0, \"width\": 5, \"height\": 5}", "Normalized coordinate out of range: x=-1.0, y=0.0.")]
    public void BadScrollAreasAreRefused(string scrollArea, string message)
        => Assert.StartsWith(message, Assert.Throws<CoordinateResolverException>(() =>
            CoordinateResolver.ResolveScrollArea(new Dictionary<string, string> { ["scrollArea"] = scrollArea })).Message);

    [Fact]
    public void ScrollAreaEndingWithinRoundingOfTheEdgeIsAccepted()
        => Assert.Equal(0.1, CoordinateResolver.ResolveScrollArea(new Dictionary<string, string>
        {
            ["scrollArea"] = "{\"x\": 999.95, \"y\": 0, \"width\": 0.1, \"height\": 10}",
        }).PixelRect.Width / 1.92, 6);

    [Theory]
    [InlineData("down", "800", null, null, null, -18, "viewport_85pct_min45")]
    [InlineData(" UP ", "200", null, null, null, 4, "viewport_85pct_min45")]
    [InlineData("up", "5000", null, null, null, 30, "viewport_85pct_min45")]
    [InlineData("up", "1000", "0.5", "0", null, 13, "viewport_85pct_min45")]
    [InlineData("down", "0", null, null, "2", -4, "fallback_payload_delta")]
    [InlineData("up", null, null, null, "12", 12, "fallback_payload_delta")]
    [InlineData("sideways", "800", null, null, null, 0, "invalid_direction")]
    public void ScrollStepFollowsTheViewport(string direction, string? viewport, string? overlap, string? minimum, string? auto, int delta, string source)
    {
        var payload = new Dictionary<string, string>();
        if (viewport is not null) payload["scrollViewportHeightPx"] = viewport;
        if (overlap is not null) payload["scrollOverlapRatio"] = overlap;
        if (minimum is not null) payload["scrollMinimumOverlapPx"] = minimum;
        if (auto is not null) payload["scrollAutoDelta"] = auto;
        Assert.Equal((delta, source), AdaptiveScrollStep.ResolveSignedDelta(direction, payload));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("0")]
    [InlineData("lots")]
    public void ScrollStepNeedsAViewportOrAPositiveDelta(string? auto)
    {
        var payload = new Dictionary<string, string> { ["scrollViewportHeightPx"] = "-5" };
        if (auto is not null) payload["scrollAutoDelta"] = auto;
        Assert.Throws<ExecutorException>(() => AdaptiveScrollStep.ResolveSignedDelta("down", payload));
    }
}
