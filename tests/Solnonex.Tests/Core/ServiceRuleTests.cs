using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Solnonex.Core.PublishingLogic;
using Solnonex.Core.Services;
using Solnonex.Core.SystemState;
using Xunit;

namespace Solnonex.Tests.Core;

public class ServiceRuleTests
{
    private const string Url = "https://downloads.example/Solnonex-1.4.0.exe";
    private const string Sha = "ab12";

    private static readonly ECDsa ReleaseKey = ECDsa.Create(ECCurve.NamedCurves.nistP256);
    private static readonly string PublicKey = Convert.ToBase64String(ReleaseKey.ExportSubjectPublicKeyInfo());

    private static string Sign(string url, ECDsa? key = null, DSASignatureFormat format = DSASignatureFormat.Rfc3279DerSequence)
        => Convert.ToBase64String((key ?? ReleaseKey).SignData(
            Encoding.UTF8.GetBytes(RemoteWindowsUpdate.SignedText("1.4.0", "512", Sha, url)), HashAlgorithmName.SHA256, format));

    private static string Manifest(JsonNode? build, string url, string signature, string? notes = null) => new JsonObject
    {
        ["version"] = " 1.4.0 ", ["build"] = build, ["url"] = url, ["sha256"] = Sha, ["signature"] = signature, ["notes"] = notes,
    }.ToJsonString();

    [Fact]
    public void SignedManifestIsAccepted()
    {
        Assert.Equal(new RemoteWindowsUpdate("1.4.0", "512", Url, Sha, "Faster"),
            RemoteWindowsUpdate.ParseVerified(Manifest(512, Url, Sign(Url), " Faster "), PublicKey));
        Assert.Null(RemoteWindowsUpdate.ParseVerified(Manifest("512", Url, Sign(Url), "  "), PublicKey)!.ReleaseNotes);
    }

    public static TheoryData<string> RejectedManifests()
    {
        const string http = "http://downloads.example/Solnonex-1.4.0.exe";
        using var other = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        return new TheoryData<string>
        {
            Manifest("513", Url, Sign(Url)),
            Manifest("512", Url + "?x", Sign(Url)),
            Manifest("512", http, Sign(http)),
            Manifest("512", Url, Sign(Url, other)),
            Manifest("512", Url, Sign(Url, format: DSASignatureFormat.IeeeP1363FixedFieldConcatenation)),
            Manifest("512", Url, "not base64!"),
            Manifest(null, Url, Sign(Url)),
            "[]",
        };
    }

    [Theory]
    [MemberData(nameof(RejectedManifests), DisableDiscoveryEnumeration = true)]
    public void ManifestNotSignedByTheReleaseKeyIsRejected(string manifest)
        => Assert.Null(RemoteWindowsUpdate.ParseVerified(manifest, PublicKey));

    [Theory]
    [InlineData("1.10", "1", "1.9", "900", true)]
    [InlineData("1.2", "5", "1.2", "4", true)]
    [InlineData("1.2", "5", "1.2.0", "5", false)]
    [InlineData("1..3", "0", "1.2", "99", true)]
    [InlineData("1.2", "beta", "1.2", "0", false)]
    [InlineData("1.1", "999", "1.2", "1", false)]
    public void RemoteVersionIsNewerByVersionThenBuild(string remote, string remoteBuild, string local, string localBuild, bool newer)
        => Assert.Equal(newer, AppUpdateManager.IsRemoteVersionNewer(remote, remoteBuild, local, localBuild));

    [Fact]
    public async Task FunnelEventsAreSentOnceInOrder()
    {
        using var temp = new TempStore();
        var sent = new List<string>();
        var failing = new HashSet<string> { "b" };
        FunnelEventQueue Queue() => new(temp.Open(), [TimeSpan.Zero], name =>
        {
            sent.Add(name);
            return Task.FromResult(!failing.Contains(name));
        });

        var queue = Queue();
        foreach (var name in new[] { "a", "b", "c", "a" }) queue.Enqueue(name);
        await queue.DrainAsync();
        // The failing head is tried twice (one retry) and holds back everything after it.
        Assert.Equal(["a", "b", "b"], sent);
        Assert.Equal(["b", "c"], temp.Open().GetStringArray(FunnelEventQueue.PendingKey));

        failing.Clear();
        sent.Clear();
        var relaunched = Queue();
        relaunched.Enqueue("a");
        relaunched.Enqueue("c");
        await relaunched.DrainAsync();
        Assert.Equal(["b", "c"], sent);
        Assert.Equal(["a", "b", "c"], temp.Open().GetStringArray(FunnelEventQueue.SentKey));
        Assert.Empty(temp.Open().GetStringArray(FunnelEventQueue.PendingKey));
    }

    [Fact]
    public void HeldCommandWaitsForPermissionsAndSurvivesARestart()
    {
        using var temp = new TempStore();
        var now = DateTimeOffset.FromUnixTimeSeconds(1_800_000_000);
        var gate = new PermissionCommandGate(new HeldCommandStore(temp.Open()));

        Assert.Equal(SubmitOutcome.DispatchNow, gate.Submit("open notepad", "", permissionsMissing: false, now));
        Assert.Equal(SubmitOutcome.Held, gate.Submit("open notepad", "history", permissionsMissing: true, now));
        Assert.Equal(SubmitOutcome.RejectedAlreadyHolding, gate.Submit("other", "", permissionsMissing: true, now));
        Assert.Equal(SubmitOutcome.RejectedAlreadyHolding, gate.Submit("other", "", permissionsMissing: false, now));

        var restarted = new PermissionCommandGate(new HeldCommandStore(temp.Open()));
        Assert.Equal(new HeldCommand("open notepad", now, "history"), restarted.Restore(now.AddMinutes(30)));
        Assert.Null(restarted.Restore(now));
        Assert.Null(restarted.TakeIfReleasable(permissionsMissing: true));
        Assert.Equal("open notepad", restarted.TakeIfReleasable(permissionsMissing: false)?.Text);
        Assert.False(restarted.IsHolding);
        Assert.Null(temp.Open().GetString(HeldCommandStore.StorageKey));
    }

    [Theory]
    [InlineData(31)]
    [InlineData(-1)]
    public void StaleOrFutureHeldCommandIsDropped(int minutesLater)
    {
        using var temp = new TempStore();
        var now = DateTimeOffset.FromUnixTimeSeconds(1_800_000_000);
        new PermissionCommandGate(new HeldCommandStore(temp.Open())).Submit("open notepad", "", true, now);

        Assert.Null(new PermissionCommandGate(new HeldCommandStore(temp.Open())).Restore(now.AddMinutes(minutesLater)));
        Assert.Null(temp.Open().GetString(HeldCommandStore.StorageKey));
    }

    [Fact]
    public void FeedbackPromptIsOfferedAtMostTwice()
    {
        using var temp = new TempStore();
        var policy = new FeedbackPromptPolicy(temp.Open());

        policy.RunSucceeded();
        Assert.True(policy.IsVisible(appIsBusy: false));
        Assert.False(policy.IsVisible(appIsBusy: true));
        policy.MessageSubmitted(cardWasVisible: false);
        Assert.Null(temp.Open().GetInteger(FeedbackPromptPolicy.StageKey));

        policy.RunSucceeded();
        policy.MessageSubmitted(cardWasVisible: true);
        Assert.Equal(1, temp.Open().GetInteger(FeedbackPromptPolicy.StageKey));

        var relaunched = new FeedbackPromptPolicy(temp.Open());
        Assert.False(relaunched.IsDue);
        relaunched.RunSucceeded();
        relaunched.Dismiss();
        relaunched.RunSucceeded();
        Assert.False(relaunched.IsDue);
        Assert.Equal(2, temp.Open().GetInteger(FeedbackPromptPolicy.StageKey));
    }

    [Theory]
    [InlineData(-3)]
    [InlineData(7)]
    public void OutOfRangeFeedbackStageCountsAsFinished(long stored)
    {
        using var temp = new TempStore();
        temp.Open().SetInteger(FeedbackPromptPolicy.StageKey, stored);
        var policy = new FeedbackPromptPolicy(temp.Open());
        policy.RunSucceeded();
        Assert.False(policy.IsDue);
    }

    [Fact]
    public async Task ConsentIsAskedOnceStoredAndRevoked()
    {
        using var temp = new TempStore();
        var consent = new ConsentPermissionState(temp.Open());
        consent.RequestAccessibility();
        Assert.False(consent.Accessibility);

        var answer = new TaskCompletionSource<bool>();
        var asked = new List<ConsentKind>();
        consent.AskUser = kind => { asked.Add(kind); return answer.Task; };
        var request = consent.RequestAsync(ConsentKind.Accessibility);
        consent.RequestAccessibility();
        var screen = consent.RequestAsync(ConsentKind.ScreenRecording);
        answer.SetResult(true);
        Assert.True(await request && await screen);

        Assert.Equal([ConsentKind.Accessibility, ConsentKind.ScreenRecording], asked);
        var relaunched = new ConsentPermissionState(temp.Open());
        Assert.True(relaunched.Accessibility);
        Assert.True(relaunched.ScreenCapture);
        relaunched.Revoke();
        Assert.False(new ConsentPermissionState(temp.Open()).Accessibility || relaunched.ScreenCapture);
    }
}
