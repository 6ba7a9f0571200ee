/*
 * Lets a user build a "jump to device" driver command by picking one camera, optional navigators
 * and a timeout. NavigationPresenter fills the INavigationView properties (dialog texts, camera
 * type, filters, timeout list) in the constructor, and SetupTimeoutCombo relies on them. Each
 * selection change goes through CommandChanged, which raises CodeItemChanged with display text and
 * the serialized command, or with nulls while no camera is chosen. CreateCommand turns the camera
 * ID, comma-joined navigator IDs and the timeout's seconds string into static parameters.
 * TimeInterval pairs a timeout label with the seconds string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Client;
using System.Collections;

namespace brilatix
{
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl, INavigationView
    {
        public event CodeItemChangedEventHandler CodeItemChanged;
        /// <summary>
        /// An empty list means every navigator: NAV_IDS is left out of the command and the text
        /// reads "ALL navigators".
        /// </summary>
        private List<Device> _selectedNavs = new List<Device>();
        private Agent agent;
        /// <summary>
        /// Stays null until a camera is picked; while null, no command is built.
        /// </summary>
        private Device _selectedCamera;

        private NavigationPresenter _presenter;
        

        public CommandsControl(Agent agent) 
        {
            this.agent = agent;
            // The presenter must fill the properties before SetupTimeoutCombo runs, because it
            // reads TimeoutOptions.
            _presenter = new NavigationPresenter(this);
            _presenter.UpdateView();

            InitializeComponent();
            // Runs after InitializeComponent so it replaces the designer's plain string items with
            // TimeInterval objects.
            SetupTimeoutCombo();
        }

        public string DialogDescription { get; set; }

        public string DeviceType { get; set; }

        public string DevicesDescription {get;set;}

        public TimeInterval[] TimeoutOptions { get;set;}

        public string[] DeviceFilter { get; set; }

        public string[] UnsupportedFilter { get; set; }
        
        private void SetupTimeoutCombo()
        {
            timeoutCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            timeoutCombo.Items.Clear();
            timeoutCombo.Items.AddRange(TimeoutOptions.ToArray());
            // Selects the first option, "30 seconds" with the current constants. This raises
            // SelectedIndexChanged and so CommandChanged, which reports a null item because no
            // camera is chosen yet. An empty TimeoutOptions would make this assignment throw.
            timeoutCombo.SelectedIndex = 0;
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The first checked item whose config file equals DeviceType becomes the camera. If the
        /// user cancels or nothing matches, the previous camera is kept and no change is raised.
        /// </summary>
        private void CameraButton_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browser = new BrowseSystemItemsForm();
            browser.Description = DialogDescription;
            browser.DeviceTypes = new string[] {DeviceType};   // Only show camera
            browser.ShowAllProxies = false;
            browser.MultiSelect = false; // Don't allow to select multiple devices
            if(browser.ShowDialog() == DialogResult.OK)
            {
                foreach(Device d in browser.CheckedItems)
                {
                    if (d.ConfigDataFile.Equals(DeviceType))
                    {
                        this._selectedCamera = d;
                        this.CommandChanged();
                        return;
                    }
                }
            }   
        }

        /// <summary>
        /// After OK, only checked items whose config file is "uidevice.c4i" are kept. They replace
        /// the previous selection even if the result is empty, which means all navigators.
        /// </summary>
        private void NavButton_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browser = new BrowseSystemItemsForm();
            browser.Description = DevicesDescription;
            browser.DeviceTypes = DeviceFilter;
            browser.ShowAllProxies = false;
            browser.AddItemCallback = NavigatorDevicesFilter;
            if(browser.ShowDialog() == DialogResult.OK)
            {
                this._selectedNavs = browser.CheckedItems.Cast<Device>()
                                                         .Where(device => device.ConfigDataFile.Equals("uidevice.c4i"))
                                                         .ToList();
                this.CommandChanged();
            }
        }

        /// <summary>
        /// Filter out the unsupported navigator devices - such as a Touchscreen.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool NavigatorDevicesFilter(SystemItem item)
        {
            List<string> unsupportedDevices = new List<string>();
            unsupportedDevices.AddRange(UnsupportedFilter);

            try
            {
                ProxyDevice proxyDevice = item as ProxyDevice;
                if(proxyDevice == null)
                {
                    // Items that are not proxies are always listed.
                    return true;
                }

                // A proxy is hidden only when its protocol device's config file is in
                // UnsupportedFilter, for example "uidevice_c5.c4i".
                if(proxyDevice.ProtocolDevice != null && unsupportedDevices.Contains(proxyDevice.ProtocolDevice.ConfigDataFile))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                // Any exception while checking hides the item rather than showing it.
                return false;
            }
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CommandChanged();
        }
		
        private void CommandChanged()
        {
            if (this._selectedCamera != null)
            {
                DriverCommand command = CreateCommand();
				// With no navigators chosen and the "1 minute" option, the text ends "in ALL
				// navigators for 1 minute", using the TimeInterval label.
				string text = String.Format("Jump to camera {0} in {1} for {2}", this._selectedCamera, this.NavigatorNames(), this.timeoutCombo.SelectedItem);
                this.CodeItemChanged?.Invoke(CodeItemType.Command, text, command.Data);
            }
            else
            {
                // Null text and data tell the designer there is no valid command.
                this.CodeItemChanged?.Invoke(CodeItemType.Command, null, null);
            }
        }

        public DriverCommand CreateCommand()
        {
            // Reapplies the presenter's constants before building, so the properties always match
            // NavigationConstants.
            _presenter.UpdateView();
            if (this._selectedCamera == null)
            {
                return null;
            }

            DriverCommand command = new DriverCommand("JUMP_TO_DEVICE", "Jump to a device screen in Navigator.");
            command.AddStaticParameter("DEVICE_ID", "STRING", this._selectedCamera.ID.ToString());
            if (this._selectedNavs != null && this._selectedNavs.Count > 0)
			            {
				                command.AddStaticParameter("NAV_IDS", "STRING", NavIdsToString());
			            }

            // Sends the seconds string, such as "60" for "1 minute", or null when the selected
            // item is not a TimeInterval.
            command.AddStaticParameter("TIMEOUT", "STRING", GetSelectedInterval());

            return command;
     
        }

        private string GetSelectedInterval()
        {
            return (timeoutCombo.SelectedItem as TimeInterval)?.Interval;
        }

        /// <summary>
        /// Devices named "UIDevice" are shown by their protocol device's text and skipped when that
        /// isn't available; other devices are shown by their own text. The names are joined with ",
        /// ".
        /// </summary>
        private string NavigatorNames()
        {
            if (this._selectedNavs == null || this._selectedNavs.Count == 0)
            {
                return "ALL navigators";
            }

            IEnumerable<Device> devices = this._selectedNavs.Cast<Device>().Select(device => device);
            List< string > deviceNames = new List<string>();
            foreach (Device device in devices)
            {
                if (device.Name == "UIDevice")
                {
                    if( device is ProxyDevice && ((ProxyDevice) device).ProtocolDevice != null )
                    {
                        string protocol = ((ProxyDevice)device).ProtocolDevice.ToString();
                        deviceNames.Add( protocol );
                    }
                }
                else
                {
                    deviceNames.Add(device.ToString());
                }
            }
            return String.Join(", ", deviceNames);
        }

        /// <summary>
        /// Joins IDs with commas and no spaces, so IDs 12 and 40 give "12,40". Aggregate throws on
        /// an empty list, which is why CreateCommand checks Count first.
        /// </summary>
        private string NavIdsToString()
        {
            return this._selectedNavs.Cast<Device>()
                                     .Select(device => device.ID.ToString())
                                     .Aggregate((left, right) => left + "," + right);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.navButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.timeoutCombo = new System.Windows.Forms.ComboBox();
            this.cameraJumpGroup = new System.Windows.Forms.GroupBox();
            this.cameraJumpGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. Select camera:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(14, 43);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Camera...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.CameraButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "2. Select navigators";
            // 
            // navButton
            // 
            this.navButton.Location = new System.Drawing.Point(14, 96);
            this.navButton.Name = "navButton";
            this.navButton.Size = new System.Drawing.Size(75, 23);
            this.navButton.TabIndex = 3;
            this.navButton.Text = "Navigators...";
            this.navButton.UseVisualStyleBackColor = true;
            this.navButton.Click += new System.EventHandler(this.NavButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "3. Select timeout";
            // 
            // timeoutCombo
            // 
            this.timeoutCombo.FormattingEnabled = true;
            this.timeoutCombo.Items.AddRange(new object[] {
            "None",
            "1 Minute",
            "2 Minutes",
            "3 Minutes",
            "5 Minutes",
            "10 Minutes",
            "15 Minutes",
            "20 Minutes",
            "25 Minutes",
            "30 Minutes",
            "45 Minutes",
            "1 Hour"});
            this.timeoutCombo.Location = new System.Drawing.Point(14, 150);
            this.timeoutCombo.Name = "timeoutCombo";
            this.timeoutCombo.Size = new System.Drawing.Size(121, 21);
            this.timeoutCombo.TabIndex = 5;
            this.timeoutCombo.SelectedIndexChanged += new System.EventHandler(this.ComboBox1_SelectedIndexChanged);
            // 
            // cameraJumpGroup
            // 
            this.cameraJumpGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cameraJumpGroup.Controls.Add(this.timeoutCombo);
            this.cameraJumpGroup.Controls.Add(this.label1);
            this.cameraJumpGroup.Controls.Add(this.label3);
            this.cameraJumpGroup.Controls.Add(this.button1);
            this.cameraJumpGroup.Controls.Add(this.navButton);
            this.cameraJumpGroup.Controls.Add(this.label2);
            this.cameraJumpGroup.Location = new System.Drawing.Point(3, 3);
            this.cameraJumpGroup.Name = "cameraJumpGroup";
            this.cameraJumpGroup.Size = new System.Drawing.Size(147, 187);
            this.cameraJumpGroup.TabIndex = 6;
            this.cameraJumpGroup.TabStop = false;
            this.cameraJumpGroup.Text = "Jump to Camera";
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cameraJumpGroup);
            this.MinimumSize = new System.Drawing.Size(153, 193);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(153, 193);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.cameraJumpGroup.ResumeLayout(false);
            this.cameraJumpGroup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button navButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox timeoutCombo;
        private System.Windows.Forms.GroupBox cameraJumpGroup;
        #endregion
    }
    
    /// <summary>
    /// ToString returns the label, which is what the combo box displays; Interval holds the seconds
    /// string sent as TIMEOUT.
    /// </summary>
    public class TimeInterval
    {
        private readonly string _intervalString;
        public string Interval { get; }
        
        public TimeInterval(string intervalString, string seconds)
        {
            _intervalString = intervalString;
            Interval = seconds;
        }
        
        public override string ToString()
        {
            return _intervalString;
        }
    }
}
