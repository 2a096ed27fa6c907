/*
 * Sets up the Avalonia application. It loads the XAML and installs overlay scroll bars, makes the
 * bundled Inter font the default family, and passes the desktop lifetime to an OnReady callback
 * assigned from outside.
 */
using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using Solnonex.UI.Views.Controls;

namespace Solnonex.UI;

public class SolnonexApplication : Application
{
    public const string DefaultFontFamily = "fonts:Inter#Inter";

    /// <summary>
    /// Must be assigned before framework initialization completes, and it is invoked only under a
    /// classic desktop lifetime.
    /// </summary>
    public static Action<IClassicDesktopStyleApplicationLifetime>? OnReady { get; set; }

    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
        OverlayScrollBars.Install();
    }

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            OnReady?.Invoke(desktop);
        base.OnFrameworkInitializationCompleted();
    }

    public static AppBuilder Configure(AppBuilder builder) =>
        builder.WithInterFont()
            .With(new FontManagerOptions
            {
                DefaultFamilyName = DefaultFontFamily,
            });
}
