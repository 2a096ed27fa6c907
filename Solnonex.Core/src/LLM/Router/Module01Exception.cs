namespace Solnonex.Core.LLM.Router;

/// <summary>Raised when a model response fails validation.</summary>
public sealed class Module01Exception : Exception
{
    public Module01Exception(string detail, string? retryFeedback = null)
        : base("Module01 response invalid: " + detail)
    {
        // Null when there is no coordinate feedback for the model to retry with.
        RetryFeedback = retryFeedback;
    }

    public string? RetryFeedback { get; }
}
