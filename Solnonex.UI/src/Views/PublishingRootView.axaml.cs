/*
 * Loads the control's markup and exposes its named header and workspace children as typed
 * properties.
 */
using Avalonia.Controls;

namespace Solnonex.UI.Views;

public partial class PublishingRootView : UserControl
{
    public PublishingRootView()
    {
        InitializeComponent();
    }

    public HeaderView HeaderBar => Header;
    public WorkspaceView WorkspaceArea => Workspace;
}
