namespace Solnonex.Core.PublishingLogic;

using System.Text.Json;
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;

/// <summary>
/// A user-originated phrase that arrived while required permissions are
/// missing. A held command never dispatches itself: after the permissions
/// are granted it waits in the composer until the user clicks Arrow Up again,
/// so text typed in the meantime is never silently replaced.
/// </summary>
public sealed record HeldCommand(
    string Text,
    DateTimeOffset HeldAt,
    string ConversationHistory = "");

/// <summary>
/// Persists the held command only for the grant round trip so that quitting
/// before granting cannot leave a command armed for the next launch.
/// The historical v1 key intentionally overwrites any old stale command.
/// </summary>
public sealed class HeldCommandStore(KeyValueStore store)
{
    public const string StorageKey = "SOLNONEX_HELD_COMMAND_V1";
    /// <summary>
    /// Older commands are discarded on load rather than restored.
    /// </summary>
    public static readonly TimeSpan MaximumAge = TimeSpan.FromMinutes(30);

    public void Save(HeldCommand command)
    {
        var document = new JsonObject
        {
            ["text"] = command.Text,
            ["heldAt"] = command.HeldAt.ToUnixTimeSeconds(),
            ["conversationHistory"] = command.ConversationHistory,
        };
        store.SetString(StorageKey, JsonHelpers.SortedJson(document));
    }

    public HeldCommand? Load(DateTimeOffset now)
    {
        if (store.GetString(StorageKey) is not { } raw) return null;
        var document = JsonHelpers.ParseObject(raw);
        if (document is not null &&
            JsonHelpers.GetString(document, "text") is { } text &&
            document["heldAt"] is JsonValue value &&
            value.TryGetValue<long>(out var seconds))
        {
            var heldAt = DateTimeOffset.FromUnixTimeSeconds(seconds);
            // A timestamp in the future is rejected too, so a clock change cannot keep a command
            // alive.
            if (now - heldAt <= MaximumAge && heldAt <= now)
            {
                return new HeldCommand(text, heldAt, JsonHelpers.GetString(document, "conversationHistory") ?? "");
            }
        }

        // Unreadable, incomplete or expired entries are removed, so they are never parsed again.
        Clear();
        return null;
    }

    public void Clear() => store.Remove(StorageKey);
}

public sealed class PermissionCommandGate(HeldCommandStore store)
{
    public HeldCommand? Held { get; private set; }
    public bool IsHolding => Held is not null;

    public SubmitOutcome Submit(string text, string conversationHistory, bool permissionsMissing, DateTimeOffset now)
    {
        // Only one command is held at a time. A new submission is rejected, not queued, and does
        // not replace the held one.
        if (Held is not null) return SubmitOutcome.RejectedAlreadyHolding;
        if (!permissionsMissing) return SubmitOutcome.DispatchNow;
        var command = new HeldCommand(text, now, conversationHistory);
        Held = command;
        store.Save(command);
        return SubmitOutcome.Held;
    }

    public HeldCommand? TakeIfReleasable(bool permissionsMissing)
    {
        // Nothing is released while permissions are still missing. Releasing also clears storage,
        // so the command comes back once at most.
        if (permissionsMissing || Held is not { } command) return null;
        Held = null;
        store.Clear();
        return command;
    }

    public HeldCommand? Restore(DateTimeOffset now)
    {
        // An in-memory held command takes precedence and is never overwritten by the stored copy.
        if (Held is null && store.Load(now) is { } command)
        {
            Held = command;
            return command;
        }

        return null;
    }
}
