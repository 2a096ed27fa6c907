using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Solnonex.Core.Actions;
using Solnonex.Core.App;
using Solnonex.Core.Platform;

namespace Solnonex.Core.Execution;

/// <summary>
/// Carries out one ActionInstruction on the host and keeps per-request shell diagnostics under
/// shellReportsGate.
/// </summary>
public sealed class SystemExecutor
{
    private const int DoubleClickGapMs = 80;
    private const int DragPressHoldMs = 80;
    private const int DragSteps = 10;
    private const int DragStepMs = 16;
    private const int ScrollSettleMs = 150;
    private const int ShellOutputCharacterLimit = 1600;
    private const string AccessibilityMissingMessage = "Accessibility permission missing – bitte in Systemeinstellungen erlauben.";
    private const int TypingPaceMs = 12;
    private const ushort ReturnKeyCode = 13;
    private const ushort TabKeyCode = 9;

    /// <summary>
    /// Attempts run in plan order and the first one that does not throw ends the launch; only the
    /// last failure message is reported, with the attempt count.
    /// </summary>
    private void PerformLaunch(ActionInstruction action)
    {
        var bundleIdentifier = Shared.Text.Trimmed(action.Get("bundleID") ?? action.Get("bundleIdentifier"));
        var plan = AppLaunchResolver.BuildLaunchPlan(action.Target, bundleIdentifier);
        var failures = new List<string>();
        foreach (var attempt in plan)
        {
            try
            {
                // An attempt that carries an id launches by id, otherwise by name.
                if (attempt.BundleId is not null)
                {
                    Host.Apps.LaunchIdentifier(attempt.BundleId);
                }
                else
                {
                    Host.Apps.LaunchNamed(attempt.AppName);
                }
                return;
            }
            catch (Exception exception)
            {
                failures.Add(exception.Message);
            }
        }
        // An empty plan throws with 0 attempts and "unknown" as the failure.
        var failure = failures.Count > 0 ? failures[^1] : "unknown";
        throw new ExecutorException(
            "launchApp failed after " + Shared.Text.Invariant(plan.Count) + " attempts: " + failure);
    }

    private static void RunKeyboardShortcut(string rawKeys)
    {
        if (!Host.Permissions.Accessibility)
        {
            throw new ExecutorException(AccessibilityMissingMessage);
        }
        var spec = KeyboardShortcut.Parse(rawKeys);
        foreach (var modifier in spec.Modifiers)
        {
            Host.Input.KeyDown(modifier);
        }
        Host.Input.KeyDown(spec.MainKey);
        Host.Input.KeyUp(spec.MainKey);
        // Release runs in reverse press order, e.g. ctrl+shift+t releases T, then Shift, then
        // Ctrl.
        foreach (var modifier in Enumerable.Reverse(spec.Modifiers))
        {
            Host.Input.KeyUp(modifier);
        }
    }

    private static void SendKeyCode(ushort keyCode)
    {
        Host.Input.KeyDown(keyCode);
        Host.Input.KeyUp(keyCode);
    }

    private static void LeftClick(PixelPoint point)
    {
        if (!Host.Permissions.Accessibility)
        {
            return;
        }
        Host.Input.MoveCursor(point);
        Click(MouseButton.Left);
    }

    private static void DoubleLeftClick(PixelPoint point)
    {
        if (!Host.Permissions.Accessibility)
        {
            return;
        }
        Host.Input.MoveCursor(point);
        Click(MouseButton.Left);
        Thread.Sleep(DoubleClickGapMs);
        Click(MouseButton.Left);
    }

    private static void RightClick(PixelPoint point)
    {
        if (!Host.Permissions.Accessibility)
        {
            return;
        }
        Host.Input.MoveCursor(point);
        Click(MouseButton.Right);
    }

    private static void Click(MouseButton button)
    {
        Host.Input.MouseDown(button);
        Host.Input.MouseUp(button);
    }

    private static void DragAndDrop(PixelPoint start, PixelPoint end)
    {
        if (!Host.Permissions.Accessibility)
        {
            return;
        }
        Host.Input.MoveCursor(start);
        Host.Input.MouseDown(MouseButton.Left);
        // The press is held 80 ms, then the cursor moves in 10 linear steps 16 ms apart; alpha
        // reaches 1.0 on the last step, so the release happens exactly at end.
        Thread.Sleep(DragPressHoldMs);
        for (var step = 1; step <= DragSteps; step++)
        {
            var alpha = (double)step / DragSteps;
            Host.Input.MoveCursor(
                new PixelPoint(
                    start.X + ((end.X - start.X) * alpha),
                    start.Y + ((end.Y - start.Y) * alpha)));
            Thread.Sleep(DragStepMs);
        }
        Host.Input.MouseUp(MouseButton.Left);
    }

    private static void Scroll(string direction, PixelPoint anchor, ActionInstruction action)
    {
        if (!Host.Permissions.Accessibility)
        {
            throw new ExecutorException("Scroll fehlgeschlagen: Accessibility permission missing.");
        }
        int lines;
        try
        {
            // Delta errors are rethrown with the Scroll prefix; a zero delta is rejected below as
            // an invalid direction.
            lines = AdaptiveScrollStep.ResolveSignedDelta(direction, action.Payload).SignedDelta;
        }
        catch (ExecutorException exception)
        {
            throw new ExecutorException("Scroll fehlgeschlagen: " + exception.Message);
        }
        if (lines == 0)
        {
            throw new ExecutorException(
                "Scroll fehlgeschlagen: ungueltige Richtung (direction=" + direction + ").");
        }
        Host.Input.MoveCursor(anchor);
        // The cursor is moved and left for 150 ms before the wheel lines are sent.
        Thread.Sleep(ScrollSettleMs);
        Host.Input.WheelLines(lines);
    }

    private readonly object shellReportsGate = new();
    private List<ShellCommandExecutionReport> shellCommandReportsStorage = [];
    private static readonly TimeSpan ShellCommandTimeout = TimeSpan.FromSeconds(8);
    private static readonly TimeSpan ShellPtyTimeout = TimeSpan.FromSeconds(20);
    private static readonly TimeSpan ShellVisibleTerminalTimeout = TimeSpan.FromSeconds(12);

    /// <summary>
    /// Marks the beginning of a user request so diagnostics contain only that request's commands.
    /// </summary>
    public void ResetShellCommandReports()
    {
        lock (shellReportsGate)
        {
            // A new list is assigned instead of clearing, so a list already handed out by
            // ConsumeShellCommandReports is never changed.
            shellCommandReportsStorage = [];
        }
    }

    /// <summary>
    /// Removes and returns all shell command diagnostics accumulated since the last reset.
    /// </summary>
    public IReadOnlyList<ShellCommandExecutionReport> ConsumeShellCommandReports()
    {
        lock (shellReportsGate)
        {
            var consumed = shellCommandReportsStorage;
            // The caller gets the old list by reference; swapping in a new one under the lock
            // keeps later Adds out of it.
            shellCommandReportsStorage = [];
            return consumed;
        }
    }

    /// <summary>
    /// Escalates from background (8 s) to pty (20 s) to a visible terminal (12 s); every stage that
    /// runs leaves a report, but only the terminal stage's output goes into the thrown message.
    /// </summary>
    private void RunShellCommand(string command)
    {
        var background = RunStage(
            command,
            ShellMode.Background,
            () => Host.Shell.Run(command, ShellMode.Background, ShellCommandTimeout));
        if (background.Succeeded)
        {
            return;
        }

        var pty = RunStage(
            command,
            ShellMode.Pty,
            () => Host.Shell.Run(command, ShellMode.Pty, ShellPtyTimeout));
        if (pty.Succeeded)
        {
            return;
        }

        var terminal = RunStage(
            command,
            ShellMode.VisibleTerminal,
            () => Host.Shell.RunVisibleTerminal(command, ShellVisibleTerminalTimeout));
        if (terminal.Succeeded)
        {
            return;
        }

        throw new ExecutorException(ShellExecutionFailureMessage(terminal));
    }

    private ShellCommandExecutionReport RunStage(
        string command,
        ShellMode mode,
        Func<ShellProcessResult> run)
    {
        ShellProcessResult result;
        try
        {
            // A host exception becomes an ExecutorException with no report for that stage, and the
            // later stages are not tried.
            result = run();
        }
        catch (Exception exception) when (exception is not ExecutorException)
        {
            throw new ExecutorException(exception.Message);
        }
        var report = new ShellCommandExecutionReport(
            command,
            mode,
            result.ExitCode,
            SanitizeShellOutput(result.Stdout),
            SanitizeShellOutput(result.Stderr));
        lock (shellReportsGate)
        {
            shellCommandReportsStorage.Add(report);
        }
        return report;
    }

    private static string ShellExecutionFailureMessage(ShellCommandExecutionReport report)
    {
        var detail = report.CombinedOutput.Trim();
        var prefix = "Shell command failed with exit code " +
                     Shared.Text.Invariant(report.TerminationStatus);
        return detail.Length == 0 ? prefix + "." : prefix + ": " + detail;
    }

    public static string SanitizeShellOutput(string value)
    {
        var trimmed = value.Trim();
        if (trimmed.Length <= ShellOutputCharacterLimit)
        {
            return trimmed;
        }
        // The result is at most 1600 characters plus an ellipsis; if index 1599 is a high
        // surrogate the cut moves before it so no surrogate pair is split, giving 1599 characters
        // plus the ellipsis.
        const int limitBeforeEllipsis = ShellOutputCharacterLimit - 1;
        var cutIndex = char.IsHighSurrogate(trimmed[limitBeforeEllipsis])
            ? limitBeforeEllipsis
            : ShellOutputCharacterLimit;
        return trimmed[..cutIndex] + "…";
    }

    public void Perform(ActionInstruction action)
    {
        switch (action.Type)
        {
            case ActionKind.LaunchApp:
                PerformLaunch(action);
                break;
            case ActionKind.TypeText:
                EnsureAccessibility();
                {
                    var text = action.Get("text") ?? "";
                    var submit = ParseBool(action.Get("submit")) || ParseBool(action.Get("pressEnterAfter"));
                    // submit alone presses Return without typing; empty text without submit
                    // throws.
                    if (text.Length == 0 && !submit)
                    {
                        throw new ExecutorException("text (or submit=true)");
                    }
                    if (text.Length > 0)
                    {
                        TypeText(text);
                    }
                    if (submit)
                    {
                        SendKeyCode(ReturnKeyCode);
                    }
                }
                break;
            case ActionKind.ShellCommand:
                {
                    var command = Shared.Text.Trimmed(action.Get("command"));
                    if (command.Length == 0)
                    {
                        throw new ExecutorException("command");
                    }
                    RunShellCommand(command);
                }
                break;
            case ActionKind.PressShortcut:
                {
                    var keys = Shared.Text.Trimmed(action.Get("keys"));
                    if (keys.Length == 0)
                    {
                        throw new ExecutorException("keys");
                    }
                    RunKeyboardShortcut(keys);
                }
                break;
            case ActionKind.MouseLeftClick:
                EnsureAccessibility();
                LeftClick(ResolveTargetPoint(action, "x", "y"));
                break;
            case ActionKind.MouseRightClick:
                EnsureAccessibility();
                RightClick(ResolveTargetPoint(action, "x", "y"));
                break;
            case ActionKind.MouseDoubleLeftClick:
                EnsureAccessibility();
                DoubleLeftClick(ResolveTargetPoint(action, "x", "y"));
                break;
            case ActionKind.MouseDragAndDrop:
                EnsureAccessibility();
                {
                    var start = ResolveTargetPoint(action, "fromX", "fromY");
                    var end = ResolveTargetPoint(action, "toX", "toY");
                    DragAndDrop(start, end);
                }
                break;
            case ActionKind.ScrollUpDown:
                EnsureAccessibility();
                {
                    var direction = Shared.Text.Trimmed(action.Get("direction")).ToLowerInvariant();
                    var scrollArea = CoordinateResolver.ResolveScrollArea(action.Payload);
                    var anchor = CoordinateResolver.ResolveScrollAnchor(scrollArea);
                    Scroll(direction, anchor.PixelPoint, action);
                }
                break;
            case ActionKind.AskUser:
            case ActionKind.ReportToUser:
                throw new ExecutorException(
                    "user communication is handled by the orchestrator, not the OS executor");
            default:
                throw new ExecutorException("action " + action.RawActionType + " is not implemented");
        }
    }

    private static PixelPoint ResolveTargetPoint(
        ActionInstruction action,
        string xKey,
        string yKey)
    {
        var space = CoordinateResolver.CoordinateSpaceFrom(
            action.Payload,
            CoordinateSpace.ScreenPixelsTopLeft);
        return CoordinateResolver.ResolvePoint(action.Payload, xKey, yKey, space).PixelPoint;
    }

    private static void EnsureAccessibility()
    {
        if (!Host.Permissions.Accessibility)
        {
            // The permission is requested and the action still fails; nothing here retries it.
            Host.Permissions.RequestAccessibility();
            throw new ExecutorException(AccessibilityMissingMessage);
        }
    }

    private static bool ParseBool(string? raw)
    {
        var lower = Shared.Text.Trimmed(raw).ToLowerInvariant();
        // Only true, 1, yes and y count, case-insensitively; any other value is false.
        return lower is "true" or "1" or "yes" or "y";
    }

    private static void TypeText(string text)
    {
        if (!Host.Permissions.Accessibility)
        {
            throw new ExecutorException(AccessibilityMissingMessage);
        }
        var sentNewlineFromCarriageReturn = false;
        foreach (var rune in text.EnumerateRunes())
        {
            // An LF right after a CR is skipped, so "a\r\nb" sends a, one Return, b, while a lone
            // CR or LF each send one Return.
            if (rune.Value == 10 && sentNewlineFromCarriageReturn)
            {
                sentNewlineFromCarriageReturn = false;
                continue;
            }
            sentNewlineFromCarriageReturn = rune.Value == 13;
            switch (rune.Value)
            {
                case 10:
                case 13:
                    SendKeyCode(ReturnKeyCode);
                    break;
                case 9:
                    SendKeyCode(TabKeyCode);
                    break;
                default:
                    // A rune outside the basic plane becomes a two-char surrogate pair string and
                    // is sent as one scalar.
                    Host.Input.TypeUnicodeScalar(rune.ToString());
                    break;
            }
            // Every sent rune is followed by 12 ms; a skipped LF adds no delay because it
            // continues before this line.
            Thread.Sleep(TypingPaceMs);
        }
    }
}
