using Avalonia.Controls;
using Solnonex.Core.SystemState;

namespace Solnonex.UI.Views.Dialogs;

/// <summary>
/// Asks for one consent. Closes with true on Allow; Don't Allow and closing the window both give
/// false.
/// </summary>
public partial class ConsentDialog : Window
{
    /// <summary>
    /// With no arguments, the dialog asks for Accessibility.
    /// </summary>
    public ConsentDialog()
        : this(ConsentKind.Accessibility)
    {
    }

    public ConsentDialog(ConsentKind kind)
    {
        InitializeComponent();
        // Any kind other than Accessibility gets the Screen Recording wording, because the switch
        // sends every other value there.
        Kind = kind;
        (Title, TitleText.Text, MessageText.Text) = kind switch
        {
            ConsentKind.Accessibility => (
                "Accessibility",
                "Allow Solnonex to control your computer?",
                "Solnonex clicks, types, scrolls and opens apps for you while it works on a request."),
            _ => (
                "Screen Recording",
                "Allow Solnonex to see your screen?",
                "Solnonex takes screenshots while it works on a request, to see what to do next."),
        };
        AllowButton.Click += (_, _) => Close(true);
        DenyButton.Click += (_, _) => Close(false);
    }

    public ConsentKind Kind { get; }
}
