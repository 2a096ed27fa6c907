using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Solnonex.UI.ViewModels;

namespace Solnonex.UI.Views;

/// <summary>
/// The work area: transcript, permission card, run status, feedback prompt and the composer.
/// Enter sends, Shift+Enter starts a new line, the arrow-up button sends too.
/// </summary>
public partial class WorkspaceView : UserControl
{
    private PublishingViewModel? subscribed;

    public WorkspaceView()
    {
        InitializeComponent();

        // Tunnelling sees Enter before the text box turns it into a line break.
        Composer.AddHandler(KeyDownEvent, OnComposerKeyDown, RoutingStrategies.Tunnel);
        SendButton.Click += (_, _) => Send();
        FeedbackSendButton.Click += (_, _) => _ = ViewModel?.SendFeedbackAsync();
        FeedbackDismissButton.Click += (_, _) => ViewModel?.DismissFeedback();
        DataContextChanged += (_, _) => FollowTranscript();
    }

    private PublishingViewModel? ViewModel => DataContext as PublishingViewModel;

    private void OnComposerKeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter || e.KeyModifiers.HasFlag(KeyModifiers.Shift)) return;
        e.Handled = true;
        Send();
    }

    private void Send() => _ = ViewModel?.SendAsync();

    /// <summary>Keeps the newest message in view as the transcript grows.</summary>
    private void FollowTranscript()
    {
        if (subscribed is not null) subscribed.Transcript.CollectionChanged -= OnTranscriptChanged;
        subscribed = ViewModel;
        if (subscribed is not null) subscribed.Transcript.CollectionChanged += OnTranscriptChanged;
    }

    private void OnTranscriptChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) =>
        Dispatcher.UIThread.Post(() => TranscriptScroller.ScrollToEnd(), DispatcherPriority.Background);
}
