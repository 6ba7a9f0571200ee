/*
 * Shows a settings screen as a two-column table of controls built from a SettingsScreen's items,
 * fills them from a data command's reply and reports user edits through the browser. Init must run
 * first: it stores screen and browser, BuildControls creates controls and registers those with a
 * property name in m_settingsItems, and RefreshData applies server values via UpdateSettings.
 * Edits flow through the event handlers into SendSettingsChangedEvent, which sends a
 * SettingChanged command and applies any Settings node in the reply. The m_updating flag and each
 * item's LastValue keep applied values from being sent back.
 */
using media_service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace media_service.Screens
{
  public partial class Settings : UserControl, INavigatorScreen, INavigatorActionResponse
  {
    /// <summary>
    /// Runs commands, resolves display text and navigates; set by Init.
    /// </summary>
    private INavigatorBrowser m_browser;
    /// <summary>
    /// Null if Init receives a screen that is not a SettingsScreen, and later members read it
    /// without checking.
    /// </summary>
    private SettingsScreen m_screen;
    /// <summary>
    /// True while server values are written into controls; SendSettingsChangedEvent ignores events
    /// raised meanwhile.
    /// </summary>
    private bool m_updating;

    /// <summary>
    /// Keyed by property name and rebuilt by BuildControls; a later item with the same property
    /// name replaces an earlier one.
    /// </summary>
    private Dictionary<string, SettingsItemControlInfo> m_settingsItems = new Dictionary<string, SettingsItemControlInfo>();

    public delegate void GetSettingsDataResults(SettingsData data);

    /// <summary>
    /// Pairs a settings item with its control and the last value received or sent for it, which
    /// each outgoing change is compared against.
    /// </summary>
    public class SettingsItemControlInfo
    {
      public SettingsItemControlInfo(SettingsItemBase settings, Control ctl)
      {
        Settings = settings;
        Control = ctl;
        LastValue = string.Empty;
      }

      public SettingsItemBase Settings { get; private set; }
      public Control Control { get; private set; }
      public string LastValue { get; set; }
    }

    public class SettingsData : Dictionary<string, string>
    {
      public SettingsData()
      {
      }

      /// <summary>
      /// Each child element becomes one entry, name as key and inner text as value; two children
      /// with the same name make Add throw.
      /// </summary>
      public SettingsData(XmlNode node)
      {
        foreach (XmlNode childNode in node.ChildNodes)
          Add(childNode.Name, childNode.InnerText);
      }
    }

    public Settings()
    {
      InitializeComponent();
    }

    #region INavigatorActionResponse
    /// <summary>
    /// These let reply handlers reload this screen or navigate; they forward to RefreshData and the
    /// browser.
    /// </summary>
    void INavigatorActionResponse.Refresh()
    {
      RefreshData();
    }

    void INavigatorActionResponse.BrowseTo(XmlNode screen, CommandParamSource source, bool replace)
    {
      m_browser.NavigateTo(screen, source, replace);
    }

    void INavigatorActionResponse.BrowseTo(string screen, CommandParamSource source, bool replace)
    {
      m_browser.NavigateTo(screen, source, replace);
    }
    #endregion

    /// <summary>
    /// m_screen and m_browser must be set before BuildControls, and controls must exist before
    /// RefreshData so returned values have somewhere to go.
    /// </summary>
    public void Init(Screen screen, CommandParamSource data, INavigatorBrowser browser)
    {
      m_screen = screen as SettingsScreen;
      m_browser = browser;

      BuildControls();
      RefreshData();
    }

    /// <summary>
    /// Does nothing when the screen has no data command.
    /// </summary>
    public void RefreshData()
    {
      if (m_screen.DataCommand != null)
      {
        ExecuteDataCommand(m_screen.DataCommand, new SettingsItemCommandParamSource(m_browser.CommandSystemData), (data) => 
        { 
          UpdateSettings(data); 
        });
      }
    }

    public Screen Screen
    {
      get { return m_screen; }
    }

    private void UpdateSettings(SettingsData data)
    {
      // The previous flag is restored rather than reset to false, so a nested call inside an outer
      // update leaves suppression on.
      bool oldval = m_updating;
      try
      {
        m_updating = true;
        foreach (string k in data.Keys)
        {
          // Returned keys with no registered control are ignored.
          if (m_settingsItems.ContainsKey(k))
          {
            string value = data[k];

            var settingsItemInfo = m_settingsItems[k];
            // Recording the value means the control later reporting this same value is not sent as
            // a change.
            settingsItemInfo.LastValue = value;
            UpdateSettingsItem(settingsItemInfo.Control, settingsItemInfo.Settings, value);
          }
        }
      }
      finally
      {
        m_updating = oldval;
      }
    }

    /// <summary>
    /// Writes one text value into a control in the format its item type uses; values that fail to
    /// parse leave the control unchanged. Setting Checked or Value raises the control's change
    /// event, which m_updating then suppresses.
    /// </summary>
    private void UpdateSettingsItem(Control ctl, SettingsItemBase settingsItem, string val)
    {
      if (settingsItem is SettingsItemOnOff)
      {
        CheckBox cb = ctl as CheckBox;
        // Only on and off, in any letter case, are applied.
        switch (val.ToLower())
        {
          case "on":
            cb.Checked = true;
            break;
          case "off":
            cb.Checked = false;
            break;
          default:
            break;
        }
      }
      else if (settingsItem is SettingsItemCheckBox)
      {
        bool isChecked = false;
        // Accepts the True/False text that itemCheckBox_CheckedChanged sends, in any letter case.
        if (bool.TryParse(val, out isChecked))
        {
          CheckBox cb = ctl as CheckBox;
          cb.Checked = isChecked;
        }
      }
      else if (settingsItem is SettingsItemComboBox)
      {
        ComboBox cb = ctl as ComboBox;
        // Clearing first means an id that matches no entry leaves nothing selected.
        cb.SelectedItem = null;

        foreach (SettingsComboBoxItem item in cb.Items)
          if (item.Id == val)
          {
            cb.SelectedItem = item;
            break;
          }
      }
      else if (settingsItem is SettingsItemTextField)
      {
        TextBox tb = ctl as TextBox;
        tb.Text = val;
      }
      else if (settingsItem is SettingsItemText)
      {
        Label l = ctl as Label;
        l.Text = val;
        l.AutoSize = true;
      }
      else if (settingsItem is SettingsItemNumericSpinner)
      {
        double v;
        // Parsed with the invariant culture, matching what the spinner sends, e.g. 2.5;
        // NumericUpDown throws if the value lies outside its Minimum and Maximum.
        if (double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
        {
          NumericUpDown nud = ctl as NumericUpDown;
          nud.Value = Convert.ToDecimal(v);
        }
      }
    }

    /// <summary>
    /// Each item takes the row at its index in the list, even if it produces no control; labels go
    /// in column 0 and editing controls in column 1.
    /// </summary>
    private void BuildControls()
    {
      m_settingsItems.Clear();

      tableLayout.Controls.Clear();
      // For example 4 items give 5 rows, the last left empty.
      tableLayout.RowCount = m_screen.Items.Count + 1; // reserve row for expanding panel
      tableLayout.RowStyles.Clear();

      for (int i = 0; i < tableLayout.RowCount; i++)
        tableLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

      {
        int row = 0;
        foreach (SettingsItemBase settingsItem in m_screen.Items)
        {
          Control ctl = null;
          bool useWholeRow = false;

          // Headers are placed directly and never registered, so they receive no values.
          if (settingsItem is SettingsItemHeaderTxt)
          {
            Label l = new Label
            {
              AutoSize = true,
              Margin = new Padding(2, 8, 8, 8)
            };
            l.Font = new Font(l.Font, FontStyle.Bold);
            l.UseMnemonic = false;
            l.Text = m_browser.GetText((settingsItem as SettingsItemHeaderTxt).Text);

            tableLayout.Controls.Add(l);
            tableLayout.SetRow(l, row);
            tableLayout.SetColumn(l, 0);
          }
          else if (settingsItem is SettingsItemButton)
          {
            Button b = new Button
            {
              Text = m_browser.GetText((settingsItem as SettingsItemButton).Name),
              UseMnemonic = false,
              AutoSize = true
            };

            b.Click += new EventHandler(itemButton_Click);

            ctl = b;
            // A whole-row button spans both columns and also suppresses the label added below.
            useWholeRow = true;
          }
          else if (settingsItem is SettingsItemOnOff)
          {
            CheckBox cb = new CheckBox
            {
              Appearance = Appearance.Button,
              Text = "Off",
              TextAlign = ContentAlignment.MiddleCenter,
              AutoSize = true
            };

            cb.CheckedChanged += new EventHandler(itemOnOff_CheckedChanged);
            ctl = cb;
          }
          else if (settingsItem is SettingsItemCheckBox)
          {
            CheckBox cb = new CheckBox
            {
              AutoSize = true,
            };

            cb.CheckedChanged += new EventHandler(itemCheckBox_CheckedChanged);
            ctl = cb;
          }
          else if (settingsItem is SettingsItemComboBox)
          {
            ComboBox cb = new ComboBox
            {
              DropDownStyle = ComboBoxStyle.DropDownList,
              Anchor = AnchorStyles.Left | AnchorStyles.Right,
              DisplayMember = "Text"
            };

            // The id is what gets matched and sent; the translated value is what DisplayMember
            // shows.
            foreach (IdValue item in (settingsItem as SettingsItemComboBox).Item)
              cb.Items.Add(new SettingsComboBoxItem(item, m_browser));

            cb.SelectionChangeCommitted += new EventHandler(itemComboBox_SelectionChangeCommitted);
            ctl = cb;
          }
          else if (settingsItem is SettingsItemTextField)
          {
            TextBox tb = new TextBox
            {
              UseSystemPasswordChar = (settingsItem as SettingsItemTextField).Password,
              Anchor = AnchorStyles.Left | AnchorStyles.Right
            };

            tb.TextChanged += new EventHandler(itemTextField_TextChanged);
            tb.KeyDown += new KeyEventHandler(itemTextField_KeyDown);
            tb.Leave += new EventHandler(itemTextField_Leave);

            ctl = tb;
          }
          else if (settingsItem is SettingsItemText)
          {
            ctl = new Label();
          }
          else if (settingsItem is SettingsItemNumericSpinner)
          {
            SettingsItemNumericSpinner nusi = settingsItem as SettingsItemNumericSpinner;
            NumericUpDown nud = new NumericUpDown
            {
              Minimum = nusi.ValueRange.Min,
              Maximum = nusi.ValueRange.Max,
              Increment = nusi.Increment
            };

            // Decimal places come from the starting value here and are recomputed on every value
            // change.
            nud.DecimalPlaces = countDecimalPlaces(Convert.ToDouble(nud.Value));
            nud.Width = 100;
            nud.ValueChanged += new EventHandler(itemNumericSpinner_ValueChanged);


            ctl = nud;
          }

          if (settingsItem is SettingsItemWithLabelBase && !useWholeRow)
          {
            Label l = new Label
            {
              AutoSize = true,
              Margin = new Padding(16, 8, 8, 8),
              Text = m_browser.GetText((settingsItem as SettingsItemWithLabelBase).Label)
            };

            tableLayout.Controls.Add(l);
            tableLayout.SetRow(l, row);
            tableLayout.SetColumn(l, 0);
          }

          if (ctl != null)
          {
            // Tag lets the shared event handlers find the item behind the control that raised the
            // event.
            ctl.Tag = settingsItem;
            tableLayout.Controls.Add(ctl);
            tableLayout.SetRow(ctl, row);

            if (useWholeRow)
            {
              tableLayout.SetColumn(ctl, 0);
              tableLayout.SetColumnSpan(ctl, 2);
              ctl.Margin = new Padding(16, 8, 8, 8);
            }
            else
            {
              tableLayout.SetColumn(ctl, 1);
              ctl.Margin = new Padding(8, 8, 8, 8);
            }

            // Only items with a property name can receive values or send changes, since both look
            // them up by that name.
            if (settingsItem is SettingsItemWithPropertyNameBase)
              m_settingsItems[(settingsItem as SettingsItemWithPropertyNameBase).PropertyName] = new SettingsItemControlInfo(settingsItem, ctl);
          }

          row++;
        }
      }
    }

    /// <summary>
    /// Combo entry whose shown text is looked up through the browser each time it is read.
    /// </summary>
    private class SettingsComboBoxItem
    {
      private IdValue m_idValue;
      private INavigatorBrowser m_browser;

      public SettingsComboBoxItem(IdValue idValue, INavigatorBrowser browser)
      {
        m_idValue = idValue;
        m_browser = browser;
      }

      public string Id { get { return m_idValue.Id; } }
      public string Text { get { return m_browser.GetText(m_idValue.Value); } }
    }

    /// <summary>
    /// Passes the reply's Settings child to results, or an empty SettingsData when there is none,
    /// so the callback always gets a collection; returns what ExecuteCommand returns.
    /// </summary>
    private bool ExecuteDataCommand(Command cmd, CommandParamSource source, GetSettingsDataResults results)
    {
      return m_browser.ExecuteCommand(cmd, source, (XmlNode data) =>
      {
        XmlNode settingsNode = data.SelectSingleNode("Settings");
        if (settingsNode != null)
          results(new SettingsData(settingsNode));
        else
          results(new SettingsData());
      });
    }

    private void itemComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
      ComboBox cb = sender as ComboBox;
      SettingsItemComboBox sicb = cb.Tag as SettingsItemComboBox;

      // An empty id is sent when nothing is selected. SelectionChangeCommitted is raised by user
      // selection, not by UpdateSettingsItem setting SelectedItem.
      SendSettingsChangedEvent(sicb, cb.SelectedItem != null ? (cb.SelectedItem as SettingsComboBoxItem).Id : "");
    }

    private void itemNumericSpinner_ValueChanged(object sender, EventArgs e)
    {
      NumericUpDown nud = sender as NumericUpDown;
      SettingsItemNumericSpinner sins = nud.Tag as SettingsItemNumericSpinner;
      double doubleVal = Convert.ToDouble(nud.Value);

      // For example stepping to 2.5 shows one decimal place, and 2.5 is sent in that form whatever
      // the user's culture.
      nud.DecimalPlaces = countDecimalPlaces(doubleVal);
      SendSettingsChangedEvent(sins, doubleVal.ToString(CultureInfo.InvariantCulture));
    }

    private void itemTextField_TextChanged(object sender, EventArgs e)
    {
      TextBox tb = sender as TextBox;
      SettingsItemTextField sitf = tb.Tag as SettingsItemTextField;
    }

    /// <summary>
    /// Text fields send on Enter or when focus leaves; SuppressKeyPress keeps Enter from reaching
    /// the box. Enter followed by leaving sends once, because the second call finds the value equal
    /// to LastValue.
    /// </summary>
    private void itemTextField_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.SuppressKeyPress = true;

        TextBox tb = sender as TextBox;
        SettingsItemTextField sitf = tb.Tag as SettingsItemTextField;

        SendSettingsChangedEvent(sitf, tb.Text);
      }
    }

    private void itemTextField_Leave(object sender, EventArgs e)
    {
      TextBox tb = sender as TextBox;
      SettingsItemTextField sitf = tb.Tag as SettingsItemTextField;

      SendSettingsChangedEvent(sitf, tb.Text);
    }

    private void itemCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      CheckBox cb = sender as CheckBox;
      SettingsItemCheckBox sicb = cb.Tag as SettingsItemCheckBox;
      // Sends True or False, the form UpdateSettingsItem parses back.
      SendSettingsChangedEvent(sicb, cb.Checked.ToString(CultureInfo.InvariantCulture));
    }

    private void itemOnOff_CheckedChanged(object sender, EventArgs e)
    {
      CheckBox cb = sender as CheckBox;
      SettingsItemOnOff siox = cb.Tag as SettingsItemOnOff;

      // The caption follows the state even while m_updating is set, since this runs before the
      // suppression check.
      cb.Text = cb.Checked ? "On" : "Off";

      SendSettingsChangedEvent(siox, cb.Checked ? "On" : "Off");
    }

    /// <summary>
    /// The property name must be registered, otherwise the indexer throws KeyNotFoundException.
    /// </summary>
    private bool hasSettingChanged(SettingsItemWithPropertyNameBase setting, string value)
    {
      bool changed = m_settingsItems[setting.PropertyName].LastValue != value;
      return changed;
    }

    /// <summary>
    /// Drops events raised while m_updating is set and values equal to LastValue; otherwise sends a
    /// SettingChanged protocol command with screen id, property name and value.
    /// </summary>
    private void SendSettingsChangedEvent(SettingsItemWithPropertyNameBase setting, string value)
    {
      if (!m_updating)
      {
        //here we will see if our setting has actually changed
        if (hasSettingChanged(setting, value))
        {
          Dictionary<string, CommandParam> parms = new Dictionary<string, CommandParam>();
          parms["ScreenId"] = new CommandParam("ScreenId", "DEFAULT", m_screen.Id);
          parms["PropertyName"] = new CommandParam("PropertyName", "DEFAULT", setting.PropertyName);
          parms["Value"] = new CommandParam("Value", "DEFAULT", value);

          // Updated before the command runs, so the same value reported again while the reply is
          // pending is not resent.
          m_settingsItems[setting.PropertyName].LastValue = value;

          m_browser.ExecuteCommand(new Command("SettingChanged", CommandType.Protocol, parms), null, (XmlNode data) =>
          {
            INavigatorActionResponse bar = this;

            // When the default handler does not process the reply, any Settings node in it is
            // applied; an empty SettingsData changes nothing.
            if (!m_browser.HandleActionResponseDefault(data, bar, null))
            {
              XmlNode settingsNode = data.SelectSingleNode("Settings");
              if (settingsNode != null)
                UpdateSettings(new SettingsData(settingsNode));
              else
                UpdateSettings(new SettingsData());
            }
          });
        }
      }
    }

    /// <summary>
    /// Reads every registered control's current value in the same text form the change events send,
    /// keyed by its item; item types not listed here are left out.
    /// </summary>
    private Dictionary<SettingsItemWithPropertyNameBase, string> getPropertyValues()
    {
      Dictionary<SettingsItemWithPropertyNameBase, string> pvs = new Dictionary<SettingsItemWithPropertyNameBase, string>();
      foreach (string k in m_settingsItems.Keys)
      {
        SettingsItemControlInfo info = m_settingsItems[k];
        if ((info.Settings as SettingsItemWithPropertyNameBase) != null)
        {
          string value = null;
          if (info.Settings is SettingsItemOnOff)
            value = (info.Control as CheckBox).Checked ? "On" : "Off";
          else if (info.Settings is SettingsItemCheckBox)
            value = (info.Control as CheckBox).Checked.ToString(CultureInfo.InvariantCulture);
          else if (info.Settings is SettingsItemComboBox)
          {
            ComboBox cb = info.Control as ComboBox;
            value = cb.SelectedItem != null ? (cb.SelectedItem as SettingsComboBoxItem).Id : "";
          }
          else if (info.Settings is SettingsItemTextField)
            value = (info.Control as TextBox).Text;
          else if (info.Settings is SettingsItemText)
            value = (info.Control as Label).Text;
          else if (info.Settings is SettingsItemNumericSpinner)
          {
            NumericUpDown nud = info.Control as NumericUpDown;
            double doubleVal = Convert.ToDouble(nud.Value);
            value = doubleVal.ToString(CultureInfo.InvariantCulture);
          }
  
          if (value != null )
            pvs.Add(info.Settings as SettingsItemWithPropertyNameBase, value);
        }
      }
      return pvs;
    }

    private void itemButton_Click(object sender, EventArgs e)
    {
      Button b = sender as Button;
      SettingsItemButton sib = b.Tag as SettingsItemButton;

      // The command gets the system data plus a snapshot of all current values, including text not
      // yet sent by Enter or focus loss.
      SettingsItemCommandParamSource source = new SettingsItemCommandParamSource(m_browser.CommandSystemData, getPropertyValues());

      m_browser.ExecuteCommand(sib.Command, source, (XmlNode node) =>
      {
        INavigatorActionResponse bar = this;

        // This control is passed as the response target, whose Refresh and BrowseTo re-run the
        // data command or navigate.
        m_browser.HandleActionResponseDefault(node, bar, source);
      });

    }
    #region INavigatorScreen Members
    void INavigatorScreen.Show()
    {
      Show();
    }

    void INavigatorScreen.Hide()
    {
      Hide();
    }

    #endregion

    /// <summary>
    /// Counts the digits after the invariant decimal point in the value's text, e.g. 0.25 gives 2
    /// and 3 gives 0.
    /// </summary>
    private static int countDecimalPlaces(double val)
    {
      string[] parts = Convert.ToString(val, CultureInfo.InvariantCulture).Split(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
      return parts.Length == 2 ? parts[1].Length : 0;
    }
  }
}
