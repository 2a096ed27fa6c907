using System;
using System.Threading.Tasks;

namespace Solnonex.Core.Services;

/// <summary>Downloads and swaps a new executable during an update flow (no UI references).</summary>
public interface IUpdateInstaller
{
    /// <summary>
    /// Progress is reported as a double through IProgress.
    /// </summary>
    Task InstallAsync(RemoteWindowsUpdate update, IProgress<double>? progress);
}
