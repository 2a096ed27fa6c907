using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace Solnonex.UI.Views.Controls;

public partial class OverlayScrollBarStyles : Styles
{
    public OverlayScrollBarStyles()
    {
        // Fills this Styles object from its XAML; without this call the collection stays empty.
        AvaloniaXamlLoader.Load(this);
    }
}
