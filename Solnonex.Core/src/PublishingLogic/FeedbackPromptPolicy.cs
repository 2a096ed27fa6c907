namespace Solnonex.Core.PublishingLogic;

using Solnonex.Core.Platform;

/// <summary>
/// At most two post-run prompts per installation, ever. The first is a
/// soft dismissal the user can still ignore by running again; declining the
/// second removes the chip for good.
/// </summary>
public sealed class FeedbackPromptPolicy(KeyValueStore store)
{
    public const string StageKey = "SOLNONEX_FEEDBACK_PROMPT_STAGE_V1";

    private const long NotAsked = 0;
    private const long AskedOnce = 1;
    private const long Finished = 2;

    public bool IsDue { get; private set; }

    /// <summary>
    /// A missing value reads as 0. Any stored value outside 0..1, including negatives, counts as
    /// Finished.
    /// </summary>
    private long Stage => store.GetInteger(StageKey).GetValueOrDefault() is >= NotAsked and <= AskedOnce
        ? store.GetInteger(StageKey).GetValueOrDefault()
        : Finished;

    /// <summary>
    /// The chip stays out of the way while a task is running and reappears
    /// only once the action area goes quiet again.
    /// </summary>
    public bool IsVisible(bool appIsBusy) => IsDue && !appIsBusy;

    public void RunSucceeded()
    {
        // IsDue lives only in memory, so a new launch shows nothing until the next successful run.
        if (Stage != Finished) IsDue = true;
    }

    public void MessageSubmitted(bool cardWasVisible)
    {
        // Submitting while the card is hidden only clears the pending prompt and does not advance
        // the stored stage.
        if (cardWasVisible) Dismiss();
        else IsDue = false;
    }

    public void Dismiss()
    {
        IsDue = false;
        // The first dismissal moves NotAsked to AskedOnce. Any later dismissal moves to Finished.
        store.SetInteger(StageKey, Stage == NotAsked ? AskedOnce : Finished);
    }

    public void FeedbackDelivered()
    {
        store.SetInteger(StageKey, Finished);
    }

    /// <summary>"Thanks for helping…" confirmation has been seen.</summary>
    public void ThanksShown() => IsDue = false;
}
