/*
 * Converts a shortcut string into a list of virtual-key modifiers and exactly one main key. The
 * input can be a JSON array of strings or text split on '+' and ','. Tokens are lowercased before
 * lookup. Modifiers are deduplicated and kept in the order first seen. A lone Windows key is the
 * one case where a modifier may stand as the main key.
 */
using System.Text.Json;
using static Solnonex.Core.Shared.Text;

namespace Solnonex.Core.Execution;

/// <summary>Parse pressShortcut keys into virtual-key modifiers + main key.</summary>
public static class KeyboardShortcut
{
    public const ushort Return = 13;
    public const ushort Tab = 9;

    private const ushort VkControl = 0x11;
    private const ushort VkShift = 0x10;
    private const ushort VkAlt = 0x12;
    private const ushort VkWindows = 0x5B;
    private const ushort NoKey = 0;

    public static Spec Parse(string rawKeys)
    {
        var tokens = ParseTokens(rawKeys);
        if (tokens.Count == 0)
        {
            throw new ExecutorException("keys");
        }

        var modifiers = new List<ushort>();
        ushort? mainKey = null;
        foreach (var token in tokens)
        {
            if (ModifierFor(token) is { } modifier)
            {
                // "fn" is accepted but maps to NoKey and is dropped. Mapping both "cmd" and "ctrl"
                // to Control means "cmd+ctrl+c" yields a single Control modifier.
                if (modifier != NoKey && !modifiers.Contains(modifier))
                {
                    modifiers.Add(modifier);
                }
            }
            else
            {
                if (mainKey is not null)
                {
                    throw new ExecutorException("pressShortcut expects one main key and optional modifiers");
                }

                // A second non-modifier token throws, so "a+b" is rejected rather than picking one
                // key.
                mainKey = KeyCodeFor(token) ?? throw new ExecutorException($"unsupported keyboard shortcut key: {token}");
            }
        }

        // "win" alone becomes Spec([], VkWindows). "win+shift" does not match this pattern and
        // throws for a missing main key.
        if (mainKey is null && modifiers is [VkWindows])
        {
            return new Spec(Array.Empty<ushort>(), VkWindows);
        }

        return mainKey is { } key
            ? new Spec(modifiers, key)
            : throw new ExecutorException("pressShortcut missing main key");
    }

    public static List<string> ParseTokens(string rawKeys)
    {
        var trimmed = Trimmed(rawKeys);
        // "[" alone fails JSON parsing and falls through to the split, becoming the left-bracket
        // token. An array containing any non-string item also falls through.
        if (trimmed.StartsWith('['))
        {
            try
            {
                using var document = JsonDocument.Parse(trimmed);
                if (document.RootElement.ValueKind == JsonValueKind.Array &&
                    document.RootElement.EnumerateArray().All(item => item.ValueKind == JsonValueKind.String))
                {
                    return document.RootElement.EnumerateArray()
                        .Select(item => Trimmed(item.GetString()).ToLowerInvariant())
                        .Where(token => token.Length > 0)
                        .ToList();
                }
            }
            catch (JsonException)
            {
                // Ignore malformed bracket input.
            }
        }

        // Because '+' and ',' are separators here, a comma key can only be requested through the
        // JSON array form, for example ["ctrl", ","].
        return trimmed.Replace('+', ',')
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(token => Trimmed(token).ToLowerInvariant())
            .Where(token => token.Length > 0)
            .ToList();
    }

    private static ushort? ModifierFor(string token) => token switch
    {
        "cmd" or "command" => VkControl,
        "control" or "ctrl" => VkControl,
        "shift" => VkShift,
        "alt" or "option" => VkAlt,
        "win" or "windows" or "meta" or "super" => VkWindows,
        "fn" or "function" => NoKey,
        _ => null,
    };

    private static ushort? KeyCodeFor(string token)
    {
        if (token is [>= 'a' and <= 'z'])
        {
            // Letters and digits map onto consecutive code ranges, so "s" gives 0x41 + 18 = 0x53.
            return (ushort)(0x41 + token[0] - 'a');
        }

        if (token is [>= '0' and <= '9'])
        {
            return (ushort)(0x30 + token[0] - '0');
        }

        // "f1"–"f20" map from 0x70 upward, and "f01" also parses as f1. Tokens such as "f" or "fa"
        // fail this test and fall through to the table, which returns null for them.
        if (token.Length is 2 or 3 && token.StartsWith('f') && int.TryParse(token[1..], out var function) && function is >= 1 and <= 20)
        {
            return (ushort)(0x70 + function - 1);
        }

        return token switch
        {
            "equal" or "=" => 0xBB,
            "minus" or "-" => 0xBD,
            "rightbracket" or "right_bracket" or "]" => 0xDD,
            "left_bracket" or "leftbracket" or "[" => 0xDB,
            "enter" or "return" => Return,
            "quote" or "apostrophe" or "'" => 0xDE,
            "semicolon" or ";" => 0xBA,
            "backslash" or "\\" => 0xDC,
            "comma" or "," => 0xBC,
            "slash" or "/" => 0xBF,
            "period" or "dot" or "." => 0xBE,
            "tab" => Tab,
            "space" or "spacebar" => 0x20,
            "grave" or "backtick" or "`" => 0xC0,
            "delete" => 0x2E,
            "backspace" => 0x08,
            "escape" or "esc" => 0x1B,
            "left" => 0x25,
            "up" => 0x26,
            "right" => 0x27,
            "down" => 0x28,
            "home" => 0x24,
            "end" => 0x23,
            "pageup" or "page_up" => 0x21,
            "page_down" or "pagedown" => 0x22,
            "insert" => 0x2D,
            "printscreen" => 0x2C,
            "capslock" => 0x14,
            "menu" => 0x5D,
            _ => null,
        };
    }

    /// <summary>
    /// Modifiers hold codes in first-seen order. MainKey is always one non-zero code.
    /// </summary>
    public sealed record Spec(IReadOnlyList<ushort> Modifiers, ushort MainKey);
}
