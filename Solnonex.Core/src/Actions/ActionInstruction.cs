/*
 * Maps loose action-type strings onto ActionKind and back to one canonical name per kind.
 * ActionInstruction holds a kind, the raw string, a target and a payload. Its ActionType is
 * recomputed from Type and RawActionType on each read.
 */
using System;
using System.Collections.Generic;

namespace Solnonex.Core.Actions;

public static class ActionTypes
{
    /// <summary>
    /// Matching is case-insensitive but not trimmed, so " click" falls to Other; a null rawValue
    /// throws. Example: "Tap" gives MouseLeftClick.
    /// </summary>
    public static ActionKind From(string rawValue) => rawValue.ToLowerInvariant() switch
    {
        "launch" or "launchapp" or "startapp" or "open" => ActionKind.LaunchApp,
        "enters" or "entertext" or "typetext" or "type" => ActionKind.TypeText,
        "shellcommand" => ActionKind.ShellCommand,
        "pressshortcut" or "keyboardshortcut" or "keyboard_shortcut" => ActionKind.PressShortcut,
        "leftclick" or "mouse_left_click" or "mouseleftclick" or "left_click" or "click" or "tap" => ActionKind.MouseLeftClick,
        "mouse_right_click" or "rightclick" or "mouserightclick" or "right_click" => ActionKind.MouseRightClick,
        "double click" or "double_left_click" or "doubleleftclick" or "doubleclick" or "mousedoubleleftclick" or "mouse_double_left_click" => ActionKind.MouseDoubleLeftClick,
        "drag_and_drop" or "mousedraganddrop" or "draganddrop" or "mouse_drag_and_drop" => ActionKind.MouseDragAndDrop,
        "scrollupdown" or "scrollupdownstep" or "scroll_and_verify" or "scroll_up_down" or "scrollandverify" or "scrollandverifystep" => ActionKind.ScrollUpDown,
        "ask_user" or "input_needed" or "inputneeded" or "askuser" => ActionKind.AskUser,
        "reporttouser" or "report_to_user" or "statusnote" or "status_note" => ActionKind.ReportToUser,
        _ => ActionKind.Other
    };

    /// <summary>
    /// Round trip example: "tap" → MouseLeftClick → "mouseLeftClick". AskUser and ReportToUser map
    /// to "inputNeeded" and "statusNote", and Other echoes the raw value so unknown types keep
    /// their spelling.
    /// </summary>
    public static string Name(ActionKind kind, string rawValue) => kind switch
    {
        ActionKind.LaunchApp => "launchApp",
        ActionKind.TypeText => "typeText",
        ActionKind.ShellCommand => "shellCommand",
        ActionKind.PressShortcut => "pressShortcut",
        ActionKind.MouseLeftClick => "mouseLeftClick",
        ActionKind.MouseRightClick => "mouseRightClick",
        ActionKind.MouseDoubleLeftClick => "mouseDoubleLeftClick",
        ActionKind.MouseDragAndDrop => "mouseDragAndDrop",
        ActionKind.ScrollUpDown => "scrollUpDown",
        ActionKind.AskUser => "inputNeeded",
        ActionKind.ReportToUser => "statusNote",
        _ => rawValue,
    };
}

public sealed class ActionInstruction(
    ActionKind type,
    string rawActionType,
    string target = "",
    IReadOnlyDictionary<string, string>? payload = null)
{
    public ActionKind Type { get; } = type;
    public string RawActionType { get; } = rawActionType;
    public string ActionType => ActionTypes.Name(Type, RawActionType);
    public string Target { get; } = target;
    /// <summary>
    /// A null payload becomes an empty dictionary, so Payload is never null.
    /// </summary>
    public IReadOnlyDictionary<string, string> Payload { get; } = payload ?? new Dictionary<string, string>();

    /// <summary>
    /// Returns null for an absent key; it cannot tell an absent key from a missing value.
    /// </summary>
    public string? Get(string key) => Payload.TryGetValue(key, out var value) ? value : null;
}
