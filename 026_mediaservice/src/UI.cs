/*
 * Builds an object model of a user interface from an XML description. The UI constructor makes
 * several passes over the root element's children through ParseRoot, and each pass hands the
 * matching sections to parsers that construct icon groups, actions, screens, tabs, search,
 * now-playing, dashboard and notification objects. Parsed items are stored in id-keyed
 * dictionaries on UI. Constructors that refer to other items resolve ids through the UI's Find
 * methods, so a lookup only succeeds for items parsed in an earlier pass. Required child elements
 * are read with SelectSingleNode(...).InnerText, so a missing one raises NullReferenceException,
 * which the try blocks in UI turn into UIException naming the section.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace media_service
{
    /// <summary>
    /// Holds the history settings of a Search section; Search creates it only when a History child
    /// exists.
    /// </summary>
    public class SearchHistory
    {
        public SearchHistory(UI ui, XmlNode node)
        {
            // TextProperty is required: without it InnerText is read from null, and ParseRoot's
            // Search case reports the NullReferenceException as "Error parsing Search".
            TextProperty = node.SelectSingleNode("TextProperty").InnerText;
            // Passing false as the default means a History element without Predictive does not
            // turn predictive history on.
            Predictive = UIHelper.GetBool(node, "Predictive", false);
            XmlNode DataCommandNode = node.SelectSingleNode("DataCommand");
            // DataCommand, DeleteCommand and CanDelete are each optional and stay null when their
            // element is absent, so consumers must null-check them.
            if (DataCommandNode != null) DataCommand = new Command(DataCommandNode);
            XmlNode DeleteCommandNode = node.SelectSingleNode("DeleteCommand");
            if (DeleteCommandNode != null) DeleteCommand = new Command(DeleteCommandNode);
            XmlNode CanDeleteNode = node.SelectSingleNode("CanDelete");
            if (CanDeleteNode != null) CanDelete = new PropertyValues(CanDeleteNode);
        }

        public String TextProperty { get; private set; }
        public bool Predictive { get; private set; }
        public Command DataCommand { get; private set; }
        public Command DeleteCommand { get; private set; }
        public PropertyValues CanDelete { get; private set; }
    }

    /**
    *  	<Search>
    *		<Filters>
    *			<SearchFilter>
    *   	</Filters>
    *		<History
    *	</Search>
    */
    public class Search
    {
        /// <summary>
        /// Reads the search filters and the optional history from the Search element; the UI is
        /// passed down so that SearchFilter and SearchHistory can resolve ids during construction.
        /// </summary>
        public Search(UI ui, XmlNode node)
        {
            // Filters
            SearchFilters = new List<SearchFilter>();
            // The path reaches only SearchFilter elements directly inside Filters; with no Filters
            // element the list stays empty rather than null.
            XmlNodeList SearchFilterNodeList = node.SelectNodes("Filters/SearchFilter");
            foreach (XmlNode SearchFilterNode in SearchFilterNodeList)
            {
                SearchFilters.Add(new SearchFilter(ui, SearchFilterNode));
            }
            XmlNode HistoryNode = node.SelectSingleNode("History");
            // SearchHistory stays null when the Search element has no History child.
            if (HistoryNode != null) SearchHistory = new SearchHistory(ui, HistoryNode);
        }

        public List<SearchFilter> SearchFilters { get; private set; }
        public SearchHistory SearchHistory { get; private set; }
    }

    /// <summary>
    /// Common base for every screen type; its Id, taken from the required Id child, becomes the key
    /// under which UI.Screens stores the screen.
    /// </summary>
    public class Screen : ItemId
    {
        public Screen(XmlNode node)
            : base(node.SelectSingleNode("Id").InnerText)
        {
            // The raw type attribute is kept as written; the empty-string default means a screen
            // without the attribute gets "" rather than null.
            Type = UIHelper.GetStringAttribute(node, "type", "");
            XmlNode DataCommandNode = node.SelectSingleNode("DataCommand");
            if (DataCommandNode != null) DataCommand = new Command(DataCommandNode);
        }

        public String Type { get; private set; }
        public Command DataCommand { get; private set; }

        /// <summary>
        /// Picks the screen subclass from the type attribute by exact, case-sensitive comparison.
        /// For example, type="ListScreenType" yields a ListScreen, but type="listscreentype" or a
        /// missing attribute returns null, and ParseScreens then skips that screen without adding
        /// it.
        /// </summary>
        public static Screen FromXml(UI ui, XmlNode node)
        {
            switch (UIHelper.GetStringAttribute(node, "type", ""))
            {
                case "ListScreenType":
                    {
                        return new ListScreen(ui, node);
                    }

                case "CollectionScreenType":
                    {
                        return new CollectionScreen(ui, node);
                    }

                case "SettingsScreenType":
                    {
                        return new SettingsScreen(ui, node);
                    }

                default:
                    {
                        return null;
                    }
            }
        }
    };

    /// <summary>
    /// Pairs the name of an item property with the list of values that count as a match for it; it
    /// backs CanDelete, IsLink, IsHeader and WillTranslate.
    /// </summary>
    public class PropertyValues
    {
        public PropertyValues(XmlNode node)
        {
            ValidValues = new List<string>();
            // Property is required; if it is missing, the NullReferenceException is reported by
            // whichever UI section parse is running.
            Property = node.SelectSingleNode("Property").InnerText;
            // Only Value elements inside ValidValues are collected, in document order; with none
            // the list is empty.
            XmlNodeList ValueNodeList = node.SelectNodes("ValidValues/Value");
            foreach (XmlNode ValueNode in ValueNodeList)
            {
                ValidValues.Add(ValueNode.InnerText);
            }
        }

        public string Property { get; private set; }
        public List<string> ValidValues { get; private set; }
    }
    /**
	 * 		<List>
	 *			<ActionIds>...</ActionIds>
	 *			<DefaultAction>...</DefaultAction>
	 *			<ItemDefaultActionProperty></ItemDefaultActionProperty>
	 *			<ItemActionIdsProperty>...</ItemActionIdsProperty>
	 *			<TitleProperty>...</TitleProperty>
	 *			<SubTitleProperty>...</SubTitleProperty>
	 *			<ImageProperty>...</ImageProperty>
	 *			<IconProperty>...</IconProperty>
	 *			<LengthProperty>...</LengthProperty>
	 *			<IsLink>...</IsLink>
	 *			<IsHeader>...</IsHeader>
	 *			<WillTranslate>...</WillTranslate>
	 *		</List>
	 *		...
	 */
    public class ListInfo
    {
        /// <summary>
        /// Reads how the items of a list are displayed and acted on. Actions and DefaultAction are
        /// resolved through the UI, so they depend on the Actions pass having already run.
        /// </summary>
        public ListInfo(UI ui, XmlNode node)
        {
            // Ids that match no parsed action are dropped silently, so Actions may hold fewer
            // entries than the ActionIds text lists.
            Actions = Action.ParseActionIds(ui, node, "ActionIds");
            // DefaultAction is null when the element is absent or names an unknown action id.
            DefaultAction = ui.FindAction(UIHelper.GetOptionalString(node, "DefaultAction"));
            ItemDefaultActionProperty = UIHelper.GetOptionalString(node, "ItemDefaultActionProperty");
            ItemActionIdsProperty = UIHelper.GetOptionalString(node, "ItemActionIdsProperty");
            TitleProperty = UIHelper.GetOptionalString(node, "TitleProperty");
            SubTitleProperty = UIHelper.GetOptionalString(node, "SubTitleProperty");
            ImageProperty = UIHelper.GetOptionalString(node, "ImageProperty");
            IconProperty = UIHelper.GetOptionalString(node, "IconProperty");
            LengthProperty = UIHelper.GetOptionalString(node, "LengthProperty");
            // IsLink, IsHeader and WillTranslate are optional rule sets that stay null when their
            // element is missing.
            XmlNode isLinkNode = node.SelectSingleNode("IsLink");
            if (isLinkNode != null) IsLink = new PropertyValues(isLinkNode);
            XmlNode isHeaderNode = node.SelectSingleNode("IsHeader");
            if (isHeaderNode != null) IsHeader = new PropertyValues(isHeaderNode);
            XmlNode willTranslateNode = node.SelectSingleNode("WillTranslate");
            if (willTranslateNode != null) WillTranslate = new PropertyValues(willTranslateNode);
        }

        public List<Action> Actions { get; private set; }
        public Action DefaultAction { get; private set; }
        public string ItemDefaultActionProperty { get; private set; }
        public string ItemActionIdsProperty { get; private set; }
        public string TitleProperty { get; private set; }
        public string SubTitleProperty { get; private set; }
        public string ImageProperty { get; private set; }
        public string IconProperty { get; private set; }
        public string LengthProperty { get; private set; }
        public PropertyValues IsLink { get; private set; }
        public PropertyValues IsHeader { get; private set; }
        public PropertyValues WillTranslate { get; private set; }
    }

    /// <summary>
    /// A screen that shows a list; its display settings come from the List child element rather
    /// than from the Screen element itself.
    /// </summary>
    public class ListScreen : Screen
    {
        public ListScreen(UI ui, XmlNode node)
            : base(node)
        {
            // The List child is required for this screen type, and its ListInfo resolves action
            // ids through the UI.
            ListInfo = new ListInfo(ui, node.SelectSingleNode("List"));

            XmlNode paginationStyleNode = node.SelectSingleNode("PaginationStyle");
            // With no PaginationStyle element the property keeps the enum's default value rather
            // than going through parsePaginationStyle.
            if (paginationStyleNode != null) PaginationStyle = parsePaginationStyle(paginationStyleNode.InnerText);
        }

        public ListInfo ListInfo { get; private set; }
        public PaginationStyle PaginationStyle { get; private set; }

        /// <summary>
        /// Maps the text by exact, case-sensitive match: "PAGE" gives Page, while "page" or any
        /// unknown text falls to None, the same as "NONE".
        /// </summary>
        protected PaginationStyle parsePaginationStyle(string value)
        {
            switch (value)
            {
                case "OFFSET":
                    {
                        return PaginationStyle.Offset;
                    }

                case "PAGE":
                    {
                        return PaginationStyle.Page;
                    }

                case "ALPHA":
                    {
                        return PaginationStyle.Alpha;
                    }

                case "NONE":
                default:
                    {
                        return PaginationStyle.None;
                    }
            }
        }
    }

    /// <summary>
    /// A list screen that also carries its own title, image, icon, action and translate settings
    /// read directly from the Screen element. These sit alongside, and separate from, the
    /// same-named settings inside ListInfo, which come from the List child.
    /// </summary>
    public class CollectionScreen : ListScreen
    {
        public CollectionScreen(UI ui, XmlNode node)
            : base(ui, node)
        {
            TitleProperty = UIHelper.GetOptionalString(node, "TitleProperty");
            SubTitleProperty = UIHelper.GetOptionalString(node, "SubTitleProperty");
            ImageProperty = UIHelper.GetOptionalString(node, "ImageProperty");
            IconProperty = UIHelper.GetOptionalString(node, "IconProperty");

            // These ActionIds come from the Screen element, not from its List child; unknown ids
            // are dropped as in ListInfo.
            Actions = Action.ParseActionIds(ui, node, "ActionIds");
            ActionIdsProperty = UIHelper.GetOptionalString(node, "ActionIdsProperty");

            XmlNode willTranslateNode = node.SelectSingleNode("WillTranslate");
            if (willTranslateNode != null) WillTranslate = new PropertyValues(willTranslateNode);
        }

        public string TitleProperty { get; private set; }
        public string SubTitleProperty { get; private set; }
        public string ImageProperty { get; private set; }
        public string IconProperty { get; private set; }

        public List<Action> Actions { get; private set; }
        public string ActionIdsProperty { get; private set; }

        public PropertyValues WillTranslate { get; private set; }
    }

    public abstract class SettingsItemBase
    {
        /// <summary>
        /// Builds one setting from an Item element. Every child other than Label must name one
        /// known setting type, and only one such child is allowed. For example, Item with Label and
        /// OnOff yields a SettingsItemOnOff; Item with OnOff and CheckBox throws; Item with only a
        /// Label returns null.
        /// </summary>
        public static SettingsItemBase parse(UI ui, XmlNode node)
        {
            SettingsItemBase item = null;
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                // Label is skipped here because SettingsItemWithLabelBase reads it from the Item
                // element itself.
                if (itemNode.Name == "Label") continue;

                // The check runs before the switch, so the second type element throws even when
                // its name is unknown.
                if (item != null) throw new UIException("Only one type of setting item may be specified");

                switch (itemNode.Name)
                {
                    case "OnOff":
                        // Each subclass gets both the Item element, for Label, and the type
                        // element, for attributes and children such as propertyName.
                        item = new SettingsItemOnOff(ui, node, itemNode);
                        break;
                    case "NumericSpinner":
                        item = new SettingsItemNumericSpinner(ui, node, itemNode);
                        break;
                    case "CheckBox":
                        item = new SettingsItemCheckBox(ui, node, itemNode);
                        break;
                    case "ComboBox":
                        item = new SettingsItemComboBox(ui, node, itemNode);
                        break;
                    case "TextField":
                        item = new SettingsItemTextField(ui, node, itemNode);
                        break;
                    case "Text":
                        item = new SettingsItemText(ui, node, itemNode);
                        break;
                    case "Button":
                        item = new SettingsItemButton(ui, node, itemNode);
                        break;
                    case "HeaderTxt":
                        item = new SettingsItemHeaderTxt(ui, node, itemNode);
                        break;
                    default:
                        throw new UIException(string.Format("Unknown settings item type: '{0}'", itemNode.Name));
                }
            }
            // Null comes back when the Item has no type element, and SettingsScreen adds that null
            // to its list as is.
            return item;
        }

        /// <summary>
        /// Takes the Item element but reads nothing from it; the subclasses do all the parsing.
        /// </summary>
        public SettingsItemBase(XmlNode node)
        {
        }
    }

    public abstract class SettingsItemWithLabelBase : SettingsItemBase
    {
        public SettingsItemWithLabelBase(XmlNode node)
            : base(node)
        {
            // Label is read from the Item element, not from the type element, which is why parse
            // skips Label children.
            Label = UIHelper.GetOptionalString(node, "Label");
        }

        public string Label { get; private set; }
    }

    public abstract class SettingsItemWithPropertyNameBase : SettingsItemWithLabelBase
    {
        public SettingsItemWithPropertyNameBase(XmlNode node, XmlNode info)
            : base(node)
        {
            // The propertyName attribute is required on the type element; if it is absent,
            // Attributes returns null, and the NullReferenceException becomes "Error parsing
            // Screen" in ParseScreens.
            PropertyName = info.Attributes["propertyName"].Value;
        }

        public string PropertyName { get; private set; }
    }

    /// <summary>
    /// A button derives directly from SettingsItemBase, so it has no Label or property name even
    /// when the Item contains a Label.
    /// </summary>
    public class SettingsItemButton : SettingsItemBase
    {
        public SettingsItemButton(UI ui, XmlNode node, XmlNode info)
            : base(node)
        {
            // Name is required, while Command is optional and stays null when absent.
            Name = info.SelectSingleNode("Name").InnerText;
            XmlNode CommandNode = info.SelectSingleNode("Command");
            if (CommandNode != null) Command = new Command(CommandNode);
        }

        public string Name { get; private set; }
        public Command Command { get; private set; }
    }

    /// <summary>
    /// Carries only the label and property name from its base classes; it reads nothing further
    /// from the OnOff element.
    /// </summary>
    public class SettingsItemOnOff : SettingsItemWithPropertyNameBase
    {
        public SettingsItemOnOff(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {
        }
    }

    /// <summary>
    /// Like the on/off item, this carries only the label and property name.
    /// </summary>
    public class SettingsItemCheckBox : SettingsItemWithPropertyNameBase
    {
        public SettingsItemCheckBox(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {
        }
    }

    /// <summary>
    /// An id and its display value, used for combo box entries; both children are required.
    /// </summary>
    public class IdValue
    {
        public IdValue(XmlNode node)
        {
            Id = node.SelectSingleNode("Id").InnerText;
            Value = node.SelectSingleNode("Value").InnerText;
        }

        public string Id { get; private set; }
        public string Value { get; private set; }

    }

    public class SettingsItemComboBox : SettingsItemWithPropertyNameBase
    {
        public SettingsItemComboBox(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {

            // Entries are the Item children of the ComboBox element, in document order; with none
            // the list is empty.
            Item = new List<IdValue>();
            XmlNodeList itemNodeList = info.SelectNodes("Item");
            foreach (XmlNode itemNode in itemNodeList)
            {
                Item.Add(new IdValue(itemNode));
            }
        }

        public List<IdValue> Item { get; private set; }
    }

    public class SettingsItemTextField : SettingsItemWithPropertyNameBase
    {
        public SettingsItemTextField(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {
            // When isPassword is absent the field is treated as a plain text field.
            XmlAttribute passwordAttribute = info.Attributes["isPassword"];
            if (passwordAttribute != null)
            {
                // bool.Parse accepts "true" or "False" in any letter case, with surrounding spaces
                // allowed, but "1" or "yes" throws FormatException. No catch in UI handles that
                // exception, so it propagates out of the UI constructor unchanged.
                Password = bool.Parse(passwordAttribute.Value);
            }
            else
            {
                Password = false;
            }
        }

        public bool Password { get; private set; }
    }

    public class SettingsItemText : SettingsItemWithPropertyNameBase
    {
        public SettingsItemText(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {
        }
    }

    /// <summary>
    /// Parses a minimum and maximum pair written as "min max" in one element.
    /// </summary>
    public class DecimalRangeList
    {
        public DecimalRangeList(XmlNode node)
        {
            // Splitting on single spaces or tabs keeps empty entries, so the text needs exactly
            // one separator. For example, "0 100" gives Min 0 and Max 100, but "0  100" with two
            // spaces splits into three parts and throws "Invalid Decimal Range".
            String[] list = node.InnerText.Split(new char[] { ' ', '\t' });
            if (list.Length != 2) throw new UIException("Invalid Decimal Range");

            // The invariant culture makes "0.5" parse as one half whatever the machine's locale
            // is.
            Min = decimal.Parse(list[0], CultureInfo.InvariantCulture);
            Max = decimal.Parse(list[1], CultureInfo.InvariantCulture);
        }

        public decimal Min { get; private set; }
        public decimal Max { get; private set; }
    }

    public class SettingsItemNumericSpinner : SettingsItemWithPropertyNameBase
    {
        public SettingsItemNumericSpinner(UI ui, XmlNode node, XmlNode info)
            : base(node, info)
        {

            // ValueRange and Increment are both required; Increment uses the same
            // invariant-culture parsing as the range.
            ValueRange = new DecimalRangeList(info.SelectSingleNode("ValueRange"));
            Increment = decimal.Parse(info.SelectSingleNode("Increment").InnerText, CultureInfo.InvariantCulture);
        }

        public DecimalRangeList ValueRange { get; private set; }
        public decimal Increment { get; private set; }
    }

    /// <summary>
    /// A text-only header row; like the button, it carries no Label or property name.
    /// </summary>
    public class SettingsItemHeaderTxt : SettingsItemBase
    {
        public SettingsItemHeaderTxt(UI ui, XmlNode node, XmlNode info)
            : base(node)
        {
            // Text is the full InnerText of the HeaderTxt element, which joins the text of any
            // nested elements.
            Text = info.InnerText;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// A screen made of setting items, one for each Item child, kept in document order.
    /// </summary>
    public class SettingsScreen : Screen
    {
        public SettingsScreen(UI ui, XmlNode node)
            : base(node)
        {
            Items = new List<SettingsItemBase>();
            XmlNodeList itemNodeList = node.SelectNodes("Item");
            foreach (XmlNode itemNode in itemNodeList)
            {
                // An Item with only a Label makes parse return null, which is added to the list as
                // is, so consumers must expect null entries.
                Items.Add(SettingsItemBase.parse(ui, itemNode));
            }
        }

        public List<SettingsItemBase> Items { get; private set; }
    }

    /// <summary>
    /// Describes the now-playing view: an optional list plus actions for the current item.
    /// </summary>
    public class NowPlaying
    {
        public NowPlaying(UI ui, XmlNode node)
        {
            XmlNode listNode = node.SelectSingleNode("List");
            // Unlike ListScreen, a missing List child is allowed here, and ListInfo then stays
            // null.
            if (listNode != null) ListInfo = new ListInfo(ui, listNode);
            // Action ids resolve through FindAction, so this relies on the Actions pass having run
            // earlier.
            Actions = Action.ParseActionIds(ui, node, "ActionIds");
            ActionIdsProperty = UIHelper.GetOptionalString(node, "ActionIdsProperty");
        }

        public ListInfo ListInfo { get; private set; }
        public List<Action> Actions { get; private set; }
        public string ActionIdsProperty { get; private set; }
    }

    /// <summary>
    /// One dashboard transport button; its Id becomes the key in Dashboard.Transports.
    /// </summary>
    public class DashboardTransport : ItemId
    {
        public DashboardTransport(XmlNode node)
            : base(node.SelectSingleNode("Id").InnerText)
        {
            // ButtonType is required, while the press, release and release-outside commands are
            // each optional and stay null.
            ButtonType = node.SelectSingleNode("ButtonType").InnerText;
            XmlNode pressNode = node.SelectSingleNode("PressCommand");
            if (pressNode != null) PressCommand = new Command(pressNode);
            XmlNode releaseNode = node.SelectSingleNode("ReleaseCommand");
            if (releaseNode != null) ReleaseCommand = new Command(releaseNode);
            XmlNode releaseOutsideNode = node.SelectSingleNode("ReleaseOutsideCommand");
            if (releaseOutsideNode != null) ReleaseOutsideCommand = new Command(releaseOutsideNode);
        }

        public String ButtonType { get; private set; }
        public Command PressCommand { get; private set; }
        public Command ReleaseCommand { get; private set; }
        public Command ReleaseOutsideCommand { get; private set; }
    }

    public class Dashboard
    {
        /// <summary>
        /// Collects the Transport children into a dictionary keyed by their Id.
        /// </summary>
        public Dashboard(XmlNode node)
        {
            this.Transports = new Dictionary<string, DashboardTransport>();
            foreach (XmlNode tn in node.SelectNodes("Transport"))
            {
                DashboardTransport t = new DashboardTransport(tn);
                // A repeated transport Id makes Dictionary.Add throw ArgumentException, which is
                // not the NullReferenceException that ParseRoot's Dashboard case catches, so it
                // propagates as is.
                Transports.Add(t.Id, t);
            }
        }

        public Dictionary<String, DashboardTransport> Transports { get; private set; }
    }

    /// <summary>
    /// One named, typed parameter of a command; all three values are kept as raw strings.
    /// </summary>
    public class CommandParam
    {
        /// <summary>
        /// Value defaults to an empty string, matching the XML constructor when Value is absent.
        /// </summary>
        public CommandParam(String name, String type, String value = "")
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public CommandParam(XmlNode node)
        {
            Name = node.SelectSingleNode("Name").InnerText;
            Type = node.SelectSingleNode("Type").InnerText;
            XmlNode valueNode = node.SelectSingleNode("Value");
            // A missing Value element gives "" rather than null, so Value is never null when
            // parsed from XML.
            Value = valueNode != null ? valueNode.InnerText : "";
        }

        public String Name { get; private set; }
        public String Type { get; private set; }
        public String Value { get; private set; }
    }

    public class Command
    {
        /// <summary>
        /// When a dictionary is passed, Params refers to that same dictionary object, so later
        /// changes by the caller are seen through this command.
        /// </summary>
        public Command(String name, CommandType type, Dictionary<string, CommandParam> parameters = null)
        {
            this.Name = name;
            this.Type = type;
            if (parameters != null)
            {
                this.Params = parameters;
            }
            else
            {
                this.Params = new Dictionary<string, CommandParam>();
            }
        }

        public Command(XmlNode node)
        {
            Params = new Dictionary<string, CommandParam>();
            Name = node.SelectSingleNode("Name").InnerText;
            // Name and Type are required children; an unrecognised Type text becomes
            // CommandType.Unknown rather than failing.
            Type = toCommandType(node.SelectSingleNode("Type").InnerText);
            XmlNodeList paramNodes = node.SelectNodes("Params/Param");
            foreach (XmlNode paramNode in paramNodes)
            {
                CommandParam param = new CommandParam(paramNode);
                // Params is keyed by parameter name, so two Param elements with the same Name make
                // Add throw ArgumentException.
                Params.Add(param.Name, param);
            }
        }

        public string Name { get; private set; }
        public CommandType Type { get; private set; }
        public Dictionary<string, CommandParam> Params { get; private set; }

        /// <summary>
        /// Exact, case-sensitive match: "ROOM" gives Room, while "room" gives Unknown.
        /// </summary>
        private static CommandType toCommandType(string type)
        {
            switch (type)
            {
                case "PROTOCOL":
                    return CommandType.Protocol;

                case "ROOM":
                    return CommandType.Room;

                default:
                    return CommandType.Unknown;
            }
        }

        /// <summary>
        /// Renders the command name and then one line per parameter. For example, command Play with
        /// params a and b gives "Command Name: Play\nParam[0] Name: a ...\nParam[1] Name: b ...".
        /// </summary>
        public override string ToString()
        {
            String output = String.Format("Command Name: {0}", this.Name);
            String paramStr = "";
            // The index counts parameters in the dictionary's enumeration order and is not stored
            // anywhere on the parameter.
            int i = 0;
            foreach (CommandParam param in this.Params.Values)
            {
                String paramToAdd = String.Format("Param[{0}] Name: {1} Type: {2} Value: {3}", i++, param.Name, param.Type, param.Value);
                if (paramStr.Length == 0)
                {
                    paramStr = paramToAdd;
                }
                else
                {
                    paramStr = paramStr + "\n" + paramToAdd;
                }
            }
            
            // With no parameters paramStr stays empty, so the result ends in a bare newline, as in
            // "Command Name: Play\n".
            return String.Format("{0}\n{1}", output, paramStr);
        }
    }

    /// <summary>
    /// A rule attached to an action that compares an item property with lists of allowed and
    /// disallowed values.
    /// </summary>
    public class Filter
    {
        public Filter(XmlNode node)
        {
            ValidValues = new List<string>();
            InvalidValues = new List<string>();

            // Type and Property are required; a missing one throws NullReferenceException inside
            // the Action constructor, which ParseActions reports as "Error parsing Action".
            Type = ParseActionFilterType(node.SelectSingleNode("Type").InnerText);
            Property = node.SelectSingleNode("Property").InnerText;

            XmlNode NameNode = node.SelectSingleNode("Name");
            // An absent Name becomes "" rather than null.
            Name = NameNode != null? NameNode.InnerText: "";


            XmlNodeList ValueNodeList = node.SelectNodes("ValidValues/Value");
            foreach (XmlNode ValueNode in ValueNodeList)
            {
                ValidValues.Add(ValueNode.InnerText);
            }
            XmlNodeList ValueNodeList2 = node.SelectNodes("InvalidValues/Value");
            foreach (XmlNode ValueNode in ValueNodeList2)
            {
                InvalidValues.Add(ValueNode.InnerText);
            }
            // NoSelection depends only on whether the element exists; its content is ignored, so
            // even an empty NoSelection element sets it to true.
            NoSelection = (node.SelectSingleNode("NoSelection") != null);
        }

        private ActionFilterType ParseActionFilterType(String val)
        {
            // Comparison is done on the lower-cased text, so "Disable" and "DISABLE" both give
            // Disable; any other text gives Unknown.
            switch (val.ToLower())
            {
                case "change":
                    {
                        return ActionFilterType.Change;
                    }

                case "disable":
                    {
                        return ActionFilterType.Disable;
                    }

                default:
                    {
                        return ActionFilterType.Unknown;
                    }
            }
        }

        public ActionFilterType Type { get; private set; }
        public string Property { get; private set; }
        public string Name { get; private set; }
        public List<string> ValidValues { get; private set; }
        public List<string> InvalidValues { get; private set; }
        public Boolean NoSelection { get; private set; }
    }

    /// <summary>
    /// A list of Filter objects built from the Filter children directly under the given Filters
    /// element.
    /// </summary>
    public class Filters : List<Filter>
    {
        public Filters(XmlNode node)
        {
            XmlNodeList FilterNodes = node.SelectNodes("Filter");
            foreach (XmlNode FilterNode in FilterNodes)
            {
                this.Add(new Filter(FilterNode));
            }
        }
    }

    /// <summary>
    /// A named action; its Id is the key in UI.Actions, which FindAction and ParseActionIds use to
    /// look it up.
    /// </summary>
    public class Action : ItemId
    {
        public Action(UI ui, XmlNode node)
            : base(node.SelectSingleNode("Id").InnerText)
        {
            // Name is required; without it the NullReferenceException becomes "Error parsing
            // Action".
            Name = node.SelectSingleNode("Name").InnerText;
            // Icon is null when IconId is absent or matches no parsed icon group.
            Icon = ui.FindIcon(UIHelper.GetOptionalString(node, "IconId"));
            EditProperty = UIHelper.GetOptionalString(node, "EditProperty");
            // The help text comes from the helpText attribute of the EditProperty element, not
            // from a separate element.
            EditHelpText = UIHelper.GetOptionalStringAttribute(node, "EditProperty", "helpText");
            XmlNode CommandNode = node.SelectSingleNode("Command");
            // Command and Filters are optional and stay null when their elements are absent.
            if (CommandNode != null) Command = new Command(CommandNode);
            XmlNode FiltersNode = node.SelectSingleNode("Filters");
            if (FiltersNode != null) Filters = new Filters(FiltersNode);
        }

        public string Name { get; private set; }
        public IconGroup Icon { get; private set; }
        public string EditProperty { get; private set; }
        public string EditHelpText { get; private set; }
        public Command Command { get; private set; }
        public Filters Filters { get; private set; }

        /// <summary>
        /// Create a list of Action objects given the XML node and the name of the ActionIds node
        /// </summary>
        /// <param name="ui">The UI of the Action objects to return</param>
        /// <param name="node">The Node that the list exists in</param>
        /// <param name="path">The path to the ActionIds node</param>
        /// <returns></returns>
        public static List<Action> ParseActionIds(UI ui, XmlNode node, String path)
        {
            // Reads the id list text from the named child element and hands it to the string
            // overload.
            return ParseActionIds(ui, UIHelper.GetOptionalString(node, path));
        }

        /// <summary>
        /// Create a list of Action objects given a list of strings. Each String is the Action's Id
        /// </summary>
        /// <param name="ui">The UI of the Action objects to return</param>
        /// <param name="actionIds">A space seperated list of Action Ids</param>
        /// <returns>The list of Action objects matching the given IDs</returns>
        public static List<Action> ParseActionIds(UI ui, String actionIds)
        {
            // actionIds is a space delimited list of ids
            String[] actionIdList = actionIds.Split(new char[] { ' ', '\t' });
            // Empty entries from repeated separators and ids that match no action both make
            // FindAction return null and are skipped. For example, "play  pause x" with play and
            // pause defined yields two actions.
            List<Action> actions = new List<Action>();
            foreach (String actionId in actionIdList)
            {
                Action action = ui.FindAction(actionId);
                if (action != null) actions.Add(action);
            }
            return actions;
        }

    }

    /**
     <Notification>
	 *		<Id>...</Id>
	 *		<Name>...</Name>
	 *		<IconId>...</IconId>
	 *		<TimeoutInSeconds>...</TimeoutInSeconds>
	 *		<Buttons> <!-- optional for timeout version -->
	 *  		<Button>...</Button>
	 *		</Buttons>
	 *		<CancelButton> <!-- optional -->
	 *			<Name>...</Name>
	 *			<Command>...</Command>
	 *		</CancelButton>
	 *	</Notification>
	 */

    public abstract class NotificationButtonBase
    {
        /// <summary>
        /// Chooses the button type from the children. ScreenId is tested first, so a button with
        /// both ScreenId and Command becomes a screen button; one with neither throws UIException.
        /// </summary>
        public static NotificationButtonBase parse(UI ui, XmlNode node)
        {

            if (node.SelectSingleNode("ScreenId") != null)
            {
                return new NotificationScreenButton(ui, node);
            }
            else if (node.SelectSingleNode("Command") != null)
            {
                return new NotificationCommandButton(ui, node);
            }

            throw new UIException("Error parsing notification button");
        }

        protected NotificationButtonBase(XmlNode node)
        {
            // Name is required for every button type, including a CancelButton.
            Name = node.SelectSingleNode("Name").InnerText;
        }

        public string Name { get; private set; }
    }

    public class NotificationScreenButton : NotificationButtonBase
    {
        public NotificationScreenButton(UI ui, XmlNode node)
            : base(node)
        {
            // The screen is kept as its raw id string; it is not resolved here, and FindScreen can
            // resolve it when it is needed.
            ScreenId = node.SelectSingleNode("ScreenId").InnerText;
        }

        public string ScreenId { get; private set; }
    }

    public class NotificationCommandButton : NotificationButtonBase
    {
        public NotificationCommandButton(UI ui, XmlNode node)
            : base(node)
        {
            // parse only reaches this constructor after it has found a Command child, so the node
            // passed here is not null.
            Command = new Command(node.SelectSingleNode("Command"));
        }

        public Command Command { get; private set; }
    }

    public abstract class NotificationBase : ItemId
    {
        /// <summary>
        /// The presence of TimeoutInSeconds alone decides the type; every other notification is
        /// treated as a buttons notification, even one without Buttons.
        /// </summary>
        public static NotificationBase parse(UI ui, XmlNode node)
        {
            if (node.SelectSingleNode("TimeoutInSeconds") != null)
            {
                return new TimeoutNotification(ui, node);
            }
            else
            {
                return new ButtonsNotification(ui, node);
            }
        }

        protected NotificationBase(UI ui, XmlNode node)
            : base(node.SelectSingleNode("Id").InnerText)
        {
            // Icon is null when IconId is missing or unknown; icons are parsed in the first pass,
            // so every known id resolves.
            Icon = ui.FindIcon(UIHelper.GetOptionalString(node, "IconId"));
            XmlNode CancelButtonNode = node.SelectSingleNode("CancelButton");
            // CancelButton follows the same ScreenId-or-Command rule as other buttons, so a
            // CancelButton with neither throws UIException.
            if (CancelButtonNode != null) CancelButton = NotificationButtonBase.parse(ui, CancelButtonNode);
        }

        public IconGroup Icon { get; private set; }
        public NotificationButtonBase CancelButton { get; private set; }
    }

    public class TimeoutNotification : NotificationBase
    {
        public TimeoutNotification(UI ui, XmlNode node)
            : base(ui, node)
        {
            // The value must be a plain integer in invariant form, such as "30"; text like "2.5"
            // throws FormatException, which ParseNotifications does not catch.
            TimeoutInSeconds = int.Parse(node.SelectSingleNode("TimeoutInSeconds").InnerText, CultureInfo.InvariantCulture);
        }

        public int TimeoutInSeconds { get; private set; }
    }

    public class ButtonsNotification : NotificationBase
    {
        public ButtonsNotification(UI ui, XmlNode node)
            : base(ui, node)
        {
            // With no Buttons/Button elements the list stays empty, and the notification may still
            // have a CancelButton.
            Buttons = new List<NotificationButtonBase>();
            if (node.SelectNodes("Buttons/Button") != null)
            {
                XmlNodeList buttonNodeList = node.SelectNodes("Buttons/Button");
                foreach (XmlNode buttonNode in buttonNodeList)
                {
                    // Each Button must carry a ScreenId or a Command, otherwise parse throws
                    // UIException.
                    Buttons.Add(NotificationButtonBase.parse(ui, buttonNode));
                }
            }
        }

        public List<NotificationButtonBase> Buttons { get; private set; }
    }

    /// <summary>
    /// Root of the parsed model, holding every section plus id-keyed dictionaries that the Find
    /// methods use during and after parsing.
    /// </summary>
    public class UI
    {
        public NowPlaying NowPlaying { get; private set; }

        public Dashboard Dashboard { get; private set; }

        public Search Search { get; private set; }

        public Command BackCommand { get; private set; }

        public Command TabsCommand { get; private set; }

        /// <summary>
        /// Keyed by tab name rather than by an id, because ParseTabs adds each tab under tab.Name.
        /// </summary>
        public Dictionary<string, Tab> Tabs { get; private set; }

        public Dictionary<string, Screen> Screens { get; private set; }

        public Dictionary<string, NotificationBase> Notifications { get; private set; }

        public Dictionary<string, IconGroup> IconGroups { get; private set; }

        public Dictionary<string, Action> Actions { get; private set; }

        /// <summary>
        /// Handles only the root children whose names are in tags, in document order, and ignores
        /// all others, which lets the constructor split parsing into ordered passes.
        /// </summary>
        private void ParseRoot(XmlNode root, String[] tags)
        {
            foreach (XmlNode tag in root.ChildNodes)
            {
                // The linear scan is enough here because each pass lists only one or two tag
                // names.
                bool found = false;
                foreach (String validTag in tags)
                {
                    if (validTag.Equals(tag.Name))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) continue;
                
                switch (tag.Name)
                {
                    case "Icons":
                        ParseIcons(tag);
                        break;

                    case "Tabs":
                        {
                            // Tabs are collected into a fresh dictionary and assigned only after
                            // all of them parse, so a failure partway through leaves the earlier
                            // Tabs in place; a second Tabs element replaces the first one.
                            Dictionary<string, Tab> newTabs = new Dictionary<string, Tab>();
                            ParseTabs(tag, ref newTabs);
                            Tabs = newTabs;
                        }
                        break;

                    case "Screens":
                        ParseScreens(tag);
                        break;

                    case "NowPlaying":
                        // A missing required child inside NowPlaying shows up as
                        // NullReferenceException and is rethrown as UIException so callers see one
                        // error type.
                        try
                        {
                            NowPlaying = new NowPlaying(this, tag);
                        }
                        catch (NullReferenceException)
                        {
                            throw new UIException("Error parsing NowPlaying");
                        }
                        break;

                    case "Actions":
                        ParseActions(tag);
                        break;

                    case "Search":
                        {
                            try
                            {
                                Search = new Search(this, tag);
                            }
                            catch (NullReferenceException)
                            {
                                throw new UIException("Error parsing Search");
                            }
                        }
                        break;

                    case "Dashboard":
                        {
                            try
                            {
                                Dashboard = new Dashboard(tag);
                            }
                            catch (NullReferenceException)
                            {
                                throw new UIException("Error parsing Dashboard");
                            }
                        }
                        break;

                    case "DriverNotifications":
                        ParseNotifications(tag);
                        break;
                }
            }
        }

        private void ParseActions(XmlNode node)
        {
            XmlNodeList actionNodeList = node.SelectNodes("Action");
            foreach (XmlNode actionNode in actionNodeList)
            {
                try
                {
                    Action action = new Action(this, actionNode);
                    // Actions are keyed by Id; a duplicate Id makes Add throw ArgumentException,
                    // which this catch does not handle.
                    Actions.Add(action.Id, action);
                }
                catch (NullReferenceException)
                {
                    throw new UIException("Error parsing Action");
                }
            }
        }

        private void ParseIcons(XmlNode node)
        {
            XmlNodeList iconGroupNodeList = node.SelectNodes("IconGroup");
            foreach (XmlNode iconGroupNode in iconGroupNodeList)
            {
                try
                {
                    IconGroup iconGroup = new IconGroup(iconGroupNode);
                    // Icon groups share one dictionary, so Icons elements met later in the pass
                    // add to it rather than replacing it.
                    IconGroups.Add(iconGroup.Id, iconGroup);
                }
                catch (NullReferenceException)
                {
                    throw new UIException("Error parsing IconGroup");
                }
            }
        }

        /// <summary>
        /// Public and taking the target dictionary by reference, so callers can parse tabs into a
        /// dictionary of their own; the ParseRoot Tabs case uses this to build tabs before swapping
        /// them in.
        /// </summary>
        public void ParseTabs(XmlNode node, ref Dictionary<string, Tab> tabs)
        {
            XmlNodeList tabNodeList = node.SelectNodes("Tab");
            foreach (XmlNode tabNode in tabNodeList)
            {
                try
                {
                    Tab tab = new Tab(this, tabNode);
                    // Keyed by tab.Name, so FindTab expects a tab name; two tabs with the same
                    // name make Add throw ArgumentException.
                    tabs.Add(tab.Name, tab);
                }
                catch (NullReferenceException)
                {
                    throw new UIException("Error parsing Tab");
                }
            }
        }

        private void ParseScreens(XmlNode node)
        {
            XmlNodeList screenNodeList = node.SelectNodes("Screen");
            foreach (XmlNode screenNode in screenNodeList)
            {
                try
                {
                    // FromXml returns null for an unknown screen type, and such a screen is
                    // skipped rather than treated as an error.
                    Screen screen = Screen.FromXml(this, screenNode);
                    if (screen != null) Screens.Add(screen.Id, screen);
                }
                catch (NullReferenceException)
                {
                    throw new UIException("Error parsing Screen");
                }
            }
        }

        private void ParseNotifications(XmlNode node)
        {
            XmlNodeList notificationNodeList = node.SelectNodes("Notification");
            foreach (XmlNode notificationNode in notificationNodeList)
            {
                try
                {
                    // NotificationBase.parse picks the subclass from the presence of
                    // TimeoutInSeconds, and each notification is added under its Id.
                    NotificationBase notification = NotificationBase.parse(this, notificationNode);
                    if (notification != null) Notifications.Add(notification.Id, notification);
                }
                catch (NullReferenceException)
                {
                    throw new UIException("Error parsing Notification");
                }
            }
        }

        /// <summary>
        /// The IsNullOrEmpty check comes first because Dictionary.ContainsKey throws on a null key;
        /// empty or unknown ids both return null, which callers such as ParseActionIds rely on to
        /// drop entries.
        /// </summary>
        public Action FindAction(String actionId)
        {
            if (!String.IsNullOrEmpty(actionId) && Actions.ContainsKey(actionId))
            {
                return Actions[actionId];
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null, empty or unknown id, for example when a
        /// NotificationScreenButton's ScreenId is resolved.
        /// </summary>
        public Screen FindScreen(String screenId)
        {
            if (!string.IsNullOrEmpty(screenId) && Screens.ContainsKey(screenId))
            {
                return Screens[screenId];
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null, empty or unknown id, which leaves the Icon of actions and
        /// notifications null.
        /// </summary>
        public IconGroup FindIcon(String iconId)
        {
            if (!string.IsNullOrEmpty(iconId) && IconGroups.ContainsKey(iconId))
            {
                return IconGroups[iconId];
            }
            return null;
        }

        /// <summary>
        /// Looks tabs up by the name they were stored under, with the same null-or-empty guard as
        /// the other Find methods.
        /// </summary>
        public Tab FindTab(String tabId)
        {
            if (!String.IsNullOrEmpty(tabId) && Tabs.ContainsKey(tabId))
            {
                return Tabs[tabId];
            }
            return null;
        }

        public NotificationBase FindNotification(String notificationId)
        {
            if (Notifications.ContainsKey(notificationId))
            {
                return Notifications[notificationId];
            }
            return null;
        }

        public UI(XmlNode root)
        {
            // The dictionaries must exist before the parse passes, because the section parsers and
            // Find methods use them directly without creating them.
            Tabs = new Dictionary<string, Tab>();
            Screens = new Dictionary<string, Screen>();
            Notifications = new Dictionary<string, NotificationBase>();
            IconGroups = new Dictionary<string, IconGroup>();
            Actions = new Dictionary<string, Action>();
            
            // Parse passes run in dependency order: icons and actions first, because action
            // constructors resolve IconId through FindIcon and screens, tabs, now-playing and
            // notifications resolve action and icon ids through FindAction and FindIcon. Within
            // one pass, root children are handled in document order, so Icons and Actions get
            // separate passes and every action sees all icons whatever their order in the XML.
            ParseRoot(root, new String[] { "Icons"});
            ParseRoot(root, new String[] { "Actions"});
            ParseRoot(root, new String[] { "Screens"});
            ParseRoot(root, new String[] { "Tabs", "Search"});
            ParseRoot(root, new String[] { "NowPlaying", "Dashboard"});
            ParseRoot(root, new String[] { "DriverNotifications"});
            
            // BackCommand is optional and parsed outside any try block, so a BackCommand missing
            // Name or Type surfaces as NullReferenceException rather than UIException.
            XmlNode BackCommandNode = root.SelectSingleNode("BackCommand");
            if (BackCommandNode != null)
            {
                BackCommand = new Command(BackCommandNode);
            }

            // TabsCommand is read only when the root has no Tabs element; when both are present,
            // TabsCommand is ignored and stays null.
            if (root.SelectSingleNode("Tabs") == null)
            {
                XmlNode tabsCommandNode = root.SelectSingleNode("TabsCommand");
                if (tabsCommandNode != null) TabsCommand = new Command(tabsCommandNode);
            }
        }
    }
}
