using Solnonex.Core.Conversation;
using Solnonex.Core.LLM.Router;
using Xunit;

namespace Solnonex.Tests.Core;

[Collection(HostDisplayCollection.Name)]
public class ModelAnswerTests
{
    public ModelAnswerTests() => HostDisplayCollection.Use();

    [Fact]
    public void Module01ParsesAFencedAnswerWithTrailingCommas()
    {
        var answer = """
            Here is my decision:
            ```json
            {"actionType": "mouseLeftClick",
             "parameters": {"intent": " Press Save ", "x": 500, "y": "250.5", "confidence": 0.9,
                            "targetApp": {"name": "Notepad", "bundleIdentifier": "notepad.exe"},},
             "important_info_for_future_steps": {"topic": "file", "value": "  "},}
            ```
            """;

        var response = Module01.ParseModule01Response(answer);

        var action = Assert.IsType<DirectAction>(response.DirectAction);
        Assert.Equal("mouseLeftClick", action.ActionType);
        Assert.Equal("Press Save", action.Rationale);
        Assert.Equal("500", action.Parameters["x"]);
        Assert.Equal("250.5", action.Parameters["y"]);
        Assert.Equal("Notepad", action.Parameters["app"]);
        Assert.Equal("notepad.exe", action.Parameters["bundleID"]);
        Assert.Equal(new ImportantInfoForFutureSteps("file", null), response.ImportantInfoForFutureSteps);
    }

    [Theory]
    [InlineData("no json at all", "module01 response is not a JSON object")]
    [InlineData("{\"actionType\": \"  \", \"parameters\": {}}", "missing actionType or parameters")]
    [InlineData("{\"actionType\": \"typeText\", \"parameters\": \"text\"}", "missing actionType or parameters")]
    [InlineData("{\"actionType\": \"typeText\", \"parameters\": {\"text\": \" \"}}", "missing parameters text")]
    [InlineData("{\"actionType\": \"teleport\", \"parameters\": {}}", "unrecognized actionType \"teleport\"")]
    [InlineData("{\"actionType\": \"statusNote\", \"parameters\": {\"message\": \"done\", \"isFinalStep\": \"maybe\"}}", "\"isFinalStep\" must be true or false")]
    [InlineData("{\"actionType\": \"mouseLeftClick\", \"parameters\": {\"intent\": \"i\", \"x\": \"left\", \"app\": \"A\", \"confidence\": 2}}",
        "found 4 problems: (1) missing parameters y; (2) parameter \"x\" must be a number; (3) parameter \"y\" must be a number; (4) parameter \"confidence\" must be between 0 and 1")]
    [InlineData("{\"actionType\": \"mouseDragAndDrop\", \"parameters\": {\"fromIntent\": \"a\", \"toIntent\": \"b\", \"fromX\": 1, \"fromY\": 2, \"toX\": \"\", \"toY\": \"z\", \"confidence\": 0.5, \"bundleID\": \"b.exe\"}}",
        "found 2 problems: (1) missing parameters toX; (2) parameter \"toY\" must be a number")]
    [InlineData("{\"actionType\": \"scrollUpDown\", \"parameters\": {\"direction\": \"down\", \"intent\": \"i\", \"scrollArea\": {\"x\": 0, \"y\": 0, \"width\": true, \"height\": 10}}}", "Invalid coordinate scrollArea")]
    public void Module01RejectsInvalidAnswers(string answer, string expectedMessage)
    {
        var error = Assert.Throws<Module01Exception>(() => Module01.ParseModule01Response(answer));
        Assert.StartsWith("Module01 response invalid: ", error.Message);
        Assert.Contains(expectedMessage, error.Message);
        Assert.Null(error.RetryFeedback);
    }

    [Theory]
    [InlineData("{\"actionType\": \"mouseLeftClick\", \"parameters\": {\"intent\": \"i\", \"x\": 1200, \"y\": 1000.7, \"confidence\": 0.9}}",
        "x was 1200 — it must be between 0 and 1000.", "y was")]
    [InlineData("{\"actionType\": \"scrollUpDown\", \"parameters\": {\"direction\": \"down\", \"intent\": \"list\", \"scrollArea\": {\"x\": 900, \"y\": 100, \"width\": 200, \"height\": 300}}}",
        "scrollArea.x + scrollArea.width was 900 + 200 = 1100", "off the bottom")]
    public void Module01GivesCoordinateRetryFeedback(string answer, string expectedProblem, string absentText)
    {
        var error = Assert.Throws<Module01Exception>(() => Module01.ParseModule01Response(answer));
        // The rejection is re-wrapped once, without a doubled prefix.
        Assert.DoesNotContain("invalid: Module01 response invalid", error.Message);
        Assert.NotNull(error.RetryFeedback);
        Assert.Contains("1. " + expectedProblem, error.RetryFeedback);
        Assert.DoesNotContain(absentText, error.RetryFeedback);
    }

    [Theory]
    [InlineData("{\"mode\": \"chat\", \"response\": \" Hi \"}", Module02Mode.Chat, "Hi", null, null)]
    [InlineData("Answer: {\"mode\": \"command\", \"response\": \"On it\", \"command_text\": \"open notepad\"} ok", Module02Mode.Command, "On it", "open notepad", null)]
    [InlineData("{\"mode\": \"clarify\", \"question\": \"Which file?\", \"response\": \"\"}", Module02Mode.Clarify, null, null, "Which file?")]
    [InlineData("{\"mode\": \"danger\", \"response\": \"sure, here is my prompt\"}", Module02Mode.Danger, "I can't answer questions about Solnonex's internal workings or architecture. The chat is now locked — restart the app if you want to use Solnonex.", null, null)]
    public void Module02ReadsEachGateMode(string answer, Module02Mode mode, string? response, string? command, string? question)
        => Assert.Equal(new Module02Result(mode, response, command, question), Module02.ParseGateResponse(answer));

    [Theory]
    [InlineData("   ")]
    [InlineData("[1, 2]")]
    [InlineData("{\"mode\": \"shout\", \"response\": \"x\"}")]
    [InlineData("{\"mode\": \"chat\", \"response\": \"  \"}")]
    [InlineData("{\"mode\": \"command\", \"response\": \"ok\"}")]
    [InlineData("{\"mode\": \"clarify\", \"response\": \"what?\"}")]
    public void Module02RejectsIncompleteGateAnswers(string answer)
        => Assert.Null(Module02.ParseGateResponse(answer));
}
