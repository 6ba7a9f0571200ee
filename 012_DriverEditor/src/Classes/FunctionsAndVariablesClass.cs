// One Lua function or variable found in a project file, as the Functions and Variables view
// lists it.
namespace DriverEditor
{
    public class FunctionsAndVariablesClass
    {
        public FunctionVariableType Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Counted from 1.
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// The full path of the Lua file.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// The same kind, name and file is the same entry, so a rescan replaces an entry (with
        /// its new line number) instead of listing it twice.
        /// </summary>
        public override bool Equals(object obj)
        {
            FunctionsAndVariablesClass other = obj as FunctionsAndVariablesClass;
            return other != null && Type == other.Type && Name == other.Name && Filename == other.Filename;
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (Filename ?? string.Empty).GetHashCode();
        }
    }
}
