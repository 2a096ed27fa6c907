// Stand-in host for the real PowerShell engine (Microsoft.PowerShell.SDK): the console entry of pwsh, built as
// powershell.exe for the Wine prefix, where Wine's own powershell runs nothing.
return Microsoft.PowerShell.UnmanagedPSEntry.Start(args, args.Length);
