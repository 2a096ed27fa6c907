namespace Solnonex.Core.Logging;

/// <summary>
/// Hands titled, user-facing messages (assistant reports and questions) to whoever shows them,
/// such as the UI transcript.
/// </summary>
public static class Module10
{
    /// <summary>Raised with (title, message) for every post; handlers may run on any thread.</summary>
    public static event Action<string, string>? Posted;

    public static void Post(string title, string message) => Posted?.Invoke(title, message);
}
