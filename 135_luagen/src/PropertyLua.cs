/*
 * Models typed properties that are read from XML nodes or built in code, each exposing its value
 * as text through PropertyValue. PropertyLua parses the shared name, read-only flag, attribute
 * bits, description and tooltip, and each subclass then reads its own child elements and keeps a
 * typed CurrentValue. The integer, float, scroll and track kinds store only values inside their
 * inclusive minimum and maximum, and the list kind stores only one of its possible values. Writes
 * that these kinds reject or cannot parse are dropped without error, leaving the old value.
 * ListItem is a separate record of a name and two ids whose ToString gives the name.
 */
using System;
using System.Xml;

namespace lua_gen
{
    /// <summary>
    /// Base for all property kinds; each subclass decides how PropertyValue converts between text
    /// and its stored value.
    /// </summary>
    public abstract class PropertyLua
    {
        /// <summary>
        /// Bit mask that IsVisible tests against the attribute bits; other bits are stored and
        /// returned by Attribs but not read here.
        /// </summary>
        public const Int32 ATTRIBS_IS_HIDDEN = 1;

        /// <summary>
        /// Text form of the value; numeric and list kinds ignore text they cannot accept instead of
        /// throwing.
        /// </summary>
        public abstract String PropertyValue { get;set;}

        private readonly bool m_IsReadOnly = false;
        private readonly String m_PropertyName = String.Empty;
        private Int32 m_attribs = 0;
        /// <summary>
        /// Neither constructor sets this, so it stays empty until a caller assigns ProxyBinding.
        /// </summary>
        private string m_proxyBinding = String.Empty;
        private readonly string m_description = String.Empty;
        private readonly string m_tooltip = String.Empty;

        /// <summary>
        /// The name element is required: if it is missing, SelectSingleNode returns null and
        /// reading InnerText throws. The other elements are optional and keep their defaults when
        /// absent, but when present readonly must parse as a Boolean and Attribs as an Int32, or
        /// the constructor throws.
        /// </summary>
        public PropertyLua( XmlNode property )
        {
            m_PropertyName = ( property.SelectSingleNode("name") ).InnerText;

            if ( property.SelectSingleNode( "readonly"  ) != null ) {
                m_IsReadOnly = Boolean.Parse( property.SelectSingleNode( "readonly" ).InnerText );
            }

            if( property.SelectSingleNode( "Attribs" ) != null ) {
                m_attribs = Int32.Parse( property.SelectSingleNode( "Attribs" ).InnerText );
            }
            if( property.SelectSingleNode( "description" ) != null ) {
                m_description = property.SelectSingleNode( "description" ).InnerText;
            }
            if( property.SelectSingleNode( "tooltip" ) != null ) {
                m_tooltip = property.SelectSingleNode( "tooltip" ).InnerText;
            }
        }

        /// <summary>
        /// Builds a property without XML, so description and tooltip stay empty.
        /// </summary>
        public PropertyLua( String PropertyName, bool IsReadOnly, Int32 attribs )
        {
            m_PropertyName = PropertyName;
            m_IsReadOnly = IsReadOnly;
            m_attribs = attribs;
        }

        public String PropertyDescription {

            get {
                return m_description;
            }
        }

        public String PropertyToolTip {
            get {
                return m_tooltip;
            }
        }

        public String PropertyName {
            get {
                return m_PropertyName;
            }
        }

        public String ProxyBinding {
            get {
                return m_proxyBinding;
            }
            set {
                m_proxyBinding = value;
            }
        }

        public bool IsReadOnly {
            get {
                return m_IsReadOnly;
            }
        }

        /// <summary>
        /// Hidden only when the lowest attribute bit is set: attribs 3 gives false, while 2 and 0
        /// give true.
        /// </summary>
        public bool IsVisible {
            get {
                if ( ( m_attribs & ATTRIBS_IS_HIDDEN ) != 0 ) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Setting this after construction changes IsVisible at once, since IsVisible reads the
        /// field on every call.
        /// </summary>
        public Int32 Attribs { 
            get {
                return m_attribs;
            }

            set {
                m_attribs = value;
            }
        }
    }

    /// <summary>
    /// Integer property limited to an inclusive range; PropertyLuaScroll and PropertyLuaTrack
    /// follow the same rules.
    /// </summary>
    public class PropertyRangedInteger : PropertyLua
    {
        private readonly Int32 m_MinimumValue = 0;
        private readonly Int32 m_MaximumValue = 0;
        private Int32 m_CurrentValue = 0;

        /// <summary>
        /// Default, minimum and maximum are all required and must parse as Int32. The default is
        /// written straight to the field before the bounds are read, so it is not checked against
        /// the range: a default of 20 with maximum 10 is kept as 20.
        /// </summary>
        public PropertyRangedInteger( XmlNode property ) : base( property )
        {
            m_CurrentValue = Int32.Parse( property.SelectSingleNode( "default" ).InnerText );
            m_MinimumValue = Int32.Parse( property.SelectSingleNode( "minimum" ).InnerText );
            m_MaximumValue = Int32.Parse( property.SelectSingleNode( "maximum" ).InnerText );
        }

        /// <summary>
        /// Starts CurrentValue at MinimumValue, which is in range whenever minimum is not above
        /// maximum.
        /// </summary>
        public PropertyRangedInteger( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, bool IsReadOnly, Int32 attribs ) : base( PropertyName, IsReadOnly, attribs )
        {
            m_MinimumValue = MinimumValue;
            m_MaximumValue = MaximumValue;
            m_CurrentValue = MinimumValue;
        }

        public PropertyRangedInteger( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, Int32 InitialValue, bool IsReadOnly, Int32 attribs ) 
            : 
            this( PropertyName, MinimumValue, MaximumValue, IsReadOnly, attribs )
        {
            // Goes through the range-checked setter, so an out-of-range start is ignored: minimum
            // 0, maximum 10 and initial 15 leave the value at 0.
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue.ToString();
            }
            set
            {
                Int32 value2;
                // Text that is not an integer, null included, is dropped and the current value
                // stays. This overload of Int32.TryParse follows the current culture, as does
                // ToString in the getter.
                if ( !Int32.TryParse( value, out value2 ) ) {
                    return;
                }

                CurrentValue = value2;
            }
        }

        public Int32 CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                // Inclusive on both ends, and a value outside the range is ignored without an
                // error. If minimum is above maximum, no value passes and the value set at
                // construction stays.
                if( ( value >= MinimumValue ) && ( value <= MaximumValue ) ) {
                    m_CurrentValue = value;
                }
            }
        }

        public Int32 MinimumValue {
            get {
                return m_MinimumValue;
            }
        }

        public Int32 MaximumValue {
            get {
                return m_MaximumValue;
            }
        }
    }

    /// <summary>
    /// Double-valued counterpart of PropertyRangedInteger, with all text conversions done in the
    /// invariant culture.
    /// </summary>
    public class PropertyRangedFloat : PropertyLua
    {
        private readonly double m_MinimumValue = 0.0;
        private readonly double m_MaximumValue = 0.0;
        private double m_CurrentValue = 0.0;

        public PropertyRangedFloat( XmlNode property )
            :
            base( property )
        {
            // Invariant parsing reads a default written as 0.5 as one half on any machine culture;
            // as in the integer kind, the default bypasses the range check.
            m_CurrentValue = double.Parse( property.SelectSingleNode( "default" ).InnerText, System.Globalization.NumberFormatInfo.InvariantInfo );
            m_MinimumValue = double.Parse( property.SelectSingleNode( "minimum" ).InnerText, System.Globalization.NumberFormatInfo.InvariantInfo );
            m_MaximumValue = double.Parse( property.SelectSingleNode( "maximum" ).InnerText, System.Globalization.NumberFormatInfo.InvariantInfo );
        }

        public PropertyRangedFloat( String PropertyName, double MinimumValue, double MaximumValue, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            m_MinimumValue = MinimumValue;
            m_MaximumValue = MaximumValue;
            m_CurrentValue = MinimumValue;
        }

        public PropertyRangedFloat( String PropertyName, double MinimumValue, double MaximumValue, double InitialValue, bool IsReadOnly, Int32 attribs )
            :
            this( PropertyName, MinimumValue, MaximumValue, IsReadOnly, attribs )
        {
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                // Invariant formatting always writes a period as the decimal separator, so the
                // text the getter returns parses back through the setter.
                return CurrentValue.ToString( System.Globalization.CultureInfo.InvariantCulture );
            }

            set {
                double value2;
                // Parsed with the invariant culture, matching the text the getter writes.
                if( !double.TryParse( value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.NumberFormatInfo.InvariantInfo, out value2 ) ) {
                    return;
                }
                CurrentValue = value2;
            }
        }

        public double CurrentValue {
            get {
                return m_CurrentValue;
            }

            set {
                // NaN fails both comparisons, so it is never stored; an infinity passes only if
                // the matching bound is itself infinite.
                if( ( value >= MinimumValue ) && ( value <= MaximumValue ) ) {
                    m_CurrentValue = value;
                }
            }
        }

        public double MinimumValue {
            get {
                return m_MinimumValue;
            }
        }

        public double MaximumValue {
            get {
                return m_MaximumValue;
            }
        }
    }

    /// <summary>
    /// Free-text property with no checks on its value; the XML form may also mark it as a password.
    /// </summary>
    public class PropertyLuaString : PropertyLua
    {
        private string m_CurrentValue;
        private bool m_IsPassword = false;

        public PropertyLuaString( XmlNode property )
            :
            base( property )
        {
            // The default element is required, so its absence throws, unlike the optional password
            // element.
            CurrentValue = property.SelectSingleNode( "default" ).InnerText;
            if( property.SelectSingleNode( "password" ) != null ) {
                m_IsPassword = Boolean.Parse( property.SelectSingleNode( "password" ).InnerText );
            }
        }

        /// <summary>
        /// A property built in code is never a password, since only the XML constructor sets the
        /// flag.
        /// </summary>
        public PropertyLuaString( String PropertyName, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = "";
        }

        public PropertyLuaString( String PropertyName, String InitialValue, bool IsReadOnly, Int32 attribs )
            :
            this( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue;
            }
            set
            {
                // Any string is accepted, null included, so PropertyValue can return null after
                // such a write.
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                m_CurrentValue = value;
            }
        }

        public bool IsPassword {
            get {
                return m_IsPassword;
            }
        }
    }

    /// <summary>
    /// String property stored exactly as given; it has no password flag and no constructor taking a
    /// starting value.
    /// </summary>
    public class PropertyLuaLink : PropertyLua
    {
        private string m_CurrentValue;

        public PropertyLuaLink( XmlNode property )
            : base( property )
        {
            // The default element is required, as in the other string-backed kinds.
            CurrentValue = property.SelectSingleNode( "default" ).InnerText;
        }

        public PropertyLuaLink( String PropertyName, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = "";
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue;
            }
            set {
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                m_CurrentValue = value;
            }
        }
    }

    /// <summary>
    /// Keeps its color value as unchecked text in the same way as PropertyLuaString, without the
    /// password flag.
    /// </summary>
    public class PropertyLuaColorSelector : PropertyLua
    {
        private string m_CurrentValue;

        public PropertyLuaColorSelector( XmlNode property )
            : base( property )
        {
            // The default element is required; its text is stored without any format check.
            CurrentValue = property.SelectSingleNode( "default" ).InnerText;
        }

        public PropertyLuaColorSelector( String PropertyName, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = "";
        }

        public PropertyLuaColorSelector( String PropertyName, String InitialValue, bool IsReadOnly, Int32 attribs )
            :
            this( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue;
            }
            set
            {
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                m_CurrentValue = value;
            }
        }
    }

    /// <summary>
    /// Choice property whose value must be one of PossibleValues, in either a fixed LIST form read
    /// from items or a DYNAMIC_LIST form that loads no items.
    /// </summary>
    public class PropertyList : PropertyLua
    {
        private string m_CurrentValue;
        /// <summary>
        /// Starts empty so the Contains check in the CurrentValue setter works before any items are
        /// added.
        /// </summary>
        private System.Collections.Generic.List<String> m_PossibleValues = new System.Collections.Generic.List<String>();
        private String m_ListType;

        public PropertyList( XmlNode property, String listType = "LIST" )
            : base( property )
        {
            // ListType is stored first so PropertyValue later takes the matching branch. A type
            // other than the two handled loads nothing, and PropertyValue then returns an empty
            // string.
            ListType = listType;

            switch ( listType )
            {
                case "LIST":
                    {
                        // The items element is required for LIST, and duplicate item texts are
                        // kept.
                        foreach( XmlNode onePossibleValueNode in property.SelectSingleNode( "items" ).SelectNodes( "item" ) ) {
                            PossibleValues.Add( onePossibleValueNode.InnerText );
                        }

                        // The first item is picked as a fallback before the default is tried.
                        if( PossibleValues.Count > 0 ) {
                            CurrentValue = PossibleValues.ToArray()[0];
                        }

                        // The default element is required here, and the setter takes it only if it
                        // matches an item: items A and B with default B select B, while default C
                        // leaves A. With no items CurrentValue stays null.
                        CurrentValue = property.SelectSingleNode( "default" ).InnerText;
                        break;
                    }
                case "DYNAMIC_LIST":
                    {
                        // For a dynamic list the default is optional and is written to the field
                        // directly, because the setter would reject it against the empty
                        // PossibleValues.
                        XmlNode defaultValueNode = property.SelectSingleNode( "default" );
                        if( defaultValueNode != null )
                        {
                            m_CurrentValue = defaultValueNode.InnerText;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A list built in code is a plain "LIST", the XML constructor's default, so PropertyValue
        /// returns its CurrentValue.
        /// </summary>
        public PropertyList( String PropertyName, System.Collections.Generic.List<String> PossibleValuesList, bool IsReadOnly , Int32 attribs)
            : base( PropertyName, IsReadOnly, attribs )
        {
            ListType = "LIST";
            // Values are copied, so later changes to the caller's list do not affect this
            // property.
            foreach( String value in PossibleValuesList )
            {
                PossibleValues.Add( value );
            }

            // With an empty list CurrentValue stays null, and no write can succeed until items are
            // added.
            if( PossibleValues.Count > 0 ) {
                CurrentValue = PossibleValues.ToArray()[0];
            }
        }
 
        public System.Collections.Generic.List<String> PossibleValues {
            get {
                return m_PossibleValues;
            }
            // Replacing the list does not recheck CurrentValue, which may then name a value absent
            // from the new list.
            set {
                m_PossibleValues = value;
            }
        }

        public String ListType {
            get {
                return m_ListType;
            }
            set {
                m_ListType = value;
            }
        }

        public override String PropertyValue
        {
            get {
                String curval = "";
                // Both known types return the stored value; any other ListType yields an empty
                // string.
                switch( ListType ) 
                {
                    case "LIST":
                    {
                        curval = m_CurrentValue;
                        break;
                    }

                    case "DYNAMIC_LIST":
                    {
                        curval = m_CurrentValue;
                        break;
                    }
                }
                return curval;
            }
            set {
                // Writes go through the membership check, so for a DYNAMIC_LIST, whose
                // PossibleValues starts empty, they are ignored unless items have been added.
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                // List.Contains compares strings exactly and case-sensitively: with items On and
                // Off, writing on is ignored.
                if( m_PossibleValues.Contains( value ) ) {
                    m_CurrentValue = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds the current selection as raw text, plus either the item strings of a device selector
    /// in C4IList or the variable type of a variable selector.
    /// </summary>
    public class LuaPropertyDeviceSelector : PropertyLua
    {
        private String m_CurrentValue = String.Empty;
        private bool m_isMultiSelect = false;
        private System.Collections.Generic.List<String> m_c4iList = new System.Collections.Generic.List<String>();
        private String m_selectorType  = String.Empty;
        private String m_variableType = String.Empty;

        public LuaPropertyDeviceSelector( XmlNode property, String selectorType = "DEVICE_SELECTOR" )
            : base( property )
        {
            // A selector type other than the two handled reads no extra elements, leaving the list
            // empty and multiselect false.
            SelectorType = selectorType;

            switch ( SelectorType )
            {
                case "DEVICE_SELECTOR":
                {
                    m_variableType = "";
                    // The items element is required for a device selector; a missing one throws.
                    foreach( XmlNode oneDeviceTypeNode in property.SelectSingleNode("items").SelectNodes("item") ) 
                    {
                        m_c4iList.Add( oneDeviceTypeNode.InnerText );
                    }

                    // Multiselect is optional but, when present, must parse as a Boolean.
                    if ( property.SelectSingleNode( "multiselect" ) != null ) {
                        m_isMultiSelect = Boolean.Parse( property.SelectSingleNode( "multiselect" ).InnerText );
                    }
                    break;
                }
                case "VARIABLE_SELECTOR":
                {
                    // The list is already empty on a new object; clearing it and resetting
                    // multiselect means a variable selector carries no device items whatever the
                    // XML holds.
                    m_c4iList.Clear();
                    m_isMultiSelect = false;

                    XmlNode variableTypeNode = property.SelectSingleNode( "variabletype" );
                    if( variableTypeNode != null )
                    {
                        VariableType = variableTypeNode.InnerText;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A selector built in code is always read-only, has empty selector and variable types, and
        /// starts with an empty CurrentValue.
        /// </summary>
        public LuaPropertyDeviceSelector( String propertyName, System.Collections.Generic.List<String> c4iList, bool isMultiSelect , Int32 attribs) 
            : base( propertyName, true, attribs )
        {
            // Copies each entry so the caller's list stays separate.
            foreach( String s in c4iList )
            {
                m_c4iList.Add( s );
            }

            m_isMultiSelect = isMultiSelect;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue;
            }
            set {
                // No check against C4IList or multiselect is made; any string is stored.
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                m_CurrentValue = value;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it alter this property's items.
        /// </summary>
        public System.Collections.Generic.List<String> C4IList {
            get {
                return m_c4iList;
            }
        }

        public bool IsMultiSelect {
            get {
                return m_isMultiSelect;
            }
        }

        public String SelectorType {
            get {
                return m_selectorType;
            }
            set {
                m_selectorType = value;
            }
        }

        public String VariableType {
            get {
                return m_variableType;
            }
            set {
                m_variableType = value;
            }
        }
    }

    /// <summary>
    /// Pairs a display name with a device id and a variable id; ToString returns the name, so
    /// controls that list these objects show their names.
    /// </summary>
    public class ListItem 
    {
        private Int32 m_deviceId;
        private Int32 m_variableId;
        private String m_listName;

        public Int32 DeviceId
        {
            get {
                return m_deviceId;
            }
        }

        public Int32 VariableId
        {
            get {
                return m_variableId;
            }
        }

        public ListItem( String listName, Int32 deviceID, Int32 variableId )
        {
            m_listName     = listName;
            m_deviceId     = deviceID;
            m_variableId   = variableId;
        }

        public ListItem( String listName )
        {
            m_listName = listName;
            // Both ids are set to -1 when only a name is given.
            m_deviceId = -1;
            m_variableId = -1;
        }

        public override String ToString() 
        {
            return m_listName;
        }
    }

    /// <summary>
    /// Label property that behaves like PropertyLuaString, including the optional password flag
    /// read from XML.
    /// </summary>
    public class PropertyLuaLabel : PropertyLua
    {
        private string m_CurrentValue;
        private bool m_IsPassword = false;
        
        public PropertyLuaLabel( XmlNode property )
            : base( property )
        {
            // The default element is required; password is optional but must parse as a Boolean
            // when present.
            CurrentValue = property.SelectSingleNode( "default" ).InnerText;
            if ( property.SelectSingleNode( "password" ) != null )
            {
                m_IsPassword = Boolean.Parse( property.SelectSingleNode( "password" ).InnerText );
            }
        }

        public PropertyLuaLabel( String PropertyName, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = "";
        }

        public PropertyLuaLabel( String PropertyName, String InitialValue, bool IsReadOnly, Int32 attribs )
            :
            this( PropertyName, IsReadOnly, attribs )
        {
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue;
            }
            set
            {
                CurrentValue = value;
            }
        }

        public String CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                m_CurrentValue = value;
            }
        }

        public bool IsPassword {
            get {
                return m_IsPassword;
            }
        }
    }

    /// <summary>
    /// Integer property with the same rules as PropertyRangedInteger: an XML default is stored
    /// unchecked, and later writes must fall inside the inclusive range.
    /// </summary>
    public class PropertyLuaScroll : PropertyLua
    {
        private readonly Int32 m_MinimumValue = 0;
        private readonly Int32 m_MaximumValue = 0;
        private Int32 m_CurrentValue = 0;

        public PropertyLuaScroll( XmlNode property ) : base( property )
        {
            m_CurrentValue = Int32.Parse( property.SelectSingleNode( "default" ).InnerText );
            m_MinimumValue = Int32.Parse( property.SelectSingleNode( "minimum" ).InnerText );
            m_MaximumValue = Int32.Parse( property.SelectSingleNode( "maximum" ).InnerText );
        }

        public PropertyLuaScroll( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            m_MinimumValue = MinimumValue;
            m_MaximumValue = MaximumValue;
            // Starting at the minimum matters for the next constructor, which uses the checked
            // setter, so initial 50 with range 0 to 10 leaves 0.
            m_CurrentValue = MinimumValue;
        }

        public PropertyLuaScroll( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, Int32 InitialValue, bool IsReadOnly, Int32 attribs )
            : this( PropertyName, MinimumValue, MaximumValue, IsReadOnly, attribs )
        {
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get {
                return CurrentValue.ToString();
            }
            set
            {
                Int32 value2;
                // Text that is not an integer is ignored and the current value stays.
                if ( !Int32.TryParse( value, out value2 ) ) {
                    return;
                }

                CurrentValue = value2;
            }
        }

        public Int32 CurrentValue {
            get {
                return m_CurrentValue;
            }
            set {
                // With minimum 1 and maximum 5, writing 5 stores it and writing 6 leaves the old
                // value.
                if( ( value >= MinimumValue ) && ( value <= MaximumValue ) ) {
                    m_CurrentValue = value;
                }
            }
        }

        public Int32 MinimumValue {
            get {
                return m_MinimumValue;
            }
        }

        public Int32 MaximumValue {
            get {
                return m_MaximumValue;
            }
        }
    }

    // PropertyLuaTrack for data of type INTEGER
    public class PropertyLuaTrack : PropertyLua
    {
        private readonly Int32 m_MinimumValue = 0;
        private readonly Int32 m_MaximumValue = 0;
        private Int32 m_CurrentValue = 0;

        /// <summary>
        /// Reads the three required elements; as in the other integer kinds, the default is not
        /// range-checked.
        /// </summary>
        public PropertyLuaTrack( XmlNode property )
            : base( property )
        {
            m_CurrentValue = Int32.Parse( property.SelectSingleNode( "default" ).InnerText );
            m_MinimumValue = Int32.Parse( property.SelectSingleNode( "minimum" ).InnerText );
            m_MaximumValue = Int32.Parse( property.SelectSingleNode( "maximum" ).InnerText );
        }

        public PropertyLuaTrack( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, bool IsReadOnly, Int32 attribs )
            : base( PropertyName, IsReadOnly, attribs )
        {
            m_MinimumValue = MinimumValue;
            m_MaximumValue = MaximumValue;
            m_CurrentValue = MinimumValue;
        }

        public PropertyLuaTrack( String PropertyName, Int32 MinimumValue, Int32 MaximumValue, Int32 InitialValue, bool IsReadOnly, Int32 attribs )
            : this( PropertyName, MinimumValue, MaximumValue, IsReadOnly, attribs )
        {
            // An out-of-range initial value is ignored by the checked setter, leaving the minimum.
            CurrentValue = InitialValue;
        }

        public override String PropertyValue
        {
            get
            {
                return CurrentValue.ToString();
            }
            set
            {
                Int32 value2;
                // Parsing follows the current culture; on failure the stored value is kept.
                if ( !Int32.TryParse( value, out value2 ) )
                {
                    return;
                }

                CurrentValue = value2;
            }
        }

        public Int32 CurrentValue
        {
            get
            {
                return m_CurrentValue;
            }
            set
            {
                // Bounds are inclusive, and rejected values are dropped without error.
                if ( ( value >= MinimumValue ) && ( value <= MaximumValue ) )
                {
                    m_CurrentValue = value;
                }
            }
        }

        public Int32 MinimumValue
        {
            get
            {
                return m_MinimumValue;
            }
        }

        public Int32 MaximumValue
        {
            get
            {
                return m_MaximumValue;
            }
        }

    }
}
