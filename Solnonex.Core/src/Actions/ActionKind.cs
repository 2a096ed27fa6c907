/*
 * Action categories; Other collects any raw action type ActionTypes.From does not recognise.
 */
namespace Solnonex.Core.Actions;

public enum ActionKind
{
    LaunchApp,
    TypeText,
    ShellCommand,
    PressShortcut,
    MouseLeftClick,
    MouseRightClick,
    MouseDoubleLeftClick,
    MouseDragAndDrop,
    ScrollUpDown,
    AskUser,
    ReportToUser,
    Other
}
