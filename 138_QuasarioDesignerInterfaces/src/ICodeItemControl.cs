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
        WHILE_LOOP = Loop,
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
        Repeater = Loop,
        // The name the lock proxy's conditionals page (030 lockproxy) gives a loop.
        Cond_While = Loop,
        // The name the fan speed controller's commands page (108) gives a picked command.
        CodeCommand = Command,
        // The name the HTTP IP camera's commands page (043 cameraiphttp) gives a picked command.
        Internal = Command,
        // The name the media controller's conditionals page (152 belmedex) gives a loop.
        Until = Loop,
        // The name the security panel's commands page (031) gives a picked command.
        ProgrammingCommand = Command,
        // The name the serial tuner's commands page (211 tuner232cytabex) gives the command it sends.
        TestDriverCommand = Command,
        // The names the streaming speaker amplifier (159 quasarioesstrmspkr5) gives its conditionals and loops.
        eConditional = Conditional,
        eLoop = Loop,
        // The names the fan proxy (173 fan) gives its conditionals and loops.
        CONDITIONALS = Conditional,
        LOOPS = Loop,
        // The name the DVD proxy's conditionals page (166 dvd) gives a loop.
        Conditional_While = Loop,
        // The names the Nimbus amplifier (097 quasariotrident1) and jalnorix (011) give their conditionals and
        // loops; DEFAULT is the type of a conditionals page made without one (the enum's zero value).
        IfConditional = Conditional,
        WhileConditional = Loop,
        WHILE_CONDITIONAL = Loop,
        // The name the relay proxy's conditionals page (179 talvonor) gives a loop.
        WHILE = Loop,
        DEFAULT = 0,
        // The name the media proxy's conditionals page (142 media) gives a conditional.
        CONDITION = Conditional,
        // The name the dual-load dimmer's commands page (148 selrarix) gives a picked command.
        Function = Command,
        // The name the backup agent's commands page (144 lorretia) gives a picked command.
        Script = Command,
        // The name the contact sensor's conditionals page (172 bridelio) gives a loop.
        WhileCondition = Loop,
        // The name the light proxy's conditionals page (044 lightv2) gives a loop ("While ...").
        ReflexWhile = Loop,
        // The name the room driver's conditionals page (164 roomdevice) gives a loop.
        RepeatWhileConditional = Loop,
        // The names the satellite receiver's pages (130 satellite) give a picked command and a loop.
        driverCommand = Command,
        WhileTrigger = Loop,
        // The name the blinds proxy's conditionals page (192 blind) gives a loop ("While ...").
        Trigger = Loop,
        // The names the in-wall keypad's pages (189 garrinia) give a picked command and a conditional.
        DriverCommand = Command,
        IfCondition = Conditional,
        // The name the remote commissioning commands page (105 remotecommissioning) gives a picked command.
        CommandScript = Command,
        // The name the blinds' conditionals page (077 blindV2) gives a loop.
        ConditionalExpressionWhile = Loop,
        // The name the advanced lighting agent's If page (137 jalsalia) gives a conditional.
        Comparison = Conditional,
        // The names the media scenes agent's pages (199 fenbenex) give a picked command, a conditional and a loop.
        DC_INTRINSIC_COMMAND = Command,
        DC_CONDITIONAL = Conditional,
        DC_WHILE_CONDITIONAL = Loop,
        // The name the A/V switch proxy's commands page (089 avswitch) gives a picked command.
        DirectCommand = Command,
        // The name the intercom proxy (094 intercom) gives its conditionals page's type.
        ConditionalBranch = Conditional,
        // The name the security partition proxy (067 security) gives its loops page's type.
        INT_CONDITIONAL = Loop,
        // The name the push notification agent's commands page (147 galberex) gives a picked command.
        Code = Command,
        // The name the pool proxy's conditionals page (154 pool) gives a loop ("While ...").
        Condition_Wait = Loop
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
