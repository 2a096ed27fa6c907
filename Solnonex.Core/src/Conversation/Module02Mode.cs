namespace Solnonex.Core.Conversation;

/// <summary>Modes that map user requests to runtime behavior.</summary>
public enum Module02Mode
{
    /// <summary>
    /// Chat, Command, Clarify and Danger are the possible handling modes for a request.
    /// </summary>
    Chat,
    Command,
    Clarify,
    Danger
}
