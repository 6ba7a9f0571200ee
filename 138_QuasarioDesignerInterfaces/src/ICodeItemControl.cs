namespace Quasario.Designer.Interfaces
{
    /// <summary>
    /// Command starts at 1, so 0 is not a valid code item type.
    /// </summary>
    public enum CodeItemType
    {
        Command = 1,
        Conditional,
        Loop,
        Else,
        Comment,
        Operator,
        DefaultResponse,
        // The names drivers give the same types.
        COMMAND = Command,
        Action = Command,
        ACTION = Command,
        Condition = Conditional,
        LoopCondition = Loop,
        CIT_While = Loop,
        CONDITIONAL = Conditional,
        LOOP = Loop,
        // The names the agents' If and While code items give them.
        If = Conditional,
        While = Loop,
        // The names the summary of programming gives them.
        CODEITEMTYPE_COMMAND = Command,
        CODEITEMTYPE_CONDITIONAL = Conditional,
        CODEITEMTYPE_LOOP = Loop,
        CODEITEMTYPE_ELSE = Else,
        CODEITEMTYPE_COMMENT = Comment,
        // The names the generic Lua driver (135 luagen) gives a picked command and a loop.
        SendOperationOfSelectedCodeItem = Command,
        Repeater = Loop
    }

    /// <summary>
    /// Delay starts at 1, so 0 is not a valid control type.
    /// </summary>
    public enum ProgrammingControlType
    {
        Delay = 1,
        Break,
        Stop,
        Else,
        ElseIf,
        Comment,
        And,
        Or
    }

    /// <summary>
    /// Reports an edited code item with its type, a readable description and its XML data.
    /// </summary>
    public delegate void CodeItemChangedEventHandler(CodeItemType type,string description, string xmlData);

    public interface ICodeItemControl
    {
        event CodeItemChangedEventHandler CodeItemChanged;
    }
}
