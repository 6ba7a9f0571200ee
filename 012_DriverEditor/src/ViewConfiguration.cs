/*
 * Edits the top-level driver description held in an XElement through a docked form of text boxes,
 * combo boxes, date pickers, checked lists and two custom controls. On Load, each field is filled
 * from DeviceData in its own try block while m_loading is true. A missing or malformed element
 * therefore just leaves its control at the default, and the change events raised while filling do
 * not write back. Once Load clears the flag, each control event calls one Save method, which
 * rewrites or removes the matching child of DeviceData (or of its config child) and then usually
 * asks CallingForm to refresh its tree. Setting SelectedObject, or showing the form, focuses the
 * control that edits the chosen element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DriverEditor
{
    /// <summary>
    /// Docked pane that InitializeComponent lets float or sit in the document area. It is hidden
    /// rather than disposed when closed and has no close button, so the same instance and its
    /// DeviceData stay alive between showings.
    /// </summary>
    public class ViewConfiguration : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Public Properties

        private bool m_modified = false;
        public bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        /// <summary>
        /// The element whose children the Save methods edit in place. It must be set before Load
        /// runs and before any control event fires, because the Save methods dereference it without
        /// a null check.
        /// </summary>
        public XElement DeviceData { get; set; }

        /// <summary>
        /// Receives RefreshObjects after most saves, plus EnsureObjectVisible and AddOLVObject
        /// calls. Only SaveSerialPortSettings tests it for null, so it has to be set before editing
        /// starts.
        /// </summary>
        public XMLExplorer CallingForm { get; set; }

        private object m_selectedobject = null;
        /// <summary>
        /// The setter runs ActivateAndFocus at once, which casts the value to XElement, so a
        /// non-null value of any other type throws InvalidCastException there.
        /// </summary>
        public object SelectedObject
        {
            get { return m_selectedobject; }
            set { m_selectedobject = value; ActivateAndFocus(); }
        }

        /// <summary>
        /// Starts true so that events raised while the constructor and Load populate controls never
        /// reach the Save methods. Load sets it true again on entry and false only as its very last
        /// step.
        /// </summary>
        private bool m_loading = true;

        #endregion

        #region Form Methods

        /// <summary>
        /// Builds the controls, then fills both category lists from database tables. The lists hold
        /// plain strings, so each Category column gets an aspect getter that shows the object
        /// itself, with null shown as empty. Items are only added here, none are checked; Load
        /// checks them later from DeviceData.
        /// </summary>
        public ViewConfiguration()
        {
            InitializeComponent();

            // Setup aspect getters
            composercategoriesObjectListView.GetColumn("Category").AspectGetter = delegate(object o)
            {
                return o != null ? o as string : string.Empty;
            };
            navigatorcategoriesObjectListView.GetColumn("Category").AspectGetter = delegate(object o)
            {
                return o != null ? o as string : string.Empty;
            };

            // Populate category lists
            System.Data.DataTable dt = DESystem.Instance.Database.GetDataTable("SELECT category FROM ComposerCategories_Types;");
            // row[0] is the single selected column; a DBNull cell becomes an empty-string entry
            // through ToString.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                composercategoriesObjectListView.AddObject(row[0].ToString());
            }
            dt = DESystem.Instance.Database.GetDataTable("SELECT name FROM NavigatorCategories_Types;");
            foreach (System.Data.DataRow row in dt.Rows)
            {
                navigatorcategoriesObjectListView.AddObject(row[0].ToString());
            }
        }

        /// <summary>
        /// The docking library stores this string when it saves a layout and matches panes by it
        /// when restoring. It returns the caption, which InitializeComponent sets to Driver
        /// Configuration.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.Text;
        }

        #endregion

        #region Save Methods

        private void ViewConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the checked navigator categories into one navigator_categories element with a
        /// category child per checked item. The element is rebuilt on every call and swapped for
        /// any existing one, so categories never accumulate as duplicates. With nothing checked,
        /// the element is removed entirely. Runs on each ItemChecked event of the navigator list.
        /// </summary>
        private void SaveNavigatorCategories()
        {
            if (m_loading) return;

            if(navigatorcategoriesObjectListView.CheckedObjects.Count > 0)
            {
                var nc = new XElement("navigator_categories");
                foreach(var cat in navigatorcategoriesObjectListView.CheckedObjects)
                {
                    nc.Add(new XElement("category", cat));
                }
                // ReplaceWith keeps the old element's position among DeviceData's children, while
                // Add appends the new one at the end.
                if (DeviceData.Element("navigator_categories") == null)
                {
                    DeviceData.Add(nc);
                }
                else
                {
                    DeviceData.Element("navigator_categories").ReplaceWith(nc);
                }
            }
            else //Nothing Checked, get rid of it!
            {
                if (DeviceData.Element("navigator_categories") != null)
                {
                    DeviceData.Element("navigator_categories").Remove();
                }
            }
        }

        /// <summary>
        /// Same scheme as SaveNavigatorCategories, for the composer list: rebuild, replace in place
        /// or append, and remove when nothing is checked.
        /// </summary>
        private void SaveComposerCategories()
        {
            if (m_loading) return;

            if (composercategoriesObjectListView.CheckedObjects.Count > 0)
            {
                var cc = new XElement("composer_categories");
                foreach (var cat in composercategoriesObjectListView.CheckedObjects)
                {
                    cc.Add(new XElement("category", cat));
                }
                if (DeviceData.Element("composer_categories") == null)
                {
                    DeviceData.Add(cc);
                }
                else
                {
                    DeviceData.Element("composer_categories").ReplaceWith(cc);
                }
            }
            else //Nothing Checked, get rid of it!
            {
                if (DeviceData.Element("composer_categories") != null)
                {
                    DeviceData.Element("composer_categories").Remove();
                }
            }
        }

        /// <summary>
        /// Writes the checked RF connection types as rf children of config/rfs, storing each item's
        /// Value while the list column shows its Name. config is created before the checked count
        /// is tested, so unchecking the last item removes rfs but can leave an empty config element
        /// behind.
        /// </summary>
        private void SaveRFCloud()
        {
            if (m_loading) return;

            if (DeviceData.Element("config") == null)
            {
                DeviceData.Add(new XElement("config"));
            }

            if (rfcloudObjectListView.CheckedObjects.Count > 0)
            {
                var rfs = new XElement("rfs");
                // The cast holds because Load fills this list only with StringStringType objects.
                foreach (StringStringType ss in rfcloudObjectListView.CheckedObjects)
                {
                    rfs.Add(new XElement("rf",ss.Value));
                }
                if (DeviceData.Element("config").Element("rfs") == null)
                {
                    DeviceData.Element("config").Add(rfs);
                }
                else
                {
                    DeviceData.Element("config").Element("rfs").ReplaceWith(rfs);
                }
            }
            else //Nothing Checked, get rid of it!
            {
                if (DeviceData.Element("config").Element("rfs") != null)
                {
                    DeviceData.Element("config").Element("rfs").Remove();
                }
            }
        }

        /// <summary>
        /// Packs the six serial fields into one space-separated string and stores it as
        /// config/serialsettings. Any copy under capabilities is deleted, so a driver that still
        /// has it there is moved to config on the first change. Load splits the same string on
        /// spaces, so field order is the contract between the two.
        /// </summary>
        private void SaveSerialPortSettings()
        {
            if (m_loading) return;

            // Load reads index 0 as baud rate through index 5 as port type. For baud 9600, data
            // bits 8, parity N and stop bit 1 the string starts "9600 8 N 1". A null flow control
            // formats as empty, which gives two adjacent spaces and an empty entry at index 4
            // after the split.
            string setting = string.Format("{0} {1} {2} {3} {4} {5}", serialSettingsControl1.SerialBaudRate,
                                                                      serialSettingsControl1.SerialDataBit,
                                                                      serialSettingsControl1.SerialParity,
                                                                      serialSettingsControl1.SerialStopBit,
                                                                      serialSettingsControl1.SerialFlowControl,
                                                                      serialSettingsControl1.SerialPortType);
            
            var v = new XElement("serialsettings", setting);
            
            if (DeviceData.Element("capabilities") != null)
            {
                // Element returns null when capabilities has no serialsettings child, and the
                // empty catch swallows the resulting NullReferenceException, so this removes only
                // an existing entry.
                try { DeviceData.Element("capabilities").Element("serialsettings").Remove(); }
                catch { }
            }

            if (DeviceData.Element("config") == null)
            {
                DeviceData.Add(new XElement("config"));
            }

            if (DeviceData.Element("config").Element("serialsettings") == null)
            {
                DeviceData.Element("config").Add(v);
            }
            else
            {
                DeviceData.Element("config").Element("serialsettings").ReplaceWith(v);
            }

            if (CallingForm != null)
            {
                CallingForm.RefreshObjects();
            }
        }

        /// <summary>
        /// Validates that all four power values are non-empty before touching the XML. If any is
        /// empty, it flags the whole control and returns, leaving the stored values as they were.
        /// With the designer defaults PowerMethod is empty, so nothing is written until a method is
        /// chosen. Each of the four config children is then created on demand and overwritten.
        /// </summary>
        private void SavePowerManagement()
        {
            if (m_loading) return;

            // ErrorProvider.Clear removes every error shown on the form, not just this control's,
            // so a message left by another field also disappears whenever any validating Save
            // runs.
            errorProvider1.Clear();
            if(string.IsNullOrEmpty(powerManagementControl1.PowerMethod) ||
               string.IsNullOrEmpty(powerManagementControl1.PowerOnDelay) ||
               string.IsNullOrEmpty(powerManagementControl1.CommandAfterDelay) ||
               string.IsNullOrEmpty(powerManagementControl1.PowerCommandNeeded))
            {
                errorProvider1.SetError(powerManagementControl1, "Power Management is required!");
                return;
            }

            if (DeviceData.Element("config") == null)
            {
                DeviceData.Add(new XElement("config"));
            }

            if (DeviceData.Element("config").Element("power_management_method") == null)
            {
                DeviceData.Element("config").Add(new XElement("power_management_method"));
            }
            DeviceData.Element("config").Element("power_management_method").SetValue(powerManagementControl1.PowerMethod);

            if (DeviceData.Element("config").Element("power_delay") == null)
            {
                DeviceData.Element("config").Add(new XElement("power_delay"));
            }
            DeviceData.Element("config").Element("power_delay").SetValue(powerManagementControl1.PowerOnDelay);

            if (DeviceData.Element("config").Element("power_command_delay") == null)
            {
                DeviceData.Element("config").Add(new XElement("power_command_delay"));
            }
            DeviceData.Element("config").Element("power_command_delay").SetValue(powerManagementControl1.CommandAfterDelay);

            if (DeviceData.Element("config").Element("power_command_needed") == null)
            {
                DeviceData.Element("config").Add(new XElement("power_command_needed"));
            }
            DeviceData.Element("config").Element("power_command_needed").SetValue(powerManagementControl1.PowerCommandNeeded);

            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Keeps config/identify_text in step with the text box. Empty text removes the element;
        /// otherwise the element is created if needed and overwritten. The caller is then asked to
        /// scroll to the element and refresh.
        /// </summary>
        private void SaveIdentifyText()
        {
            if (m_loading) return;
            if (DeviceData.Element("config") == null)
            {
                DeviceData.Add(new XElement("config"));
            }

            if (string.IsNullOrEmpty(identifytextTextBox.Text))
            {
                if (DeviceData.Element("config").Element("identify_text") != null)
                {
                    DeviceData.Element("config").Element("identify_text").Remove();
                }
            }
            else
            {
                if (DeviceData.Element("config").Element("identify_text") == null)
                {
                    DeviceData.Element("config").Add(new XElement("identify_text"));
                }
                DeviceData.Element("config").Element("identify_text").SetValue(identifytextTextBox.Text);
            }
            CallingForm.EnsureObjectVisible(DeviceData.Element("config").Element("identify_text"));
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Writes the large image path as the text of the large element and records its kind in the
        /// image_source attribute. Empty text returns before any change, so clearing the box leaves
        /// the previous path in the XML.
        /// </summary>
        private void SaveLargeImage()
        {
            if (m_loading) return;

            if (string.IsNullOrEmpty(largeimageButtonTextBox.TextBox.Text))
            {
                return;
            }

            if (DeviceData.Element("large") == null)
            {
                DeviceData.Add(new XElement("large"));
            }
            DeviceData.Element("large").SetValue(largeimageButtonTextBox.TextBox.Text);

            // The attribute is added blank first so the three branches below can set or remove it
            // without a null check.
            if (DeviceData.Element("large").Attribute("image_source") == null)
            {
                DeviceData.Element("large").Add(new XAttribute("image_source", string.Empty));
            }

            if (largeimageButtonTextBox.CheckBoxVisible && largeimageButtonTextBox.ImageFromDriver)
            {
                DeviceData.Element("large").Attribute("image_source").SetValue("c4z");
            }
            else if (largeimageButtonTextBox.TextBox.Text.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
            {
                DeviceData.Element("large").Attribute("image_source").SetValue("url");
            }
            else
            {
                DeviceData.Element("large").Attribute("image_source").Remove();
            }

            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same logic as SaveLargeImage, applied to the small element and its image_source
        /// attribute.
        /// </summary>
        private void SaveSmallImage()
        {
            if (m_loading) return;

            if (string.IsNullOrEmpty(smallimageButtonTextBox.TextBox.Text))
            {
                return;
            }

            if (DeviceData.Element("small") == null)
            {
                DeviceData.Add(new XElement("small"));
            }
            DeviceData.Element("small").SetValue(smallimageButtonTextBox.TextBox.Text);

            if (DeviceData.Element("small").Attribute("image_source") == null)
            {
                DeviceData.Element("small").Add(new XAttribute("image_source", string.Empty));
            }

            if (smallimageButtonTextBox.CheckBoxVisible && smallimageButtonTextBox.ImageFromDriver)
            {
                DeviceData.Element("small").Attribute("image_source").SetValue("c4z");
            }
            else if (smallimageButtonTextBox.TextBox.Text.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
            {
                DeviceData.Element("small").Attribute("image_source").SetValue("url");
            }
            else
            {
                DeviceData.Element("small").Attribute("image_source").Remove();
            }
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Turns each non-empty line of the replaces box into a replace child of a new replaces
        /// element. Any existing replaces element is removed from DeviceData, and the new one is
        /// handed to CallingForm.AddOLVObject with an empty string instead of being added here
        /// directly.
        /// </summary>
        private void SaveReplaces()
        {
            if (m_loading) return;

            XElement replaces = new XElement("replaces");

            // Load appends a newline after every value, so Lines ends with an empty entry, which
            // this test skips.
            foreach(string s in replacesTextBox.Lines)
            {
                if (string.IsNullOrEmpty(s)) continue;
                XElement replace = new XElement("replace", s);
                replaces.Add(replace);
            }

            //Handle Old types.
            if (DeviceData.Element("replaces") != null)
            {
                DeviceData.Element("replaces").Remove();
                CallingForm.AddOLVObject(replaces, "");
            }
            else
            {
                CallingForm.AddOLVObject(replaces, "");
            }
        }
        
        /// <summary>
        /// Rewrites the search types as a search_types element with one type child per non-empty
        /// line. A single search_type element in the older form is deleted first, so after the
        /// first edit only the new form remains. The new element replaces an existing one in place
        /// or is appended.
        /// </summary>
        private void SaveSearchType()
        {
            if (m_loading) return;

            XElement search_types = new XElement("search_types");

            // For text "tv" CRLF "projector" CRLF, Lines holds "tv", "projector" and an empty
            // string, so exactly two type children are written.
            foreach (string s in searchtypeTextBox.Lines)
            {
                if (string.IsNullOrEmpty(s)) continue;
                XElement replace = new XElement("type", s);
                search_types.Add(replace);
            }

            //Handle Old types.
            if (DeviceData.Element("search_type") != null)
            {
                DeviceData.Element("search_type").Remove();
            }

            if (DeviceData.Element("search_types") != null)
            {
                DeviceData.Element("search_types").ReplaceWith(search_types);
            }
            else
            {
                DeviceData.Add(search_types);
            }
        }

        /// <summary>
        /// Creates the driver element if it is missing, then writes the selected item's string form
        /// only when something is selected. In the designer the combo is disabled and holds one
        /// item.
        /// </summary>
        private void SaveDriver()
        {
            if (m_loading) return;
            if (DeviceData.Element("driver") == null)
            {
                DeviceData.Add(new XElement("driver"));
            }
            if (driverComboBox.SelectedItem != null)
            {
                DeviceData.Element("driver").SetValue(driverComboBox.SelectedItem);
            }
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same pattern as SaveDriver, for the control element; its combo is also disabled with a
        /// single item in the designer.
        /// </summary>
        private void SaveControl()
        {
            if (m_loading) return;
            if (DeviceData.Element("control") == null)
            {
                DeviceData.Add(new XElement("control"));
            }
            if (controltypeComboBox.SelectedItem != null)
            {
                DeviceData.Element("control").SetValue(controltypeComboBox.SelectedItem);
            }
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same pattern, for controlmethod. The combo's handler has already enabled or disabled the
        /// serial group box before this runs.
        /// </summary>
        private void SaveControlMethod()
        {
            if (m_loading) return;
            if (DeviceData.Element("controlmethod") == null)
            {
                DeviceData.Add(new XElement("controlmethod"));
            }
            if (controlmethodComboBox.SelectedItem != null)
            {
                DeviceData.Element("controlmethod").SetValue(controlmethodComboBox.SelectedItem);
            }
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Rewrites the modified element from the picker whenever its value changes or the picker
        /// loses focus.
        /// </summary>
        private void SaveModified()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            var date = modifiedDateTimePicker.DateTimePicker.Value;
            if (DeviceData.Element("modified") == null)
            {
                DeviceData.Add(new XElement("modified"));
            }
            // The custom format drops seconds and uses the invariant culture's date separator and
            // AM/PM designator; 14:07 is written as "2:07 PM". Load parses it back with
            // Convert.ToDateTime under the invariant culture. A string it cannot parse leaves the
            // picker's value unchanged.
            DeviceData.Element("modified").SetValue(modifiedDateTimePicker.DateTimePicker.Value.ToString("MM/dd/yyyy h:mm tt", CultureInfo.InvariantCulture));
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Uses the same format as SaveModified, so both dates round-trip the same way through
        /// Load. A time of 09:05:40 is written as 9:05 AM, so a reload can differ from the picker
        /// by up to 59 seconds.
        /// </summary>
        private void SaveCreated()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            var date = createdDateTimePicker.DateTimePicker.Value;
            if (DeviceData.Element("created") == null)
            {
                DeviceData.Add(new XElement("created"));
            }
            DeviceData.Element("created").SetValue(createdDateTimePicker.DateTimePicker.Value.ToString("MM/dd/yyyy h:mm tt", CultureInfo.InvariantCulture));
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Stores the numeric value as text. A missing version element is inserted as the first
        /// child of DeviceData rather than appended. The control's range is 0 to 100000.
        /// </summary>
        private void SaveVersion()
        {
            if (m_loading) return;
            if (DeviceData.Element("version") == null)
            {
                DeviceData.AddFirst(new XElement("version"));
            }
            DeviceData.Element("version").SetValue(versionNumericUpDown.Value.ToString());
            CallingForm.RefreshObjects();
        }

        private void SaveCopyright()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            if (string.IsNullOrEmpty(copyrightTextBox.Text))
            {
                errorProvider1.SetError(copyrightTextBox, "Provide a Copyright for the driver.");
            }
            if (DeviceData.Element("copyright") == null)
            {
                DeviceData.Add(new XElement("copyright"));
            }
            DeviceData.Element("copyright").SetValue(copyrightTextBox.Text);
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same as SaveCopyright, for creator: empty text is flagged but still saved.
        /// </summary>
        private void SaveCreator()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            if (string.IsNullOrEmpty(creatorTextBox.Text))
            {
                errorProvider1.SetError(creatorTextBox, "Provide a Creator for the driver.\ni.e. Technical Support (support@yourcompany.com)");
            }
            if (DeviceData.Element("creator") == null)
            {
                DeviceData.Add(new XElement("creator"));
            }
            DeviceData.Element("creator").SetValue(creatorTextBox.Text);
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Required field: empty text sets an error and returns before the XML is touched, so the
        /// last non-empty name stays in DeviceData.
        /// </summary>
        private void SaveName()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            if (string.IsNullOrEmpty(drivernameTextBox.Text))
            {
                errorProvider1.SetError(drivernameTextBox, "A driver Name is required.");
                return;
            }
            if (DeviceData.Element("name") == null)
            {
                DeviceData.Add(new XElement("name"));
            }
            DeviceData.Element("name").SetValue(drivernameTextBox.Text);
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same required-field rule as SaveName, applied to model.
        /// </summary>
        private void SaveModel()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            if (string.IsNullOrEmpty(modelTextBox.Text))
            {
                errorProvider1.SetError(modelTextBox, "A driver Model is required.");
                return;
            }
            if (DeviceData.Element("model") == null)
            {
                DeviceData.Add(new XElement("model"));
            }
            DeviceData.Element("model").SetValue(modelTextBox.Text);
            CallingForm.RefreshObjects();
        }

        /// <summary>
        /// Same required-field rule as SaveName, applied to manufacturer.
        /// </summary>
        private void SaveManufacturer()
        {
            if (m_loading) return;

            errorProvider1.Clear();
            if (string.IsNullOrEmpty(manufacturerTextBox.Text))
            {
                errorProvider1.SetError(manufacturerTextBox, "A driver Manufacturer is required.");
                return;
            }

            if (DeviceData.Element("manufacturer") == null)
            {
                DeviceData.Add(new XElement("manufacturer"));
            }
            DeviceData.Element("manufacturer").SetValue(manufacturerTextBox.Text);

            CallingForm.RefreshObjects();
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Copies DeviceData into the controls. Each field sits in its own try with an empty catch,
        /// so a missing element (Element returns null and .Value throws) or an unparsable value
        /// skips only that field. The change events these assignments raise still fire, but every
        /// Save method returns at once because m_loading is true.
        /// </summary>
        private void ViewConfiguration_Load(object sender, EventArgs e)
        {
            m_loading = true;
            /////////////////////////////////////////////////////////
            // Driver info
            try
            {
                manufacturerTextBox.Text = DeviceData.Element("manufacturer").Value;
            }
            catch { }
            try
            {
                modelTextBox.Text = DeviceData.Element("model").Value;
            }
            catch { }
            try
            {
                drivernameTextBox.Text = DeviceData.Element("name").Value;
            }
            catch { }
            try
            {
                creatorTextBox.Text = DeviceData.Element("creator").Value;
            }
            catch { }
            try
            {
                copyrightTextBox.Text = DeviceData.Element("copyright").Value;
            }
            catch { }
            try
            {
                // A non-numeric string, or a value outside the control's 0 to 100000 range, throws
                // and leaves the control unchanged.
                versionNumericUpDown.Value = Convert.ToDecimal(DeviceData.Element("version").Value);
            }
            catch { }
            try
            {
                // Parsing with the invariant culture matches the MM/dd/yyyy h:mm tt text that
                // SaveCreated writes.
                createdDateTimePicker.DateTimePicker.Value = Convert.ToDateTime(DeviceData.Element("created").Value, CultureInfo.InvariantCulture);
            }
            catch { }
            try
            {
                modifiedDateTimePicker.DateTimePicker.Value = Convert.ToDateTime(DeviceData.Element("modified").Value, CultureInfo.InvariantCulture);
            }
            catch { }
            try
            {
                string ctl_method = DeviceData.Element("controlmethod").Value;
                // Matching is exact and case-sensitive against the designer items, so a value not
                // in the list leaves nothing selected. Selecting serial here also enables the
                // serial group box through the SelectedValueChanged handler, even during loading.
                foreach (string m in controlmethodComboBox.Items)
                {
                    if (m.Equals(ctl_method))
                    {
                        controlmethodComboBox.SelectedItem = m;
                        break;
                    }
                }
            }
            catch { }
            try
            {
                string v = DeviceData.Element("control").Value;
                foreach (string c in controltypeComboBox.Items)
                {
                    if (c.Equals(v))
                    {
                        controltypeComboBox.SelectedItem = c;
                        break;
                    }
                }
            }
            catch { }
            try
            {
                string v = DeviceData.Element("driver").Value;
                foreach (string d in driverComboBox.Items)
                {
                    if (d.Equals(v))
                    {
                        driverComboBox.SelectedItem = d;
                        break;
                    }
                }
            }
            catch { }
            try
            {
                // The older single search_type element wins when present and is shown as one line;
                // otherwise each child of search_types becomes its own line.
                if (DeviceData.Element("search_type") != null)
                {
                    searchtypeTextBox.Text = DeviceData.Element("search_type").Value;
                }
                else if (DeviceData.Element("search_types") != null)
                {
                    IEnumerable<XElement> search_types =
                        from s in DeviceData.Element("search_types").Elements()
                        select s;
                    foreach (XElement s in search_types)
                    {
                        searchtypeTextBox.AppendText(s.Value + Environment.NewLine);
                    }
                }
            }
            catch { }
            try
            {
                if (DeviceData.Element("replaces") != null)
                {
                    IEnumerable<XElement> replaces =
                        from r in DeviceData.Element("replaces").Elements()
                        select r;
                    foreach (XElement r in replaces)
                    {
                        replacesTextBox.AppendText(r.Value + Environment.NewLine);
                    }
                }
            }
            catch { }
            try
            {
                if (DeviceData.Element("small") != null)
                {
                    // Setting the text raises ButtonTextChanged, whose handler toggles the check
                    // box, but the save it calls returns while loading.
                    smallimageButtonTextBox.TextBox.Text = DeviceData.Element("small").Value;
                    // A value beginning with http (a case-sensitive test here) hides the browse
                    // button and the check box and clears ImageFromDriver. Any other path shows
                    // both. An image_source of c4z in any case then checks the box, another
                    // non-empty source unchecks it, and a missing or empty one leaves the box as
                    // it was.
                    if (DeviceData.Element("small").Value.StartsWith("http"))
                    {
                        smallimageButtonTextBox.ImageFromDriver = smallimageButtonTextBox.ButtonVisible = smallimageButtonTextBox.CheckBoxVisible = false;
                    }
                    else
                    {
                        smallimageButtonTextBox.ButtonVisible = smallimageButtonTextBox.CheckBoxVisible = true;
                        if (DeviceData.Element("small").Attribute("image_source") != null && !string.IsNullOrEmpty(DeviceData.Element("small").Attribute("image_source").Value))
                        {
                            if (DeviceData.Element("small").Attribute("image_source").Value.Equals("c4z", StringComparison.InvariantCultureIgnoreCase))
                            {
                                smallimageButtonTextBox.ImageFromDriver = true;
                            }
                            else
                            {
                                smallimageButtonTextBox.ImageFromDriver = false;
                            }
                        }
                    }
                }
            }
            catch { }
            try
            {
                if (DeviceData.Element("large") != null)
                {
                    // Same rules as for the small image, applied to the large element.
                    largeimageButtonTextBox.TextBox.Text = DeviceData.Element("large").Value;
                    if (DeviceData.Element("large").Value.StartsWith("http"))
                    {
                        largeimageButtonTextBox.ImageFromDriver = largeimageButtonTextBox.ButtonVisible = largeimageButtonTextBox.CheckBoxVisible = false;
                    }
                    else
                    {
                        largeimageButtonTextBox.ButtonVisible = largeimageButtonTextBox.CheckBoxVisible = true;
                        if (DeviceData.Element("large").Attribute("image_source") != null && !string.IsNullOrEmpty(DeviceData.Element("large").Attribute("image_source").Value))
                        {
                            if (DeviceData.Element("large").Attribute("image_source").Value.Equals("c4z", StringComparison.InvariantCultureIgnoreCase))
                            {
                                largeimageButtonTextBox.ImageFromDriver = true;
                            }
                            else
                            {
                                largeimageButtonTextBox.ImageFromDriver = false;
                            }
                        }
                    }
                }
            }
            catch { }
            try
            {
                // These reads test each step for null instead of relying on the catch.
                if (DeviceData != null && DeviceData.Element("config") != null && DeviceData.Element("config").Element("identify_text") != null)
                {
                    identifytextTextBox.Text = DeviceData.Element("config").Element("identify_text").Value;
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("config") != null && DeviceData.Element("config").Element("power_management_method") != null)
                {
                    powerManagementControl1.PowerMethod = DeviceData.Element("config").Element("power_management_method").Value;
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("config") != null && DeviceData.Element("config").Element("power_delay") != null)
                {
                    powerManagementControl1.PowerOnDelay = DeviceData.Element("config").Element("power_delay").Value;
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("config") != null && DeviceData.Element("config").Element("power_command_delay") != null)
                {
                    powerManagementControl1.CommandAfterDelay = DeviceData.Element("config").Element("power_command_delay").Value;
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("config") != null && DeviceData.Element("config").Element("power_command_needed") != null)
                {
                    powerManagementControl1.PowerCommandNeeded = DeviceData.Element("config").Element("power_command_needed").Value;
                }
            }
            catch { }
            try
            {
                string[] settings = null;
                // capabilities is searched first, then config. If config itself is missing, the
                // second test throws and the outer catch skips all serial fields.
                if (DeviceData.Element("capabilities") != null && DeviceData.Element("capabilities").Element("serialsettings") != null)
                {
                    settings = DeviceData.Element("capabilities").Element("serialsettings").Value.Split(' ');
                }
                else if (DeviceData.Element("config").Element("serialsettings") != null)
                {
                    settings = DeviceData.Element("config").Element("serialsettings").Value.Split(' ');
                }

                if (settings != null)
                {
                    serialSettingsControl1.SerialBaudRate = settings[0];
                    serialSettingsControl1.SerialDataBit = settings[1];
                    serialSettingsControl1.SerialParity = settings[2];
                    serialSettingsControl1.SerialStopBit = settings[3];
                    // Flow control and port type sit in their own try, so a four-part string still
                    // loads the first four fields. A missing index throws, and whichever of the
                    // last two was not reached keeps its current value.
                    try
                    {
                        serialSettingsControl1.SerialFlowControl = settings[4];
                        serialSettingsControl1.SerialPortType = settings[5];
                    }
                    catch { }
                }
            }
            catch { }

            // RF Cloud for Navigators
            System.Data.DataTable dt = DESystem.Instance.Database.GetDataTable("SELECT * FROM RFConnection_Types");
            // The RF list is filled here rather than in the constructor; each row's name is what
            // the list shows, and its value is what SaveRFCloud stores.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                var ss = new StringStringType(row["name"].ToString(), row["value"].ToString());
                rfcloudObjectListView.AddObject(ss);
            }
            try
            {
                if (DeviceData != null && 
                    DeviceData.Element("config") != null &&
                    DeviceData.Element("config").Element("rfs") != null)
                {
                    IEnumerable<XElement> rfs =
                        from f in DeviceData.Element("config").Element("rfs").Elements()
                        select f;
                    foreach (XElement f in rfs)
                    {
                        // Every list item whose Value equals the stored rf text is checked.
                        // CheckObject raises ItemChecked, which SaveRFCloud ignores while loading.
                        foreach (var ss in rfcloudObjectListView.Objects)
                        {
                            if (((StringStringType)ss).Value.Equals(f.Value))
                            {
                                rfcloudObjectListView.CheckObject(ss);
                            }
                        }
                    }
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("composer_categories") != null)
                {
                    IEnumerable<XElement> cats =
                    from f in DeviceData.Element("composer_categories").Elements()
                    select f;
                    foreach (XElement f in cats)
                    {
                        // The foreach casts each object to string, which holds because the
                        // constructor added only strings.
                        foreach (string s in composercategoriesObjectListView.Objects)
                        {
                            if (s.Equals(f.Value))
                            {
                                composercategoriesObjectListView.CheckObject(s);
                            }
                        }
                    }
                }
            }
            catch { }
            try
            {
                if (DeviceData != null && DeviceData.Element("navigator_categories") != null)
                {
                    IEnumerable<XElement> cats =
                        from f in DeviceData.Element("navigator_categories").Elements()
                        select f;
                    foreach (XElement f in cats)
                    {
                        foreach (string s in navigatorcategoriesObjectListView.Objects)
                        {
                            if (s.Equals(f.Value))
                            {
                                navigatorcategoriesObjectListView.CheckObject(s);
                            }
                        }
                    }
                }
            }
            catch { }

            // These subscriptions are made after the fields are filled. The serial control's
            // A_Value_Changed is wired only here, while the power control's handler is also wired
            // in InitializeComponent.
            powerManagementControl1.A_Value_Changed += new A_Value_ChangedHandler(powerManagementControl1_A_Value_Changed);
            serialSettingsControl1.A_Value_Changed += new A_SerialValue_ChangedHandler(serialSettingsControl1_A_Value_Changed);


            // Only from this point on do control events write into DeviceData.
            m_loading = false;
        }

        private void serialSettingsControl1_A_Value_Changed(object sender, EventArgs e)
        {
            SaveSerialPortSettings();
        }

        private void powerManagementControl1_A_Value_Changed(object sender, EventArgs e)
        {
            SavePowerManagement();
        }

        private void manufacturerTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveManufacturer();
        }

        private void modelTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveModel();
        }

        private void drivernameTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveName();
        }

        private void creatorTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveCreator();
        }

        private void copyrightTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveCopyright();
        }

        private void versionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            SaveVersion();
        }

        private void createdDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SaveCreated();
        }

        private void modifiedDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SaveModified();
        }

        /// <summary>
        /// Enables the serial port group only while serial is the chosen method, so serial settings
        /// are editable just for serial drivers. A null selection returns without saving.
        /// </summary>
        private void controlmethodComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (controlmethodComboBox.SelectedItem == null) return;
            if (((string)controlmethodComboBox.SelectedItem).Equals("serial"))
            {
                groupBox2.Enabled = true;
            }
            else
            {
                groupBox2.Enabled = false;
            }
            SaveControlMethod();
        }

        private void controltypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            SaveControl();
        }

        private void driverComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            SaveDriver();
        }

        private void searchtypeTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveSearchType();
        }

        private void replacesTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveReplaces();
        }
        
        /// <summary>
        /// Hides the Image from Driver box for text starting with http (case-sensitive) before
        /// saving, so SaveSmallImage's c4z branch cannot apply to a URL.
        /// </summary>
        private void smallimageButtonTextBox_TextChanged(object sender, EventArgs e)
        {
            ButtonTextBox btb = sender as ButtonTextBox;
            if (btb == null) return;
            if (btb.TextBox.Text.StartsWith("http"))
            {
                smallimageButtonTextBox.CheckBoxVisible = false;
            }
            else
            {
                smallimageButtonTextBox.CheckBoxVisible = true;
            }
            SaveSmallImage();
        }

        /// <summary>
        /// Same as the small-image handler, for the large image box.
        /// </summary>
        private void largeimageButtonTextBox_TextChanged(object sender, EventArgs e)
        {
            ButtonTextBox btb = sender as ButtonTextBox;
            if (btb == null) return;
            if (btb.TextBox.Text.StartsWith("http"))
            {
                largeimageButtonTextBox.CheckBoxVisible = false;
            }
            else
            {
                largeimageButtonTextBox.CheckBoxVisible = true;
            }
            SaveLargeImage();           
        }

        /// <summary>
        /// Toggling the box re-saves, so image_source switches between c4z and url or no attribute.
        /// </summary>
        private void largeimageButtonTextBox_CheckBoxChanged(object sender, EventArgs e)
        {
            SaveLargeImage();
        }

        private void smallimageButtonTextBox_CheckBoxChanged(object sender, EventArgs e)
        {
            SaveSmallImage();
        }

        private void identifytextTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveIdentifyText();
        }

        /// <summary>
        /// Setting the picker raises its value event, which saves through SaveCreated.
        /// </summary>
        private void createdDateTimePicker_ButtonClick(object sender, EventArgs e)
        {
            createdDateTimePicker.DateTimePicker.Value = DateTime.Now;
        }

        private void modifiedDateTimePicker_ButtonClick(object sender, EventArgs e)
        {
            modifiedDateTimePicker.DateTimePicker.Value = DateTime.Now;
        }

        /// <summary>
        /// Shown runs after Load, so a SelectedObject set before the form was displayed still gets
        /// focus.
        /// </summary>
        private void ViewConfiguration_Shown(object sender, EventArgs e)
        {
            ActivateAndFocus();
        }

        /// <summary>
        /// Maps the selected element's name to the control that edits it and focuses that control;
        /// an unknown name focuses nothing. Parent and child names such as replaces and replace, or
        /// rfs and rf, map to the same control. A category element is resolved through its parent's
        /// local name, and one under any other parent focuses nothing. XName.ToString puts any
        /// namespace in braces, so only unqualified names match these cases.
        /// </summary>
        private void ActivateAndFocus()
        {
            if (m_selectedobject == null) return;
            Control c = null;
            switch (((XElement)m_selectedobject).Name.ToString())
            {
                case "manufacturer":
                    c = manufacturerTextBox;
                    break;
                case "model":
                    c = modelTextBox;
                    break;
                case "name":
                    c = drivernameTextBox;
                    break;
                case "creator":
                    c = creatorTextBox;
                    break;
                case "copyright":
                    c = copyrightTextBox;
                    break;
                case "version":
                    c = versionNumericUpDown;
                    break;
                case "created":
                    c = createdDateTimePicker;
                    break;
                case "modified":
                    c = modifiedDateTimePicker;
                    break;
                case "controlmethod":
                    c = controlmethodComboBox;
                    break;
                case "control":
                    c = controltypeComboBox;
                    break;
                case "driver":
                    c = driverComboBox;
                    break;
                case "search_types":
                case "search_type":
                    c = searchtypeTextBox;
                    break;
                case "replaces":
                case "replace":
                    c = replacesTextBox;
                    break;
                case "small":
                    c = smallimageButtonTextBox;
                    break;
                case "large":
                    c = largeimageButtonTextBox;
                    break;
                case "identify_text":
                    c = identifytextTextBox;
                    break;
                case "power_management_method":
                case "power_delay":
                case "power_command_delay":
                case "power_command_needed":
                    c = powerManagementControl1;
                    break;
                case "serialsettings":
                    c = serialSettingsControl1;
                    break;
                case "rfs":
                case "rf":
                    c = rfcloudObjectListView;
                    break;
                case "category":
                    if (((XElement)m_selectedobject).Parent.Name.LocalName.Equals("composer_categories"))
                    {
                        c = composercategoriesObjectListView;
                        break;
                    }
                    else if (((XElement)m_selectedobject).Parent.Name.LocalName.Equals("navigator_categories"))
                    {
                        c = navigatorcategoriesObjectListView;
                        break;
                    }
                    break;
                case "composer_categories":
                    c = composercategoriesObjectListView;
                    break;
                case "navigator_categories":
                    c = navigatorcategoriesObjectListView;
                    break;
            }
            if (c != null)
            {
                c.Focus();
            }
        }

        /// <summary>
        /// Both CheckObject calls in Load and user clicks raise ItemChecked; only user clicks lead
        /// to a write, because of m_loading.
        /// </summary>
        private void rfcloudObjectListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SaveRFCloud();
        }

        private void composercategoriesObjectListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SaveComposerCategories();
        }

        private void navigatorcategoriesObjectListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SaveNavigatorCategories();
        }

        /// <summary>
        /// Shared browse handler for both image boxes. When the box's image comes from the driver,
        /// the dialog starts in the www folder next to the project file, which is created if
        /// needed. Otherwise it starts under Images in the application folder, in devices_sm or
        /// devices_lg as chosen by the control's Tag. The chosen path goes back into the text box,
        /// whose change event then saves it.
        /// </summary>
        private void ButtonTextBox_ButtonClick(object sender, EventArgs e)
        {
            ButtonTextBox btb = sender as ButtonTextBox;
            if (btb == null) return;

            // The current directory is saved here and restored at the end because the file dialog
            // can change it.
            string oldenvironment = Environment.CurrentDirectory;

            string fulldate = Path.Combine(Application.StartupPath, "Images");

            if (btb.CheckBoxVisible && btb.ImageFromDriver)
            {
                fulldate = Path.Combine(Path.GetDirectoryName(Program.ProjectFile), "www");
                if (!Directory.Exists(fulldate)) Directory.CreateDirectory(fulldate);
                openFileDialog1.InitialDirectory = fulldate;
            }
            else
            {
                if (((string)btb.Tag).Equals("small"))
                {
                    openFileDialog1.InitialDirectory = Path.Combine(fulldate, "devices_sm");
                }
                else
                {
                    openFileDialog1.InitialDirectory = Path.Combine(fulldate, "devices_lg");
                }
            }

            openFileDialog1.Filter = Program.ImagesFileDialogFilter;
            openFileDialog1.FilterIndex = 0;
            // Pre-selects only the file name of the current value, without its folder.
            openFileDialog1.FileName = Path.GetFileName(btb.TextBox.Text);

            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Stores the path relative to the base folder by cutting off the base length plus
                // one separator. With base "C:\App\Images" and pick
                // "C:\App\Images\devices_sm\tv.png" the result is "devices_sm\tv.png". A file
                // outside that base folder is stored with its full path.
                string basepath = fulldate.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (openFileDialog1.FileName.StartsWith(basepath, StringComparison.OrdinalIgnoreCase))
                    btb.TextBox.Text = openFileDialog1.FileName.Substring(basepath.Length);
                else
                    btb.TextBox.Text = openFileDialog1.FileName;
            }
            Environment.CurrentDirectory = oldenvironment;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds components such as errorProvider1 and is disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit Dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a ten-column table with two label-and-input column pairs across the upper rows
        /// and five group boxes in the last row. The single-line text boxes, version and date
        /// pickers save on both their change event and Leave. The multi-line boxes, combos, image
        /// boxes and lists save only on change. Each image box's Tag, small or large, picks its
        /// browse folder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewConfiguration));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.searchtypeTextBox = new System.Windows.Forms.TextBox();
            this.controltypeComboBox = new System.Windows.Forms.ComboBox();
            this.modifiedDateTimePicker = new ButtonDateTimePicker();
            this.versionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.creatorTextBox = new System.Windows.Forms.TextBox();
            this.modelTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.powerManagementControl1 = new PowerManagementControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.serialSettingsControl1 = new SerialSettingsControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rfcloudObjectListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.composercategoriesObjectListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.navigatorcategoriesObjectListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.manufacturerTextBox = new System.Windows.Forms.TextBox();
            this.drivernameTextBox = new System.Windows.Forms.TextBox();
            this.copyrightTextBox = new System.Windows.Forms.TextBox();
            this.createdDateTimePicker = new ButtonDateTimePicker();
            this.controlmethodComboBox = new System.Windows.Forms.ComboBox();
            this.driverComboBox = new System.Windows.Forms.ComboBox();
            this.smallimageButtonTextBox = new ButtonTextBox();
            this.largeimageButtonTextBox = new ButtonTextBox();
            this.identifytextTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.replacesTextBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rfcloudObjectListView)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.composercategoriesObjectListView)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigatorcategoriesObjectListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 10;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.96293F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.969673F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.194396F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.47215F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.0518F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.92586F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.label10, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.label12, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.searchtypeTextBox, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.controltypeComboBox, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.modifiedDateTimePicker, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.versionNumericUpDown, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.creatorTextBox, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.modelTextBox, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 4, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 6, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox5, 8, 9);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.manufacturerTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.drivernameTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.copyrightTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.createdDateTimePicker, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.controlmethodComboBox, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.driverComboBox, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.smallimageButtonTextBox, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.largeimageButtonTextBox, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.identifytextTextBox, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label16, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.replacesTextBox, 6, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 192F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(941, 665);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(451, 0);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label5.Size = new System.Drawing.Size(101, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "Model:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(451, 40);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label6.Size = new System.Drawing.Size(101, 19);
            this.label6.TabIndex = 5;
            this.label6.Text = "Creator:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(451, 80);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label7.Size = new System.Drawing.Size(101, 19);
            this.label7.TabIndex = 6;
            this.label7.Text = "Version:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(451, 160);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label10.Size = new System.Drawing.Size(101, 19);
            this.label10.TabIndex = 9;
            this.label10.Text = "Control:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(451, 200);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label12.Size = new System.Drawing.Size(101, 19);
            this.label12.TabIndex = 11;
            this.label12.Text = "Search Type(s):";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // searchtypeTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.searchtypeTextBox, 4);
            this.searchtypeTextBox.Location = new System.Drawing.Point(558, 203);
            this.searchtypeTextBox.Multiline = true;
            this.searchtypeTextBox.Name = "searchtypeTextBox";
            this.tableLayoutPanel1.SetRowSpan(this.searchtypeTextBox, 2);
            this.searchtypeTextBox.Size = new System.Drawing.Size(322, 74);
            this.searchtypeTextBox.TabIndex = 29;
            this.searchtypeTextBox.TextChanged += new System.EventHandler(this.searchtypeTextBox_TextChanged);
            // 
            // controltypeComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.controltypeComboBox, 4);
            this.controltypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controltypeComboBox.Enabled = false;
            this.controltypeComboBox.FormattingEnabled = true;
            this.controltypeComboBox.Items.AddRange(new object[] {
            "lua_gen"});
            this.controltypeComboBox.Location = new System.Drawing.Point(558, 163);
            this.controltypeComboBox.Name = "controltypeComboBox";
            this.controltypeComboBox.Size = new System.Drawing.Size(322, 21);
            this.controltypeComboBox.TabIndex = 25;
            this.controltypeComboBox.SelectedValueChanged += new System.EventHandler(this.controltypeComboBox_SelectedValueChanged);
            // 
            // modifiedDateTimePicker
            // 
            this.modifiedDateTimePicker.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.modifiedDateTimePicker, 4);
            this.modifiedDateTimePicker.Location = new System.Drawing.Point(558, 123);
            this.modifiedDateTimePicker.Name = "modifiedDateTimePicker";
            this.modifiedDateTimePicker.Size = new System.Drawing.Size(322, 22);
            this.modifiedDateTimePicker.TabIndex = 23;
            this.modifiedDateTimePicker.ButtonClick += new System.EventHandler(this.modifiedDateTimePicker_ButtonClick);
            this.modifiedDateTimePicker.DateTimePickerValueChanged += new System.EventHandler(this.modifiedDateTimePicker_ValueChanged);
            this.modifiedDateTimePicker.Leave += new System.EventHandler(this.modifiedDateTimePicker_ValueChanged);
            // 
            // versionNumericUpDown
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.versionNumericUpDown, 4);
            this.versionNumericUpDown.Location = new System.Drawing.Point(558, 83);
            this.versionNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.versionNumericUpDown.Name = "versionNumericUpDown";
            this.versionNumericUpDown.Size = new System.Drawing.Size(322, 20);
            this.versionNumericUpDown.TabIndex = 21;
            this.versionNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.versionNumericUpDown.ValueChanged += new System.EventHandler(this.versionNumericUpDown_ValueChanged);
            this.versionNumericUpDown.Leave += new System.EventHandler(this.versionNumericUpDown_ValueChanged);
            // 
            // creatorTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.creatorTextBox, 4);
            this.creatorTextBox.Location = new System.Drawing.Point(558, 43);
            this.creatorTextBox.Name = "creatorTextBox";
            this.creatorTextBox.Size = new System.Drawing.Size(322, 20);
            this.creatorTextBox.TabIndex = 18;
            this.creatorTextBox.TextChanged += new System.EventHandler(this.creatorTextBox_TextChanged);
            this.creatorTextBox.Leave += new System.EventHandler(this.creatorTextBox_TextChanged);
            // 
            // modelTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.modelTextBox, 4);
            this.modelTextBox.Location = new System.Drawing.Point(558, 3);
            this.modelTextBox.Name = "modelTextBox";
            this.modelTextBox.Size = new System.Drawing.Size(322, 20);
            this.modelTextBox.TabIndex = 16;
            this.modelTextBox.TextChanged += new System.EventHandler(this.modelTextBox_TextChanged);
            this.modelTextBox.Leave += new System.EventHandler(this.modelTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(451, 120);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label8.Size = new System.Drawing.Size(101, 19);
            this.label8.TabIndex = 7;
            this.label8.Text = "Modified:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.powerManagementControl1);
            this.groupBox1.Location = new System.Drawing.Point(3, 408);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 254);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Power Management:";
            // 
            // powerManagementControl1
            // 
            this.powerManagementControl1.BackColor = System.Drawing.Color.Transparent;
            this.powerManagementControl1.CommandAfterDelay = "0";
            this.powerManagementControl1.Location = new System.Drawing.Point(3, 16);
            this.powerManagementControl1.Name = "powerManagementControl1";
            this.powerManagementControl1.PowerCommandNeeded = "False";
            this.powerManagementControl1.PowerMethod = "";
            this.powerManagementControl1.PowerOnDelay = "0";
            this.powerManagementControl1.Size = new System.Drawing.Size(170, 229);
            this.powerManagementControl1.TabIndex = 0;
            this.powerManagementControl1.A_Value_Changed += new A_Value_ChangedHandler(this.powerManagementControl1_A_Value_Changed);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.serialSettingsControl1);
            this.groupBox2.Location = new System.Drawing.Point(190, 408);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(178, 254);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Serial Port Settings:";
            // 
            // serialSettingsControl1
            // 
            this.serialSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.serialSettingsControl1.Location = new System.Drawing.Point(3, 16);
            this.serialSettingsControl1.Name = "serialSettingsControl1";
            this.serialSettingsControl1.SerialBaudRate = "";
            this.serialSettingsControl1.SerialDataBit = "";
            this.serialSettingsControl1.SerialFlowControl = null;
            this.serialSettingsControl1.SerialParity = "";
            this.serialSettingsControl1.SerialPortType = "";
            this.serialSettingsControl1.SerialStopBit = "";
            this.serialSettingsControl1.Size = new System.Drawing.Size(172, 229);
            this.serialSettingsControl1.TabIndex = 0;
            this.serialSettingsControl1.Leave += new System.EventHandler(this.serialSettingsControl1_A_Value_Changed);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox3, 2);
            this.groupBox3.Controls.Add(this.rfcloudObjectListView);
            this.groupBox3.Location = new System.Drawing.Point(374, 408);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(178, 254);
            this.groupBox3.TabIndex = 35;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "RF Cloud:";
            // 
            // rfcloudObjectListView
            // 
            this.rfcloudObjectListView.AllColumns.Add(this.olvColumn1);
            this.rfcloudObjectListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rfcloudObjectListView.BackColor = System.Drawing.SystemColors.Control;
            this.rfcloudObjectListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rfcloudObjectListView.CheckBoxes = true;
            this.rfcloudObjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1});
            this.rfcloudObjectListView.HasCollapsibleGroups = false;
            this.rfcloudObjectListView.Location = new System.Drawing.Point(3, 16);
            this.rfcloudObjectListView.Name = "rfcloudObjectListView";
            this.rfcloudObjectListView.ShowGroups = false;
            this.rfcloudObjectListView.Size = new System.Drawing.Size(172, 229);
            this.rfcloudObjectListView.TabIndex = 1;
            this.rfcloudObjectListView.UseCompatibleStateImageBehavior = false;
            this.rfcloudObjectListView.UseOverlays = false;
            this.rfcloudObjectListView.View = System.Windows.Forms.View.Details;
            this.rfcloudObjectListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.rfcloudObjectListView_ItemChecked);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Name";
            this.olvColumn1.FillsFreeSpace = true;
            this.olvColumn1.ShowTextInHeader = false;
            this.olvColumn1.Text = "Name";
            this.olvColumn1.UseFiltering = false;
            this.olvColumn1.Width = 100;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox4, 2);
            this.groupBox4.Controls.Add(this.composercategoriesObjectListView);
            this.groupBox4.Location = new System.Drawing.Point(558, 408);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(178, 254);
            this.groupBox4.TabIndex = 36;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Composer Categories:";
            // 
            // composercategoriesObjectListView
            // 
            this.composercategoriesObjectListView.AllColumns.Add(this.olvColumn2);
            this.composercategoriesObjectListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.composercategoriesObjectListView.BackColor = System.Drawing.SystemColors.Control;
            this.composercategoriesObjectListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.composercategoriesObjectListView.CheckBoxes = true;
            this.composercategoriesObjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn2});
            this.composercategoriesObjectListView.HasCollapsibleGroups = false;
            this.composercategoriesObjectListView.Location = new System.Drawing.Point(3, 16);
            this.composercategoriesObjectListView.Name = "composercategoriesObjectListView";
            this.composercategoriesObjectListView.ShowGroups = false;
            this.composercategoriesObjectListView.Size = new System.Drawing.Size(172, 232);
            this.composercategoriesObjectListView.TabIndex = 2;
            this.composercategoriesObjectListView.UseCompatibleStateImageBehavior = false;
            this.composercategoriesObjectListView.UseOverlays = false;
            this.composercategoriesObjectListView.View = System.Windows.Forms.View.Details;
            this.composercategoriesObjectListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.composercategoriesObjectListView_ItemChecked);
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "";
            this.olvColumn2.FillsFreeSpace = true;
            this.olvColumn2.Groupable = false;
            this.olvColumn2.Text = "Category";
            this.olvColumn2.Width = 154;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox5, 2);
            this.groupBox5.Controls.Add(this.navigatorcategoriesObjectListView);
            this.groupBox5.Location = new System.Drawing.Point(742, 408);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(196, 254);
            this.groupBox5.TabIndex = 34;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Navigator Categories:";
            // 
            // navigatorcategoriesObjectListView
            // 
            this.navigatorcategoriesObjectListView.AllColumns.Add(this.olvColumn3);
            this.navigatorcategoriesObjectListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.navigatorcategoriesObjectListView.BackColor = System.Drawing.SystemColors.Control;
            this.navigatorcategoriesObjectListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.navigatorcategoriesObjectListView.CheckBoxes = true;
            this.navigatorcategoriesObjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn3});
            this.navigatorcategoriesObjectListView.HasCollapsibleGroups = false;
            this.navigatorcategoriesObjectListView.Location = new System.Drawing.Point(6, 16);
            this.navigatorcategoriesObjectListView.Name = "navigatorcategoriesObjectListView";
            this.navigatorcategoriesObjectListView.ShowGroups = false;
            this.navigatorcategoriesObjectListView.Size = new System.Drawing.Size(184, 232);
            this.navigatorcategoriesObjectListView.TabIndex = 1;
            this.navigatorcategoriesObjectListView.UseCompatibleStateImageBehavior = false;
            this.navigatorcategoriesObjectListView.UseOverlays = false;
            this.navigatorcategoriesObjectListView.View = System.Windows.Forms.View.Details;
            this.navigatorcategoriesObjectListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.navigatorcategoriesObjectListView_ItemChecked);
            // 
            // olvColumn3
            // 
            this.olvColumn3.FillsFreeSpace = true;
            this.olvColumn3.Groupable = false;
            this.olvColumn3.Text = "Category";
            this.olvColumn3.Width = 156;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label1.Size = new System.Drawing.Size(97, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Manufacturer:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(3, 40);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label2.Size = new System.Drawing.Size(97, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "Name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(3, 80);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label3.Size = new System.Drawing.Size(97, 19);
            this.label3.TabIndex = 2;
            this.label3.Text = "Copyright:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(3, 120);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label4.Size = new System.Drawing.Size(97, 19);
            this.label4.TabIndex = 3;
            this.label4.Text = "Created:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(3, 160);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label9.Size = new System.Drawing.Size(97, 19);
            this.label9.TabIndex = 8;
            this.label9.Text = "Control Method:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(3, 200);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label11.Size = new System.Drawing.Size(97, 19);
            this.label11.TabIndex = 10;
            this.label11.Text = "Driver:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(3, 240);
            this.label13.Name = "label13";
            this.label13.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label13.Size = new System.Drawing.Size(97, 19);
            this.label13.TabIndex = 12;
            this.label13.Text = "Small Image:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(3, 291);
            this.label14.Name = "label14";
            this.label14.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label14.Size = new System.Drawing.Size(97, 19);
            this.label14.TabIndex = 13;
            this.label14.Text = "Large Image:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.Location = new System.Drawing.Point(3, 344);
            this.label15.Name = "label15";
            this.label15.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label15.Size = new System.Drawing.Size(97, 19);
            this.label15.TabIndex = 14;
            this.label15.Text = "Identify Text:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // manufacturerTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.manufacturerTextBox, 4);
            this.manufacturerTextBox.Location = new System.Drawing.Point(106, 3);
            this.manufacturerTextBox.Name = "manufacturerTextBox";
            this.manufacturerTextBox.Size = new System.Drawing.Size(323, 20);
            this.manufacturerTextBox.TabIndex = 15;
            this.manufacturerTextBox.TextChanged += new System.EventHandler(this.manufacturerTextBox_TextChanged);
            this.manufacturerTextBox.Leave += new System.EventHandler(this.manufacturerTextBox_TextChanged);
            // 
            // drivernameTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.drivernameTextBox, 4);
            this.drivernameTextBox.Location = new System.Drawing.Point(106, 43);
            this.drivernameTextBox.Name = "drivernameTextBox";
            this.drivernameTextBox.Size = new System.Drawing.Size(323, 20);
            this.drivernameTextBox.TabIndex = 17;
            this.drivernameTextBox.TextChanged += new System.EventHandler(this.drivernameTextBox_TextChanged);
            this.drivernameTextBox.Leave += new System.EventHandler(this.drivernameTextBox_TextChanged);
            // 
            // copyrightTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.copyrightTextBox, 4);
            this.copyrightTextBox.Location = new System.Drawing.Point(106, 83);
            this.copyrightTextBox.Name = "copyrightTextBox";
            this.copyrightTextBox.Size = new System.Drawing.Size(323, 20);
            this.copyrightTextBox.TabIndex = 19;
            this.copyrightTextBox.TextChanged += new System.EventHandler(this.copyrightTextBox_TextChanged);
            this.copyrightTextBox.Leave += new System.EventHandler(this.copyrightTextBox_TextChanged);
            // 
            // createdDateTimePicker
            // 
            this.createdDateTimePicker.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.createdDateTimePicker, 4);
            this.createdDateTimePicker.Location = new System.Drawing.Point(106, 123);
            this.createdDateTimePicker.Name = "createdDateTimePicker";
            this.createdDateTimePicker.Size = new System.Drawing.Size(323, 22);
            this.createdDateTimePicker.TabIndex = 22;
            this.createdDateTimePicker.ButtonClick += new System.EventHandler(this.createdDateTimePicker_ButtonClick);
            this.createdDateTimePicker.DateTimePickerValueChanged += new System.EventHandler(this.createdDateTimePicker_ValueChanged);
            this.createdDateTimePicker.Leave += new System.EventHandler(this.createdDateTimePicker_ValueChanged);
            // 
            // controlmethodComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.controlmethodComboBox, 4);
            this.controlmethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlmethodComboBox.FormattingEnabled = true;
            this.controlmethodComboBox.Items.AddRange(new object[] {
            "ip",
            "serial",
            "ir",
            "zigbee",
            "relay",
            "other"});
            this.controlmethodComboBox.Location = new System.Drawing.Point(106, 163);
            this.controlmethodComboBox.Name = "controlmethodComboBox";
            this.controlmethodComboBox.Size = new System.Drawing.Size(323, 21);
            this.controlmethodComboBox.TabIndex = 24;
            this.controlmethodComboBox.SelectedValueChanged += new System.EventHandler(this.controlmethodComboBox_SelectedValueChanged);
            // 
            // driverComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.driverComboBox, 4);
            this.driverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driverComboBox.Enabled = false;
            this.driverComboBox.FormattingEnabled = true;
            this.driverComboBox.Items.AddRange(new object[] {
            "DriverWorks"});
            this.driverComboBox.Location = new System.Drawing.Point(106, 203);
            this.driverComboBox.Name = "driverComboBox";
            this.driverComboBox.Size = new System.Drawing.Size(323, 21);
            this.driverComboBox.TabIndex = 26;
            this.driverComboBox.SelectedValueChanged += new System.EventHandler(this.driverComboBox_SelectedValueChanged);
            // 
            // smallimageButtonTextBox
            // 
            this.smallimageButtonTextBox.ButtonVisible = true;
            this.smallimageButtonTextBox.CheckBoxText = "Image from Driver.";
            this.smallimageButtonTextBox.CheckBoxVisible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.smallimageButtonTextBox, 4);
            this.smallimageButtonTextBox.ImageFromDriver = false;
            this.smallimageButtonTextBox.Location = new System.Drawing.Point(106, 243);
            this.smallimageButtonTextBox.Name = "smallimageButtonTextBox";
            this.smallimageButtonTextBox.Size = new System.Drawing.Size(323, 45);
            this.smallimageButtonTextBox.TabIndex = 27;
            this.smallimageButtonTextBox.Tag = "small";
            this.smallimageButtonTextBox.CheckBoxChanged += new System.EventHandler(this.smallimageButtonTextBox_CheckBoxChanged);
            this.smallimageButtonTextBox.ButtonClick += new System.EventHandler(this.ButtonTextBox_ButtonClick);
            this.smallimageButtonTextBox.ButtonTextChanged += new System.EventHandler(this.smallimageButtonTextBox_TextChanged);
            // 
            // largeimageButtonTextBox
            // 
            this.largeimageButtonTextBox.ButtonVisible = true;
            this.largeimageButtonTextBox.CheckBoxText = "Image from Driver.";
            this.largeimageButtonTextBox.CheckBoxVisible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.largeimageButtonTextBox, 4);
            this.largeimageButtonTextBox.ImageFromDriver = false;
            this.largeimageButtonTextBox.Location = new System.Drawing.Point(106, 294);
            this.largeimageButtonTextBox.Name = "largeimageButtonTextBox";
            this.largeimageButtonTextBox.Size = new System.Drawing.Size(323, 46);
            this.largeimageButtonTextBox.TabIndex = 28;
            this.largeimageButtonTextBox.Tag = "large";
            this.largeimageButtonTextBox.CheckBoxChanged += new System.EventHandler(this.largeimageButtonTextBox_CheckBoxChanged);
            this.largeimageButtonTextBox.ButtonClick += new System.EventHandler(this.ButtonTextBox_ButtonClick);
            this.largeimageButtonTextBox.ButtonTextChanged += new System.EventHandler(this.largeimageButtonTextBox_TextChanged);
            // 
            // identifytextTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.identifytextTextBox, 4);
            this.identifytextTextBox.Location = new System.Drawing.Point(106, 347);
            this.identifytextTextBox.Multiline = true;
            this.identifytextTextBox.Name = "identifytextTextBox";
            this.identifytextTextBox.Size = new System.Drawing.Size(323, 55);
            this.identifytextTextBox.TabIndex = 20;
            this.identifytextTextBox.TextChanged += new System.EventHandler(this.identifytextTextBox_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Location = new System.Drawing.Point(451, 297);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(101, 13);
            this.label16.TabIndex = 37;
            this.label16.Text = "Replaces:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // replacesTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.replacesTextBox, 4);
            this.replacesTextBox.Location = new System.Drawing.Point(558, 294);
            this.replacesTextBox.Multiline = true;
            this.replacesTextBox.Name = "replacesTextBox";
            this.tableLayoutPanel1.SetRowSpan(this.replacesTextBox, 2);
            this.replacesTextBox.Size = new System.Drawing.Size(322, 108);
            this.replacesTextBox.TabIndex = 38;
            this.replacesTextBox.TextChanged += new System.EventHandler(this.replacesTextBox_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ViewConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(940, 650);
            this.ClientSize = new System.Drawing.Size(941, 665);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewConfiguration";
            this.ShowIcon = false;
            this.Text = "Driver Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewConfiguration_FormClosing);
            this.Load += new System.EventHandler(this.ViewConfiguration_Load);
            this.Shown += new System.EventHandler(this.ViewConfiguration_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rfcloudObjectListView)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.composercategoriesObjectListView)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navigatorcategoriesObjectListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox manufacturerTextBox;
        private System.Windows.Forms.TextBox modelTextBox;
        private System.Windows.Forms.TextBox drivernameTextBox;
        private System.Windows.Forms.TextBox creatorTextBox;
        private System.Windows.Forms.TextBox copyrightTextBox;
        private System.Windows.Forms.TextBox identifytextTextBox;
        /// <summary>
        /// Its 0 to 100000 range is set in InitializeComponent; Load drops values outside it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown versionNumericUpDown;
        private ButtonDateTimePicker createdDateTimePicker;
        private ButtonDateTimePicker modifiedDateTimePicker;
        private System.Windows.Forms.ComboBox controlmethodComboBox;
        private System.Windows.Forms.ComboBox controltypeComboBox;
        private System.Windows.Forms.ComboBox driverComboBox;
        private ButtonTextBox smallimageButtonTextBox;
        private ButtonTextBox largeimageButtonTextBox;
        private System.Windows.Forms.TextBox searchtypeTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox5;
        private BrightIdeasSoftware.ObjectListView navigatorcategoriesObjectListView;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private System.Windows.Forms.GroupBox groupBox4;
        private BrightIdeasSoftware.ObjectListView composercategoriesObjectListView;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private System.Windows.Forms.GroupBox groupBox3;
        private BrightIdeasSoftware.ObjectListView rfcloudObjectListView;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        /// <summary>
        /// Holds the serial settings and is enabled only while the control method is serial.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Its six values are joined by SaveSerialPortSettings and split apart again by Load.
        /// </summary>
        private SerialSettingsControl serialSettingsControl1;
        private PowerManagementControl powerManagementControl1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox replacesTextBox;
        /// <summary>
        /// Shared by every validating Save method, each of which clears it before checking its own
        /// field.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        #endregion
    }
}
