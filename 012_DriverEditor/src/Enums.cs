/*
 * Declares the editor's shared event-handler signatures and its enums for validator logging,
 * editor languages, searching, property kinds and dialog actions. It also declares a preference
 * for when a modified date is set, whose values can be combined bitwise. Handlers take nothing, a
 * file name, a sender object or a change type. Most enums number their members from zero, and two
 * assign explicit values.
 */
namespace DriverEditor
{
    public delegate void OpenFileHandler(string filename);
    public delegate void FileModifiedOutSideHandler(System.IO.WatcherChangeTypes type, string filename);
    public delegate void ActiveTextChangedHandler(System.Windows.Forms.Control sender, System.EventArgs e);
    public delegate void DeviceDataLoadedHandler();
    public delegate void DeviceDataChangedHandler();
    public delegate void CloseProjectHandler();
    public delegate void IRCodeDisconnectHandler();
    public delegate void GotoBookmarkHandler(object o);
    public delegate void IRCodeRemovedHandler(object o);
    public delegate void IRCodeAddedHander(object o);
    
    public delegate void A_Value_ChangedHandler(object sender, System.EventArgs e);
    public delegate void A_SerialValue_ChangedHandler(object sender, System.EventArgs e);

    public enum DriverValidatorLogLevels
    {
        /// <summary>
        /// Numbering starts at 1, so FATAL is 2 and so on up to DEBUG at 8, and the default value 0
        /// matches no named level.
        /// </summary>
        WARN = 1,
        FATAL,
        FAIL,
        ERROR,
        PASS,
        INFO,
        NOT_IMPLEMENTED,
        DEBUG
    }

    public enum DriverValidatorVerboseLevels
    {
        None,
        Least,
        Most
    }

    public enum EditorTypes
    {
        lua,
        xml,
        txt,
        rtf,
        html,
        javascript,
        css
    }

    public enum SearchAndReplaceType
    {
        SEARCH,
        REPLACE
    }

    public enum NavigateDirections	// direction to advance when using prev/next on routines
    {
        Forward,
        Reverse
    }

    public enum Property_Types
    {
        /// <summary>
        /// UNKNOWN is the first member, so it is 0 and is also the value of an unassigned
        /// Property_Types field.
        /// </summary>
        UNKNOWN,
        RANGED_INTEGER,
        LIST,
        STRING,
        RANGED_FLOAT,
        DEVICE_SELECTOR,
        COLOR_SELECTOR,
        DYNAMIC_LIST
    }

    public enum DialogActions	// possible actions for dialogs
    {
        Add,
        Edit,
        Delete
    }

    public enum FunctionVariableType
    {
        FUNCTION,
        VARIABLE,
    }

    public enum SearchType
    {
        SEARCH,
        REPLACE,
        REGEX,
        REPLACEALL
    }

    public enum SearchOptions
    {
        NONE,
        CASE,
        WHOLEWORDS,
        REGEX,
        WRAP
    }
}

namespace DriverEditor.Preferences
{
    [System.Flags]
    public enum ModifiedDateOption
    {
        /// <summary>
        /// Each value is a separate bit, so options combine: OnSave | OnExport gives 6, and all
        /// three together give 7.
        /// </summary>
        Manual = 0x01,
        OnSave = 0x02,
        OnExport = 0X04
    }
}
