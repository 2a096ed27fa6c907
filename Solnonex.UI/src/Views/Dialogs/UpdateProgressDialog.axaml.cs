using Avalonia.Controls;

namespace Solnonex.UI.Views.Dialogs;

/// <summary>Shows how far the update download and install have come, as a fraction 0..1.</summary>
public partial class UpdateProgressDialog : Window
{
    public UpdateProgressDialog()
    {
        InitializeComponent();
        SetProgress(0);
    }

    public void SetProgress(double fraction)
    {
        var clamped = Math.Clamp(fraction, 0, 1);
        Bar.Value = clamped;
        PercentText.Text = $"{Math.Round(clamped * 100)} %";
    }
}
