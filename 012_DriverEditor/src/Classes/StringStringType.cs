// Name/value pairs the views list: RF connection types (StringStringType) and the DriverWorks API
// and proxy command lookups (StringStringObjectType), read from the driver database.
namespace DriverEditor
{
    /// <summary>
    /// A list shows the Name; the driver XML stores the Value.
    /// </summary>
    public class StringStringType
    {
        public StringStringType(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A name, its text (a tool tip or a description) and one more value: a help string or an
    /// index. Two entries with the same name, text and value are equal.
    /// </summary>
    public class StringStringObjectType
    {
        public StringStringObjectType(string name, string value, object obj)
        {
            Name = name;
            Value = value;
            Object = obj;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public object Object { get; set; }

        public override bool Equals(object obj)
        {
            StringStringObjectType other = obj as StringStringObjectType;
            return other != null && Equals(Name, other.Name) && Equals(Value, other.Value) && Equals(Object, other.Object);
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
