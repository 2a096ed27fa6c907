using Avalonia.Controls;

namespace Solnonex.UI.Views.Dialogs;

/// <summary>A titled message with one OK button.</summary>
public partial class AlertDialog : Window
{
    /// <summary>
    /// Gives an empty title and message.
    /// </summary>
    public AlertDialog()
        : this(string.Empty, string.Empty)
    {
    }

    public AlertDialog(string title, string message)
    {
        InitializeComponent();
        Title = title;
        TitleText.Text = title;
        MessageText.Text = message;
        // OK closes without a result value.
        OkButton.Click += (_, _) => Close();
    }
}
