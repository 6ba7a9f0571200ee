/*
 * Acts as the designer-side proxy for a keypad driver, caching the keypad's finish, engraving
 * settings, up/down mode and button layout, and exchanging them with the driver as named commands
 * and XML. Incoming values arrive through handlers registered by tag in the constructor, which
 * overwrite the cached fields and lists; GetProperties asks the driver for everything and hands
 * the reply to OnDataFromDriver. UI edits such as creating, deleting or remapping buttons and the
 * property setters update the cache and send a command, then PropertyButtonEvent or TrackModeEvent
 * tells listeners to refresh. Capability strings decide which panels are shown and what the keypad
 * supports.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace keypad_proxy
{
  public partial class Driver : ProxyBase, IButtonOwner, IEngravingProperties
  {
    public const int CONFIGURABLE_BUTTONS = 7;

    /// <summary>
    /// Cached keypad settings, filled both by the driver data handlers and by the matching property
    /// setters, which store the new value after sending it.
    /// </summary>
    Finish         keypadFinish;
    EngravingAlignment engravingAlignment;
    TextSize       textSize;
    UpDownBehavior upDownBehave;
    bool upDownAutobind;

    /// <summary>
    /// Index of the selected button, -1 until CreateButtonAt sets it through selectedButton.
    /// </summary>
    int curButton = -1;
    /// <summary>
    /// Set only when a GET_PROPERTIES reply is non-null; until then GetButtonName and
    /// ConnectionsControl request properties again on every call.
    /// </summary>
    bool propertiesLoaded = false;
    bool isOnline = false;

    public event PropertyButtonsChangedEvent PropertyButtonEvent;
    public event TrackModeChangedEvent TrackModeEvent;

    /// <summary>
    /// Each entry carries its own Index and Slots; the list is not kept in index order, because
    /// single-button updates remove an entry and re-append it.
    /// </summary>
    List<ButtonInfo> buttonList;
    /// <summary>
    /// SortedList keeps keys ascending, so BtnBehaviors and GetBtnBehaviorID both see names in key
    /// order.
    /// </summary>
    SortedList<int, string> behaviorList;
    SortedList<int, string> ledBehaviorList;
    /// <summary>
    /// Built lazily on first FixedColors access and never rebuilt.
    /// </summary>
    List<string> fixedColors;

    // -----------------------------------

    public Driver() : base("ebda6dc2-1240-46af-8b20-b0635f7e4ba6", "keypad_proxy", "keypad_proxy")
    {
      // allocate the button list
      buttonList = new List<ButtonInfo>();

      // button behavior list
      behaviorList = new SortedList<int, string>();

      // led behavior list
      ledBehaviorList = new SortedList<int, string>();

      // setup the driver data handlers
      RegisterDeviceDataHandler("FINISH", OnDriverData_Finish);
      RegisterDeviceDataHandler("ENGRAVING_ALIGNMENT", OnDriverData_EngravingAlignment);
      RegisterDeviceDataHandler("TEXT_SIZE", OnDriverData_TextSize);
      RegisterDeviceDataHandler("ONLINE_CHANGED", OnDriverData_Online);
      RegisterDeviceDataHandler("UP_DOWN_BEHAVIOR", OnDriverData_UpDownBehavior);
      RegisterDeviceDataHandler("UP_DOWN_AUTOBIND", OnDriverData_UpDownAutobind);
      // The handlers above receive plain text values; these receive an XML node to parse.
      RegisterDeviceXMLHandler("BUTTON_LIST_INFO", OnDriverData_BtnListInfo);
      RegisterDeviceXMLHandler("BUTTON_BEHAVIORS", OnDriverData_BtnBehaviors);
      RegisterDeviceXMLHandler("LED_BEHAVIORS", OnDriverData_LedBehaviors);
      RegisterDeviceXMLHandler("KEYPAD_BUTTON_INFO", OnDriverData_KeypadInfo);

      AddLists();
    }

    public void GetProperties()
    {
      // Synchronous request; a null reply leaves propertiesLoaded false so later callers retry.
      DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
      var resp = DataToDriverEx(cmd);
      if (resp != null)
      {
        propertiesLoaded = true;
        // The reply is processed as incoming driver data rather than parsed here.
        this.OnDataFromDriver(resp.OuterXml);
      }
    }

    private void OnDriverData_Finish(string xml, XmlAttributeCollection Attributes)
    {
      // The text is converted to a number and cast straight to the enum; non-numeric text makes
      // Convert.ToInt32 throw.
      keypadFinish = (Finish)Convert.ToInt32(xml);
    }

    private void OnDriverData_EngravingAlignment(string xml, XmlAttributeCollection Attributes)
    {
      engravingAlignment = (EngravingAlignment)Convert.ToInt32(xml);
    }

    private void OnDriverData_TextSize(string xml, XmlAttributeCollection Attributes)
    {
      textSize = (TextSize)Convert.ToInt32(xml);
    }

    private void OnDriverData_UpDownBehavior(string xml, XmlAttributeCollection Attributes)
    {
      upDownBehave = (UpDownBehavior)Convert.ToInt32(xml);
    }

    private void OnDriverData_UpDownAutobind(string xml, XmlAttributeCollection Attributes)
    {
      // Convert.ToBoolean accepts true or false in any letter case; other text throws.
      upDownAutobind = Convert.ToBoolean(xml);
    }

    /// <summary>
    /// Assigning through Online rather than isOnline lets a false-to-true change trigger
    /// GetProperties.
    /// </summary>
    private void OnDriverData_Online(string xml, XmlAttributeCollection Attributes)
    {
      // cause a GetProperties if we're coming back online
      Online = Convert.ToBoolean(xml);
    }

    private void OnDriverData_BtnListInfo(XmlNode node)
    {
      // The list is rebuilt from scratch, so buttons absent from the message are dropped.
      buttonList.Clear();

      // An XPath starting with // searches the whole owning document, not only the children of
      // node.
      XmlNodeList buttons = node.SelectNodes("//KEYPAD_BUTTON_INFO");
      foreach (XmlNode button in buttons)
      {
        ButtonInfo info = new ButtonInfo(this, button);
        buttonList.Add(info);
      }
    }

    private void OnDriverData_BtnBehaviors(XmlNode node)
    {
      behaviorList.Clear();

      XmlNodeList behaviors = node.SelectNodes("//BTN_BEHAVIOR");
      foreach (XmlNode behavior in behaviors)
      {
        // The number in BUTTON_ID becomes the key that GetBtnBehaviorID returns; a repeated key
        // makes SortedList.Add throw, and a missing element gives a null node whose InnerXml
        // access throws.
        int buttonId = Convert.ToInt32(behavior.SelectSingleNode("BUTTON_ID").InnerXml);
        string behaviorName = behavior.SelectSingleNode("NAME").InnerXml;

        behaviorList.Add(buttonId, behaviorName);
      }
    }

    private void OnDriverData_LedBehaviors(XmlNode node)
    {
      ledBehaviorList.Clear();

      XmlNodeList ledBehaviors = node.SelectNodes("//LED_BEHAVIOR");
      foreach (XmlNode ledBehavior in ledBehaviors)
      {
        // Same layout as button behaviors, with the same exceptions on repeated keys or missing
        // elements.
        int buttonId = Convert.ToInt32(ledBehavior.SelectSingleNode("BUTTON_ID").InnerXml);
        string behaviorName = ledBehavior.SelectSingleNode("NAME").InnerXml;

        ledBehaviorList.Add(buttonId, behaviorName);
      }
    }

    private void OnDriverData_KeypadInfo(XmlNode node)
    {
      // this is a single button update
      ButtonInfo info = new ButtonInfo(this, node);

      // replace the button in the collection with the new info
      ButtonInfo old = GetButtonInfo(info.Index);
      // An update for an index not already in the list is discarded and raises no event.
      if (old != null)
      {
        buttonList.Remove(old);
        buttonList.Add(info);

        // notify whatever object is listening
        var ptb = PropertyButtonEvent;
        if (ptb != null)
          ptb(info.Index);
      }
    }

    /// <summary>
    /// Returns the name of the first entry whose Index matches, or an empty string when none does,
    /// including an index that only lies inside a wider button's span.
    /// </summary>
    public string GetButtonName(int index)
    {
      // request the button info from driver if we don't have it
      if (!propertiesLoaded)
        GetProperties();

      foreach (ButtonInfo button in buttonList)
      {
        if (button.Index == index)
        {
            return button.Name;
        }
      }

      return "";
    }

    /// <summary>
    /// Linear search by starting Index; null when no button starts there.
    /// </summary>
    public ButtonInfo GetButtonInfo(int index)
    {
      foreach (ButtonInfo button in buttonList)
      {
        if (button.Index == index)
        {
            return button;
        }
      }
      return null;
    }

    public void DeleteButtonAt(int index)
    {
      foreach (ButtonInfo button in buttonList)
      {
        if (button.Index == index)
        {
            // Removing inside foreach works only because the loop breaks right after; continuing
            // would make the enumerator throw.
            buttonList.Remove(button);

          // Sub-slot buttons are the halves made by CreateUpDownBtn, so deleting one sets the mode
          // back to REGULAR, which sends SET_UP_DOWN_BUTTON and raises TrackModeEvent if the mode
          // changed.
          if (button.Slots < 1) UpDownBehave = UpDownBehavior.REGULAR;

          SendCommandToDriver("DELETE_KEYPAD_BUTTON", "BUTTON_ID", index.ToString());

          var tempPropButtonEvent = PropertyButtonEvent;
          if (tempPropButtonEvent != null)
            tempPropButtonEvent(index);

          break;
        }
      }
    }

    /// <summary>
    /// Example: a 3-slot rocker plus Up and Down at 0.5 each uses 4, leaving 2 of the 6.
    /// </summary>
    public float FreeSlots()
    {
      float usedSlots = 0;

      foreach (ButtonInfo button in buttonList)
      {
        usedSlots += button.Slots;
      }

      return MaxSlots - usedSlots;
    }

    public void CreateButtonAt(int index, float slots, string name)
    {
      // No IsSlotAvailable or FreeSlots check happens here; callers must do that before creating.
      ButtonInfo button = new ButtonInfo(this, index, slots, name);
      buttonList.Add(button);

      // Selection is set before sending so PropertyButtonEvent listeners, raised in
      // SendButtonToDirector, already see the new button selected.
      selectedButton = index;
      SendButtonToDirector(button);
    }

    /// <summary>
    /// A slot is taken if a button starts there or a button one or two positions earlier spans over
    /// it. Example: a 3-slot button at 0 blocks 1 and 2 but not 3; a 2-slot button at 4 blocks 5.
    /// Buttons starting three or more positions earlier are not checked.
    /// </summary>
    public bool IsSlotAvailable(int index)
    {
        foreach (ButtonInfo buttonInfo in buttonList)
        {
            if (buttonInfo.Index == index)
                return false;

            if (buttonInfo.Index == index - 1 && buttonInfo.Slots > 1)
                return false;

            if (buttonInfo.Index == index - 2 && buttonInfo.Slots > 2)
                return false;
        }

        return true;
    }

    public void CreateUpDownBtn()
    {
      // The two half-slot buttons together take one slot of capacity.
      CreateButtonAt(5, 0.5f, "Up");
      CreateButtonAt(6, 0.5f, "Down");
    }

    public void CreateRockerBtns()
    {
      // The two 3-slot buttons fill all six slots. Behaviors are looked up by name among those the
      // driver reported and assigned only when found.
      CreateButtonAt(0, 3, "Rocker Top Button");
      if (GetBtnBehaviorID("Load On") >= 0)
        GetButtonInfo(0).Behavior = GetBtnBehaviorID("Load On");

      CreateButtonAt(3, 3, "Rocker Bottom Button");
      if (GetBtnBehaviorID("Load Off") >= 0)
        GetButtonInfo(3).Behavior = GetBtnBehaviorID("Load Off");
    }

    /// <summary>
    /// The driver is told first, then the cache updated; setting the current value sends nothing
    /// and raises no event.
    /// </summary>
    public UpDownBehavior UpDownBehave
    {
      get { return upDownBehave; }
      set
      {
        if (upDownBehave != value)
        {
          SendCommandToDriver("SET_UP_DOWN_BUTTON", "MODE", ((int)value).ToString());
          upDownBehave = value;

          // fire off UI change event
          if (this.TrackModeEvent != null)
            this.TrackModeEvent();
        }
      }
    }

    public bool UpDownAutobind
    {
      get { return upDownAutobind; }
      set
      {
        if (upDownAutobind != value)
        {
          // bool.ToString sends True or False.
          SendCommandToDriver("SET_UP_DOWN_BUTTON_AUTOBIND", "AUTOBIND", value.ToString());
          upDownAutobind = value;
        }
      }
    }

    // whether this driver has the added capability of load control
    public bool HasLoad()
    {
      // Only the presence of the dimmer capability counts, whatever its value.
      if (HasCapability("dimmer"))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Defaults are 0 rows and 1 column when the capability is absent; int.Parse throws on a
    /// non-numeric value.
    /// </summary>
    public int NumRows()
    {
      if (HasCapability("rows"))
        return int.Parse(GetCapability("rows"));

      return 0;
    }

    public int NumColumns()
    {
      if (HasCapability("columns"))
        return int.Parse(GetCapability("columns"));

      return 1;
    }

    /// <summary>
    /// Each of these flags needs the capability to exist and to parse as true; bool.Parse throws on
    /// any text other than true or false.
    /// </summary>
    public bool FullyCustomizable()
    {
      return HasCapability("fully_customizable") && bool.Parse(GetCapability("fully_customizable"));
    }

    public bool HasCustomFinishes()
    {
      return HasCapability("custom_finishes") && bool.Parse(GetCapability("custom_finishes"));
    }

    public bool IsEngravable()
    {
      return HasCapability("engravable") && bool.Parse(GetCapability("engravable"));
    }

    public bool HasButtonBehavior()
    {
      return HasCapability("button_behavior") && bool.Parse(GetCapability("button_behavior"));
    }

    public bool HasLEDBehavior()
    {
      return HasCapability("led_behavior") && bool.Parse(GetCapability("led_behavior"));
    }

    public bool HasLEDs()
    {
      return HasCapability("has_leds") && bool.Parse(GetCapability("has_leds"));
    }
    
    public bool FlowTopDown()
    {
      return HasCapability("flow_top_down") && bool.Parse(GetCapability("flow_top_down"));
    }

    public bool LEDsHaveColor()
    {
      return HasCapability("leds_have_color") && bool.Parse(GetCapability("leds_have_color"));
    }

    public bool HideProxyEvents()
    {
      return HasCapability("hide_proxy_events") && bool.Parse(GetCapability("hide_proxy_events"));
    }

    public bool HideProxyProperties()
    {
      return HasCapability("hide_proxy_properties") && bool.Parse(GetCapability("hide_proxy_properties"));
    }

    public bool HideProxyConditionals()
    {
      return HasCapability("hide_proxy_conditionals") && bool.Parse(GetCapability("hide_proxy_conditionals"));
    }

    public bool HideProxyCommands()
    {
      return HasCapability("hide_proxy_commands") && bool.Parse(GetCapability("hide_proxy_commands"));
    }

    public bool MultiClickSupport()
    {
      return HasCapability("multi_click_support") && bool.Parse(GetCapability("multi_click_support"));
    }

    public bool ClickSupport()
    {
      return HasCapability("click_support") && bool.Parse(GetCapability("click_support"));
    }

    /// <summary>
    /// Presence alone decides, as in HasLoad.
    /// </summary>
    public bool IsFanSpeedController
    {
      get { return HasCapability("discrete_levels"); }
    }

    /// <summary>
    /// Both name lookups return an empty string for an unknown key.
    /// </summary>
    public string GetBtnBehaviorName(int key)
    {
      if (behaviorList.ContainsKey(key))
      {
        behaviorList.IndexOfKey(key);
        return behaviorList[key];
      }
      return "";
    }

    public string GetLEDBehaviorName(int key)
    {
      if (ledBehaviorList.ContainsKey(key))
      {
        ledBehaviorList.IndexOfKey(key);
        return ledBehaviorList[key];
      }
      return "";
    }

    /// <summary>
    /// Reverse lookup by exact, case-sensitive name; returns the lowest matching key, or -1 when
    /// none matches.
    /// </summary>
    public int GetBtnBehaviorID(string behaviorName)
    {
      foreach (var behavior in behaviorList)
      {
        if (behavior.Value == behaviorName)
          return behavior.Key;
      }
      return -1;
    }

    public int GetLEDBehaviorID(string behaviorName)
    {
      foreach (var ledBehavior in ledBehaviorList)
      {
        if (ledBehavior.Value == behaviorName)
          return ledBehavior.Key;
      }
      return -1;
    }

    /// <summary>
    /// SLOTS goes out as an integer: 0.5 becomes 0, 3 stays 3, and fractions at or above 1 are
    /// truncated, so 2.5 becomes 2.
    /// </summary>
    private void SendButtonToDirector(ButtonInfo info)
    {
      DriverCommand cmd = new DriverCommand("NEW_KEYPAD_BUTTON");
      cmd.AddStaticParameter("BUTTON_ID", info.Index);
      cmd.AddStaticParameter("NAME", info.Name);
      cmd.AddStaticParameter("ON_COLOR", info.OnColor);
      cmd.AddStaticParameter("OFF_COLOR", info.OffColor);
      cmd.AddStaticParameter("BUTTON_BEHAVIOR", info.Behavior);
      cmd.AddStaticParameter("LED_BEHAVIOR", info.LEDBehavior);
      cmd.AddStaticParameter("SLOTS", info.Slots < 1 ? 0 : (int)info.Slots); // support up/down mode... hack alert

      // No reply is read here, unlike GetProperties and RemapButtons.
      DataToDriver(cmd.Data);

      if (this.PropertyButtonEvent != null)
        this.PropertyButtonEvent(info.Index);
    }

    /// <summary>
    /// Sends one changed parameter of one button and raises TrackModeEvent, not
    /// PropertyButtonEvent.
    /// </summary>
    public void SendButtonChangeToDirector(int btnID, string paramName, string paramValue)
    {
      SendCommandToDriver("KEYPAD_BUTTON_INFO", "BUTTON_ID", btnID.ToString(), paramName, paramValue);

      // fire off UI change event
      if (this.TrackModeEvent != null)
        this.TrackModeEvent();
    }

    public void SendButtonAction(int btnID, ButtonAction action)
    {
      // The action is sent as its enum's integer value.
      SendCommandToDriver("KEYPAD_BUTTON_ACTION", "ACTION", ((int)action).ToString(), "BUTTON_ID", btnID.ToString());
    }

    // Move a whole bunch of RAM data in a single atomic operation
    // and let the driver redo the index map if necessary.
    internal void RemapButtons(List<Tuple<int, ButtonInfo>> mappedButtons)
    {
      // An empty mapping sends nothing.
      if (mappedButtons.Count == 0)
        return;

      DriverCommand cmd = new DriverCommand("REMAP_BUTTONS");

      // add the parameters from the left column, which are equivalent to a keypad_button_update
      foreach (Tuple<int, ButtonInfo> buttonMap in mappedButtons)
      {
        // Parameters are suffixed with Item1: Item1 2 for a button now at index 4 gives
        // NEW_INDEX_2=4, SLOTS_2 and NAME_2, so repeated Item1 values would repeat parameter
        // names.
        cmd.AddStaticParameter("NEW_INDEX_" + buttonMap.Item1, buttonMap.Item2.Index);
        cmd.AddStaticParameter("SLOTS_"     + buttonMap.Item1, (double)buttonMap.Item2.Slots);
        cmd.AddStaticParameter("NAME_"      + buttonMap.Item1, buttonMap.Item2.Name);
      }

      // The reply goes to OnDataFromDriver, as in GetProperties.
      XmlNode resp = DataToDriverEx(cmd);
      if (resp != null)
        this.OnDataFromDriver(resp.OuterXml);
    }

    public int KeypadFinish
    {
      get { return (int)keypadFinish; }
      set
      {
        // Numbers outside the enum are ignored silently.
        if (!Enum.IsDefined(typeof(Finish), value))
          return;

        // Only keypads with custom finishes are told, but the local value changes either way.
        if (keypadFinish != (Finish)value && HasCustomFinishes())
          SendCommandToDriver("FINISH", "ID", value.ToString());

        keypadFinish = (Finish)value;
      }
    }

    public int EngravingAlignment
    {
      get { return (int)engravingAlignment; }
      set
      {
        if (!Enum.IsDefined(typeof(Quasario.Designer.Interfaces.EngravingAlignment), value))
          return;

        // Sent whenever the value changes, without any capability check.
        if (engravingAlignment != (Quasario.Designer.Interfaces.EngravingAlignment)value)
          SendCommandToDriver("ENGRAVING_ALIGNMENT", "ID", value.ToString());

        engravingAlignment = (Quasario.Designer.Interfaces.EngravingAlignment)value;
      }
    }

    public int TextSize
    {
      get { return (int)textSize; }
      set
      {
        if (!Enum.IsDefined(typeof(Quasario.Designer.Interfaces.TextSize), value))
          return;

        if (textSize != (Quasario.Designer.Interfaces.TextSize)value)
          SendCommandToDriver("TEXT_SIZE", "ID", value.ToString());

        textSize = (Quasario.Designer.Interfaces.TextSize)value;
      }
    }

    public bool Online
    {
      get { return isOnline; }
      set
      {
        // Only a change matters; coming online calls GetProperties, going offline just records it.
        if (isOnline != value)
        {
          isOnline = value;
          
          // only request properties if we're coming online
          if (isOnline)
            GetProperties();
        }
      }
    }

    public int selectedButton
    {
      get { return curButton; }
      set { curButton = value; }
    }

    /// <summary>
    /// Each get builds a new control; null hides the panel when the matching hide capability is
    /// true.
    /// </summary>
    public override System.Windows.Forms.Control PropertiesControl
    {
      get
      {
        if (!HideProxyProperties())
          return new PropertiesControl(this);
        else
          return null;
      }
    }

    public override Control CommandsControl
    {
      get
      {
        if (!HideProxyCommands())
          return new CommandsControl(this);
        else
          return null;
      }
    }

    public override Control ConditionalsControl
    {
      get
      {
        if (!HideProxyConditionals())
          return new ConditionalsControl(this, CodeItemType.CONDITIONAL);
        else
          return null;
      }
    }

    public override Control LoopsControl
    {
      get
      {
        // Loops share the conditionals' hide flag and control type, differing only in
        // CodeItemType.
        if (!HideProxyConditionals())
          return new ConditionalsControl(this, CodeItemType.LOOP);
        else
          return null;
      }
    }

    public override Control EventsControl
    {
      get
      {
        if (!HideProxyEvents())
          return new EventsControl(this);
        else
          return null;
      }
    }

    /// <summary>
    /// Connections need loaded properties, so they are requested first when missing.
    /// </summary>
    public override Control ConnectionsControl
    {
      get
      {
        // cause a GetProperties if needed
        if (!propertiesLoaded)
          GetProperties();

        return new ConnectionsControl(this);
      }
    }

    public override Control ControlControl
    {
      get
      {
        return new ControlControl(this);
      }
    }

    public int NumButtons
    {
      get { return buttonList.Count; }
    }

    /// <summary>
    /// Fixed capacity that FreeSlots subtracts from.
    /// </summary>
    public int MaxSlots
    {
      get { return 6; }
    }

    public IList<string> FixedColors
    {
      get
      {
        // Cached on first access, so later capability changes are not seen.
        if (fixedColors == null)
        {
          fixedColors = new List<string>();

          if (HasCapability("fixed_colors"))
          {
            // Splitting keeps empty entries in the middle but drops a trailing empty one:
            // red,,blue gives red, an empty entry and blue; red,green, gives red and green.
            string str = GetCapability("fixed_colors");

            // split the comma separated color list
            while (str.IndexOf(',') != -1)
            {
              int commaIndex = str.IndexOf(',');
              string color = str.Substring(0, commaIndex);
              fixedColors.Add(color);
              str = str.Substring(commaIndex + 1);
            }

            if (str.Length > 0)
              fixedColors.Add(str);
          }
        }

        return fixedColors;
      }
    }

    public IList<string> BtnBehaviors
    {
      // SortedList.Values is a live, read-only view in key order.
      get { return behaviorList.Values; }
    }

    public IList<string> LEDBehaviors
    {
      get { return ledBehaviorList.Values; }
    }

    public string ButtonToolTip
    {
      get
      {
        string tip = GetCapability("button_tooltip");
        // Each two-character backslash-n in the capability text becomes a real line break; a
        // missing capability gives an empty string.
        if (tip != null)
          return tip.Replace("\\n", "\n");
        else
          return "";
      }
    }

    public string LEDToolTip
    {
      get
      {
        string tip = GetCapability("led_tooltip");
        if (tip != null)
          return tip.Replace("\\n", "\n");
        else
          return "";
      }
    }

    #region -- IEngravingProperties members --

    public Finish Finishing
    {
      get { return keypadFinish; }
    }
    public EngravingAlignment Alignment
    {
      get { return engravingAlignment; }
    }
    public TextSize EngravingTextSize
    {
      get { return textSize; }
    }

    /// <summary>
    /// Sends a fresh request even when properties are already loaded.
    /// </summary>
    public void LoadProperties()
    {
      GetProperties();
    }

    public bool ValidProperties
    {
      get { return propertiesLoaded; }
    }

    public bool SupportsEngraving
    {
      get { return IsEngravable(); }
    }

    /// <summary>
    /// Skips btnNum non-null entries and returns the next, in list order rather than by Index.
    /// Example: with four buttons and btnNum 2 the loop stops at i 2 and buttonList[2] is used;
    /// btnNum 4 or more, or an empty list, gives null. Slots is truncated, so a 0.5 button reports
    /// 0.
    /// </summary>
    public EngravedButton GetButton(int btnNum)
    {
      int count = 0;
      int i = 0;
      
      while ((count < btnNum) && (i < buttonList.Count))
      {
        if (buttonList[i] != null)
          count++;

        i++;
      }

      if (i == buttonList.Count)
        return null;

      ButtonInfo buttonInfo = buttonList[i];

      return new EngravedButton(buttonInfo.Engraving,
                                this.Alignment,
                                this.EngravingTextSize,
                                buttonInfo.Index,
                                (int)buttonInfo.Slots,
                                buttonInfo.Name);
    }

    #endregion
  }
}
