// The history agent's filter dialog for one device row: picks the level (device, device type or
// experience), the event and whether to notify, and returns the filters document the agent sends
// (OK with changes: SET_FILTERS; Delete, unchanged: DELETE_FILTERS).
namespace cysaren
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;

    public class formDeviceFilter : Form
    {
        private readonly string name_;
        private readonly string experience_;
        private readonly string deviceType_;
        private readonly string event_;

        private ComboBox levelComboBox;
        private ComboBox eventComboBox;
        private CheckBox notifyCheckBox;

        public bool hasChanged;

        public formDeviceFilter(string name, string experience, string deviceType, string eventName, List<FilterData> filters)
        {
            name_ = name;
            experience_ = experience;
            deviceType_ = deviceType;
            event_ = eventName;
            this.InitializeComponent();

            // An existing filter for the device itself presets the dialog.
            foreach (FilterData filter in filters)
            {
                if (filter.FType == Agent.HA_DEVICE_FILTER && filter.FName == name_)
                {
                    eventComboBox.SelectedIndex = filter.FEvent == "All" ? 0 : 1;
                    notifyCheckBox.Checked = !filter.Filtered;
                    break;
                }
            }
            hasChanged = false;
        }

        /// <summary>
        /// The filters document with the one filter the dialog shows.
        /// </summary>
        public string getResultFilters
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("filters");
                doc.AppendChild(root);
                string[] lists = { "users", "categories", "subcategories", "devices" };
                foreach (string list in lists)
                {
                    root.AppendChild(doc.CreateElement(list));
                }
                string[] names = { name_, deviceType_, experience_ };
                string[] levels = { "devices", "subcategories", "categories" };
                XmlElement filter = doc.CreateElement("filter");
                filter.SetAttribute("name", names[levelComboBox.SelectedIndex]);
                filter.SetAttribute("event", eventComboBox.SelectedIndex == 0 ? "All" : event_);
                filter.SetAttribute("filtered", (!notifyCheckBox.Checked).ToString().ToLower());
                filter.SetAttribute("snoozed", "0");
                root[levels[levelComboBox.SelectedIndex]].AppendChild(filter);
                return doc.OuterXml;
            }
        }

        private void OnChanged(object sender, EventArgs e)
        {
            hasChanged = true;
        }

        private void InitializeComponent()
        {
            this.levelComboBox = new ComboBox();
            this.eventComboBox = new ComboBox();
            this.notifyCheckBox = new CheckBox();
            Button okButton = new Button();
            Button deleteButton = new Button();
            Button cancelButton = new Button();

            this.levelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.levelComboBox.Items.AddRange(new object[] { "Device: " + name_, "Device Type: " + deviceType_, "Experience: " + experience_ });
            this.levelComboBox.SelectedIndex = 0;
            this.levelComboBox.SetBounds(12, 12, 330, 21);
            this.levelComboBox.SelectedIndexChanged += new EventHandler(OnChanged);

            this.eventComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.eventComboBox.Items.AddRange(new object[] { "All", event_ });
            this.eventComboBox.SelectedIndex = 1;
            this.eventComboBox.SetBounds(12, 42, 330, 21);
            this.eventComboBox.SelectedIndexChanged += new EventHandler(OnChanged);

            this.notifyCheckBox.Text = "Notify";
            this.notifyCheckBox.SetBounds(12, 72, 330, 21);
            this.notifyCheckBox.CheckedChanged += new EventHandler(OnChanged);

            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(105, 105, 75, 23);
            deleteButton.Text = "Delete";
            deleteButton.DialogResult = DialogResult.Ignore;
            deleteButton.SetBounds(186, 105, 75, 23);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(267, 105, 75, 23);

            this.Controls.AddRange(new Control[] { this.levelComboBox, this.eventComboBox, this.notifyCheckBox, okButton, deleteButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "History Filter";
        }
    }
}
