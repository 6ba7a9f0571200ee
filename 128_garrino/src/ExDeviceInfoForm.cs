/*
 * Shows a dialog for adding or editing one external SIP device. The constructor copies an
 * ExternalDevice into the controls, or leaves them blank when adding. Change handlers mark the
 * dialog as edited and keep dependent controls in step. When the dialog closes after OK,
 * FormClosing checks the caller id, SIP AOR text, IP-address domain and uniqueness through
 * agent_.ExDevices. If every check passes and something was edited, it builds a new ExternalDevice
 * and exposes it through Device. The constructor must finish populating controls before it sets
 * formInitialized_ and clears the change flag, because population fires the same handlers.
 */
using System;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace garrino
{
    public class ExDeviceInfoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// A null deviceinfo means a new device is being added; agent_ supplies the device list
        /// used for the uniqueness checks.
        /// </summary>
        public ExDeviceInfoForm( Agent agent, ExternalDevice deviceinfo )
        {
            InitializeComponent();
            agent_ = agent;

            if (deviceinfo != null)
            {
                string devid = "";
                // A zero id is shown as an empty box, and FormClosing turns an empty box back into
                // 0, so 0 round-trips as blank.
                if (deviceinfo.CameraDevID != 0) { devid = deviceinfo.CameraDevID.ToString(); }

                string proxyid = "";
                if (deviceinfo.CameraProxyID != 0) { proxyid = deviceinfo.CameraProxyID.ToString(); }

                // Passed with the text to both uniqueness checks; it stays -1 when adding.
                deviceid_ = deviceinfo.ID;

                txt_caller_id.Text = deviceinfo.CallerId;
                txt_sip_aor.Text = deviceinfo.SipAor;
                txt_password.Text = deviceinfo.Password;
                chkbx_use_alt_camera.Checked = deviceinfo.UseCamera;
                txt_camera_name.Text = deviceinfo.CameraName;
                txt_camera_devid.Text = devid;
                txt_camera_proxyid.Text = proxyid;
                chkbx_is_doorstation.Checked = deviceinfo.IsDoorStation;
                chkbx_is_mobile.Checked = deviceinfo.IsMobileUser;
                chkbx_btn1_enabled.Checked = deviceinfo.Button1Enabled;
                txt_btn1_title.Text = deviceinfo.Button1Label;
                chkbx_btn2_enabled.Checked = deviceinfo.Button2Enabled;
                txt_btn2_title.Text = deviceinfo.Button2Label;
                chkbx_exclude_from_nav.Checked = deviceinfo.ExcludeFromNav;
            }
            else
            {
                // Only the title differs for an add; every control keeps its designer default.
                this.Text = "Add External Device Info";
             }
            
            // Setting the controls above fires TextChanged and CheckedChanged handlers, which set
            // the change flag, so these resets must come after population. formInitialized_ is
            // still false while the controls are filled, so the camera browser does not open and
            // the doorstation reset does not run.
            okClicked_ = false;
            formInitialized_ = true;
            deviceInfoChanged_ = false;
            // chkbx_is_mobile is disabled in the designer, so this value comes only from the
            // device passed in.
            btn_ok.Enabled = !chkbx_is_mobile.Checked;   // do not allow mobile users to be modified using SIP User Browser
            // Also set by the doorstation handler; repeated here because that handler fires only
            // if the Checked value actually changed during population.
            gbx_btn1.Enabled = gbx_btn2.Enabled = chkbx_is_doorstation.Checked;  // custom buttons only enabled for doorstations
        }

        /// <summary>
        /// Stays null after Cancel, after a failed validation, or after OK with no edits; only a
        /// successful OK with changes assigns it.
        /// </summary>
        public ExternalDevice Device
        {
            get
            {
                return deviceInfo_;
            }
        }

        /// <summary>
        /// Every change handler writes through this setter, so the OK button's enabled state is
        /// refreshed on each edit.
        /// </summary>
        public bool DeviceChanged
        {
            get
            {
                return deviceInfoChanged_;
            }
            set
            {
                deviceInfoChanged_ = value;
                btn_ok.Enabled = !chkbx_is_mobile.Checked;   // do not allow mobile users to be modified using SIP User Browser
            }
        }

        private void btn_ok_Click(object sender, System.EventArgs e)
        {
            // Lets FormClosing tell an OK close apart from Cancel or the title-bar close, which
            // skip validation entirely.
            okClicked_ = true;
        }

        private void chkbx_is_doorstation_CheckedChanged(object sender, EventArgs e)
        {
            if (formInitialized_)
            {
                this.DeviceChanged = true;
                // Clearing and unchecking here fires the button checkbox handlers, which disable
                // the label boxes, so turning off doorstation leaves both buttons blank and off.
                if (!chkbx_is_doorstation.Checked)
                {
                    txt_btn1_title.Text = "";
                    chkbx_btn1_enabled.Checked = false;
                    txt_btn2_title.Text = "";
                    chkbx_btn2_enabled.Checked = false;
                }
            }

            // Runs even before initialization so the group boxes follow the box's state while the
            // constructor fills it.
            gbx_btn1.Enabled = chkbx_is_doorstation.Checked;
            gbx_btn2.Enabled = chkbx_is_doorstation.Checked;
        }

        private void chkbx_use_alt_camera_CheckedChanged(object sender, EventArgs e)
        {
            if (formInitialized_)
            {
                this.DeviceChanged = true;
                // Unchecking clears the camera fields. Checking opens the browser, which unchecks
                // the box again if nothing usable is picked, re-entering this handler on the
                // clearing branch.
                if (!chkbx_use_alt_camera.Checked)
                {
                    txt_camera_name.Text = "";
                    txt_camera_devid.Text = "";
                    txt_camera_proxyid.Text = "";
                }
                else
                {
                    select_camera_device();
                }
            }
        }

        private void chkbx_btn1_enabled_CheckedChanged(object sender, EventArgs e)
        {
            // Not guarded by formInitialized_; during construction the flag this sets is cleared
            // again after population.
            this.DeviceChanged = true;
            if (!chkbx_btn1_enabled.Checked)
            {
                txt_btn1_title.Text = "";
                // The designer starts both label boxes disabled, so a label can only be typed
                // while its button is in use.
                txt_btn1_title.Enabled = false;
            }
            else
            {
                txt_btn1_title.Enabled = true;
            }
        }

        private void chkbx_btn2_enabled_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceChanged = true;
            if (!chkbx_btn2_enabled.Checked)
            {
                txt_btn2_title.Text = "";
                txt_btn2_title.Enabled = false;
            }
            else
            {
                txt_btn2_title.Enabled = true;
            }
        }

        /// <summary>
        /// Shared by the SIP text boxes, the camera boxes, the button labels and the navigator
        /// checkbox.
        /// </summary>
        private void ExDeviceInfoForm_InfoChanged(object sender, EventArgs e)
        {
            this.DeviceChanged = true;
        }

        private void ExDeviceInfoForm_FormClosing ( object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // These locals are never changed before being passed to the ExternalDevice
            // constructor, so every rebuilt device gets an empty devid, false and 1 for these
            // arguments.
            string devid = "";
            bool isdoorstation = false;
            int maxcalls = 1;

            // Checks run in order and the first failure shows its message and cancels the close,
            // so the dialog stays open with the user's input.
            if (okClicked_)
            {
                if (!validate_caller_id())
                {
                    System.Windows.Forms.MessageBox.Show("You need to specify a unique 'Caller Id' using valid characters.");
                    e.Cancel = true;
                }
                else if (!validate_sip_aor())
                {
                    System.Windows.Forms.MessageBox.Show("You need to specify a unique 'SIP AOR' using valid characters.");
                    e.Cancel = true;
                }
                else if (!validate_sip_ipaddr())
                {
                    System.Windows.Forms.MessageBox.Show("You need to specify a unique 'SIP AOR' with a valid IP address.");
                    e.Cancel = true;
                }
                else if (deviceInfoChanged_)
                {
                    int devid_int = 0;
                    // The camera id boxes are read-only and filled only from the device's ids or
                    // the camera browser, so they hold digits or nothing.
                    if (txt_camera_devid.Text != "") devid_int = Convert.ToInt32(txt_camera_devid.Text);
                    int proxyid_int = 0;
                    if (txt_camera_proxyid.Text != "") proxyid_int = Convert.ToInt32(txt_camera_proxyid.Text);

                    deviceInfo_ = new ExternalDevice(txt_caller_id.Text, txt_sip_aor.Text, txt_password.Text, devid,
                        chkbx_use_alt_camera.Checked, txt_camera_name.Text, devid_int, proxyid_int,
                        chkbx_is_doorstation.Checked, isdoorstation, maxcalls, chkbx_btn1_enabled.Checked, txt_btn1_title.Text,
                        chkbx_btn2_enabled.Checked, txt_btn2_title.Text, chkbx_exclude_from_nav.Checked);
                }
            }

            // Reset on every close attempt, so after a rejected OK, closing with Cancel does not
            // validate again.
            okClicked_ = false;
        }

        private bool validate_caller_id ( )
        {
            string caller_id = txt_caller_id.Text;

            // Rejects an empty id and any id containing an apostrophe, '@' or '!'; for example
            // "front'door" fails here before the uniqueness lookup.
            if (caller_id.Length <= 0) { return false; }
            if (caller_id.Contains("'") || caller_id.Contains("@") || caller_id.Contains("!")) return false;

            if (agent_.ExDevices.callerid_is_unique(caller_id, deviceid_) == false)
            {
                return false;
            }

            return true;
        }

        private bool validate_sip_aor ( )
        {
            string sipaor = txt_sip_aor.Text;
            string[] sip_aor_tokens = sipaor.Split('@');

            if (sip_aor_tokens.Length != 2) { return false; }

            // check the user portion of the sip aor for illegal characters
            string user_chunk = sip_aor_tokens[0];
            for (int i = 0; i < user_chunk.Length; i++)
            {
                char ch = user_chunk[i];
                // The user part may contain characters with bit 7 set and '_', but the domain part
                // may not.
                if (is_illegal_char(ch, true)) { return false; }
            }

            // check the domain portion of the sip aor for illegal characters
            string domain_chunk = sip_aor_tokens[1];
            for (int i = 0; i < domain_chunk.Length; i++)
            {
                char ch = domain_chunk[i];
                if (is_illegal_char(ch, false)) { return false; }
            }

            // Uniqueness is checked on the whole AOR text, not only the user part.
            if (agent_.ExDevices.sipaor_is_unique(sipaor, deviceid_) == false)
            {
                return false;
            }

            return true;
        }

        public bool validate_sip_ipaddr ()
        {
            string sipaor = txt_sip_aor.Text;
            string[] sip_aor_tokens = sipaor.Split('@');

            if (sip_aor_tokens.Length != 2) { return false; }

            // check for ip address that doesn't consist of 4 octets  or numeric characters 
            if (is_ipaddress_format(sip_aor_tokens[1]))
            {
                if (is_invalid_ipaddress(sip_aor_tokens[1])) { return false; }
            }
            else
            {
                return false; // ipaddress does not contain 4 octets
            }

            // Repeats the uniqueness lookup from validate_sip_aor on the same text.
            if (agent_.ExDevices.sipaor_is_unique(sipaor, deviceid_) == false)
            {
                return false;
            }

            return true;
        }

        private bool is_illegal_char(char ch, bool user)
        {
           // Tests bit 7 only. 'é' (0xE9) is caught by this bit test, while a character such as
           // 0x100 falls through to the punctuation list below.
           if (ch < 0x20) { return true; } // control characters
           if ((ch & 0x80) != 0) { return !user; }
           // Letters, digits, '-' and '.' pass in both parts; '_' passes only in the user part.
           if ((ch == ' ') ||
               (ch == '!') ||
               (ch == '"') ||
               (ch == '#') ||
               (ch == '$') ||
               (ch == '%') ||
               (ch == '&') ||
               (ch == '\'') ||
               (ch == '(') ||
               (ch == ')') ||
               (ch == '*') ||
               (ch == '+') ||
               (ch == ',') ||
               (ch == '/') ||
               (ch == ':') ||
               (ch == ';') ||
               (ch == '<') ||
               (ch == '=') ||
               (ch == '>') ||
               (ch == '?') ||
               (ch == '@') ||
               (ch == '[') ||
               (ch == '\\') ||
               (ch == ']') ||
               (ch == '^') ||
               (!user && ch == '_') ||
               (ch == '`') ||
               (ch == '{') ||
               (ch == '|') ||
               (ch == '}') ||
               (ch == '~') ||
               (ch == 0x7f))
           {
               return true;
           }
           return false;
        }

        private bool is_ipaddress_format ( string  domain )
        {
            foreach (char ch in domain)
            {
                if ((ch < '.') || (ch == '/') || (ch > '9')) { return false; }
            }

            string[] octets = domain.Split('.');
            // An empty part still counts: "1..2.3" has four parts and passes here, and is rejected
            // later when the empty part fails to parse.
            if (octets.Length != 4) { return false; }

            return true;
        }

        private bool is_invalid_ipaddress(string domain)
        {
            int octet;
            string[] octets = domain.Split('.');

            foreach (string octetstr in octets)
            {
                // Each part must parse and be 0 to 255. "256" is rejected, an empty part fails
                // TryParse, and "007" parses as 7 and is accepted.
                bool result = Int32.TryParse(octetstr, out octet);
                if (result)
                {
                    if ((octet < 0) || (octet > 255)) { return true; }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Shows a single-select browser limited to "camera.c4i" devices and copies the chosen
        /// camera's name and ids into the read-only boxes. Those writes fire TextChanged, which
        /// marks the dialog as edited.
        /// </summary>
        private void select_camera_device ()
        {
            // Create a new selection dialog that only selects cameras and then go ahead and show it.
            BrowseSystemItemsForm cameraBrowser = new BrowseSystemItemsForm();
            cameraBrowser.Description = "Select the camera device you would like to use for video calls.";
            cameraBrowser.DeviceTypes = new [] {"camera.c4i"};
            cameraBrowser.MultiSelect = false;
            bool camera_not_selected = true;

            if (cameraBrowser.ShowDialog() == DialogResult.OK)
            {
                // Get the selected camera and add its name and ids to the form.
                foreach (Device item in cameraBrowser.CheckedItems)
                {
                    if (item != null)
                    {
                        ProxyDevice dev = item as ProxyDevice;

                        // Only a ProxyDevice with a non-null ProtocolDevice counts as a selection.
                        // The device id comes from the protocol device's driver, and the proxy id
                        // and name come from the proxy's driver.
                        if (dev != null)
                        {
                            ProtocolDevice p = dev.ProtocolDevice;

                            if (p != null)
                            {
                                camera_not_selected = false;
                                string room_name = dev.Room.Name;

                                txt_camera_name.Text = dev.Driver.Name;
                                txt_camera_devid.Text = p.Driver.DeviceID.ToString();
                                txt_camera_proxyid.Text = dev.Driver.DeviceID.ToString();
                            }
                        }
                    }
                }
            }

            // Covers a cancelled browser and a pick with no usable device. Unchecking the box here
            // makes the alternate-camera checkbox state agree with the cleared fields.
            if (camera_not_selected == true)
            {
                txt_camera_name.Text = "";
                txt_camera_devid.Text = "";
                txt_camera_proxyid.Text = "";
                chkbx_use_alt_camera.Checked = false;
            }
        }

        /// <summary>
        /// -1 marks a dialog opened with no device to edit.
        /// </summary>
        private int deviceid_ = -1;
        private bool okClicked_;
        private bool formInitialized_;
        private readonly Agent agent_;
        private bool deviceInfoChanged_;
        private ExternalDevice deviceInfo_;
        private System.ComponentModel.IContainer components;

        #region Dispose method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Form controls
        /// <summary>
        /// The designer gives this button DialogResult.OK, so a click closes the form through
        /// FormClosing, where okClicked_ decides whether validation runs.
        /// </summary>
        private Button btn_ok;
        private Button btn_cancel;
        private Label lbl_caller_id;
        private TextBox txt_caller_id;
        private Label lbl_device_id;
        private Label lbl_camera_device;
        private TextBox txt_camera_name;
        private Label lbl_required_fields;
        private TextBox txt_btn2_title;
        private Label lbl_btn2_title;
        private TextBox txt_camera_devid;
        private TextBox txt_sip_aor;
        private Label lbl_sip_aor;
        private TextBox txt_camera_proxyid;
        private Label lbl_proxy_id;
        private CheckBox chkbx_exclude_from_nav;
        private GroupBox gbx_camera_info;
        private GroupBox gbx_cust_btn_info;
        private CheckBox chkbx_is_doorstation;
        private Label lbl_btn1_title;
        private TextBox txt_btn1_title;
        private TextBox txt_password;
        private Label lbl_password;
        private GroupBox gbx_sip_dev_info;
        private CheckBox chkbx_use_alt_camera;
        private CheckBox chkbx_btn2_enabled;
        private CheckBox chkbx_btn1_enabled;
        private GroupBox gbx_btn2;
        private GroupBox gbx_btn1;
        /// <summary>
        /// Disabled in the designer, so it only displays the value copied from the device, and it
        /// gates the OK button.
        /// </summary>
        private CheckBox chkbx_is_mobile;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExDeviceInfoForm));
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lbl_caller_id = new System.Windows.Forms.Label();
            this.txt_caller_id = new System.Windows.Forms.TextBox();
            this.lbl_device_id = new System.Windows.Forms.Label();
            this.lbl_camera_device = new System.Windows.Forms.Label();
            this.txt_camera_name = new System.Windows.Forms.TextBox();
            this.lbl_required_fields = new System.Windows.Forms.Label();
            this.txt_btn2_title = new System.Windows.Forms.TextBox();
            this.lbl_btn2_title = new System.Windows.Forms.Label();
            this.txt_camera_devid = new System.Windows.Forms.TextBox();
            this.txt_sip_aor = new System.Windows.Forms.TextBox();
            this.lbl_sip_aor = new System.Windows.Forms.Label();
            this.txt_camera_proxyid = new System.Windows.Forms.TextBox();
            this.lbl_proxy_id = new System.Windows.Forms.Label();
            this.chkbx_exclude_from_nav = new System.Windows.Forms.CheckBox();
            this.gbx_camera_info = new System.Windows.Forms.GroupBox();
            this.chkbx_use_alt_camera = new System.Windows.Forms.CheckBox();
            this.gbx_cust_btn_info = new System.Windows.Forms.GroupBox();
            this.gbx_btn2 = new System.Windows.Forms.GroupBox();
            this.chkbx_btn2_enabled = new System.Windows.Forms.CheckBox();
            this.gbx_btn1 = new System.Windows.Forms.GroupBox();
            this.txt_btn1_title = new System.Windows.Forms.TextBox();
            this.lbl_btn1_title = new System.Windows.Forms.Label();
            this.chkbx_btn1_enabled = new System.Windows.Forms.CheckBox();
            this.chkbx_is_doorstation = new System.Windows.Forms.CheckBox();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.lbl_password = new System.Windows.Forms.Label();
            this.gbx_sip_dev_info = new System.Windows.Forms.GroupBox();
            this.chkbx_is_mobile = new System.Windows.Forms.CheckBox();
            this.gbx_camera_info.SuspendLayout();
            this.gbx_cust_btn_info.SuspendLayout();
            this.gbx_btn2.SuspendLayout();
            this.gbx_btn1.SuspendLayout();
            this.gbx_sip_dev_info.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(290, 232);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(77, 24);
            this.btn_ok.TabIndex = 30;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(373, 233);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 31;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // lbl_caller_id
            // 
            this.lbl_caller_id.AutoSize = true;
            this.lbl_caller_id.Location = new System.Drawing.Point(7, 22);
            this.lbl_caller_id.Name = "lbl_caller_id";
            this.lbl_caller_id.Size = new System.Drawing.Size(57, 13);
            this.lbl_caller_id.TabIndex = 1;
            this.lbl_caller_id.Text = "* Caller ID:";
            this.lbl_caller_id.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txt_caller_id
            // 
            this.txt_caller_id.Location = new System.Drawing.Point(73, 19);
            this.txt_caller_id.Name = "txt_caller_id";
            this.txt_caller_id.Size = new System.Drawing.Size(283, 20);
            this.txt_caller_id.TabIndex = 2;
            this.txt_caller_id.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_device_id
            // 
            this.lbl_device_id.AutoSize = true;
            this.lbl_device_id.Location = new System.Drawing.Point(7, 69);
            this.lbl_device_id.Name = "lbl_device_id";
            this.lbl_device_id.Size = new System.Drawing.Size(58, 13);
            this.lbl_device_id.TabIndex = 11;
            this.lbl_device_id.Text = "Device ID:";
            this.lbl_device_id.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_camera_device
            // 
            this.lbl_camera_device.AutoSize = true;
            this.lbl_camera_device.Location = new System.Drawing.Point(7, 43);
            this.lbl_camera_device.Name = "lbl_camera_device";
            this.lbl_camera_device.Size = new System.Drawing.Size(77, 13);
            this.lbl_camera_device.TabIndex = 9;
            this.lbl_camera_device.Text = "Camera Name:";
            this.lbl_camera_device.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_camera_name
            // 
            this.txt_camera_name.Location = new System.Drawing.Point(96, 40);
            this.txt_camera_name.Name = "txt_camera_name";
            this.txt_camera_name.ReadOnly = true;
            this.txt_camera_name.Size = new System.Drawing.Size(260, 20);
            this.txt_camera_name.TabIndex = 10;
            this.txt_camera_name.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_required_fields
            // 
            this.lbl_required_fields.AutoSize = true;
            this.lbl_required_fields.Location = new System.Drawing.Point(283, 108);
            this.lbl_required_fields.Name = "lbl_required_fields";
            this.lbl_required_fields.Size = new System.Drawing.Size(84, 13);
            this.lbl_required_fields.TabIndex = 7;
            this.lbl_required_fields.Text = "* Required fields";
            // 
            // txt_btn2_title
            // 
            this.txt_btn2_title.Enabled = false;
            this.txt_btn2_title.Location = new System.Drawing.Point(42, 42);
            this.txt_btn2_title.Name = "txt_btn2_title";
            this.txt_btn2_title.Size = new System.Drawing.Size(302, 20);
            this.txt_btn2_title.TabIndex = 24;
            this.txt_btn2_title.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_btn2_title
            // 
            this.lbl_btn2_title.AutoSize = true;
            this.lbl_btn2_title.Location = new System.Drawing.Point(6, 45);
            this.lbl_btn2_title.Name = "lbl_btn2_title";
            this.lbl_btn2_title.Size = new System.Drawing.Size(36, 13);
            this.lbl_btn2_title.TabIndex = 23;
            this.lbl_btn2_title.Text = "Label:";
            // 
            // txt_camera_devid
            // 
            this.txt_camera_devid.Location = new System.Drawing.Point(96, 66);
            this.txt_camera_devid.Name = "txt_camera_devid";
            this.txt_camera_devid.ReadOnly = true;
            this.txt_camera_devid.Size = new System.Drawing.Size(80, 20);
            this.txt_camera_devid.TabIndex = 12;
            this.txt_camera_devid.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // txt_sip_aor
            // 
            this.txt_sip_aor.Location = new System.Drawing.Point(73, 45);
            this.txt_sip_aor.Name = "txt_sip_aor";
            this.txt_sip_aor.Size = new System.Drawing.Size(283, 20);
            this.txt_sip_aor.TabIndex = 4;
            this.txt_sip_aor.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_sip_aor
            // 
            this.lbl_sip_aor.AutoSize = true;
            this.lbl_sip_aor.Location = new System.Drawing.Point(7, 48);
            this.lbl_sip_aor.Name = "lbl_sip_aor";
            this.lbl_sip_aor.Size = new System.Drawing.Size(60, 13);
            this.lbl_sip_aor.TabIndex = 3;
            this.lbl_sip_aor.Text = "* SIP AOR:";
            this.lbl_sip_aor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txt_camera_proxyid
            // 
            this.txt_camera_proxyid.Location = new System.Drawing.Point(276, 66);
            this.txt_camera_proxyid.Name = "txt_camera_proxyid";
            this.txt_camera_proxyid.ReadOnly = true;
            this.txt_camera_proxyid.Size = new System.Drawing.Size(80, 20);
            this.txt_camera_proxyid.TabIndex = 14;
            this.txt_camera_proxyid.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_proxy_id
            // 
            this.lbl_proxy_id.AutoSize = true;
            this.lbl_proxy_id.Location = new System.Drawing.Point(214, 69);
            this.lbl_proxy_id.Name = "lbl_proxy_id";
            this.lbl_proxy_id.Size = new System.Drawing.Size(50, 13);
            this.lbl_proxy_id.TabIndex = 13;
            this.lbl_proxy_id.Text = "Proxy ID:";
            this.lbl_proxy_id.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkbx_exclude_from_nav
            // 
            this.chkbx_exclude_from_nav.AutoSize = true;
            this.chkbx_exclude_from_nav.Location = new System.Drawing.Point(12, 232);
            this.chkbx_exclude_from_nav.Name = "chkbx_exclude_from_nav";
            this.chkbx_exclude_from_nav.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_exclude_from_nav.Size = new System.Drawing.Size(136, 17);
            this.chkbx_exclude_from_nav.TabIndex = 29;
            this.chkbx_exclude_from_nav.Text = "Exclude from Navigator";
            this.chkbx_exclude_from_nav.UseVisualStyleBackColor = false;
            this.chkbx_exclude_from_nav.CheckedChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // gbx_camera_info
            // 
            this.gbx_camera_info.BackColor = System.Drawing.SystemColors.Control;
            this.gbx_camera_info.Controls.Add(this.chkbx_use_alt_camera);
            this.gbx_camera_info.Controls.Add(this.txt_camera_devid);
            this.gbx_camera_info.Controls.Add(this.lbl_device_id);
            this.gbx_camera_info.Controls.Add(this.txt_camera_name);
            this.gbx_camera_info.Controls.Add(this.txt_camera_proxyid);
            this.gbx_camera_info.Controls.Add(this.lbl_proxy_id);
            this.gbx_camera_info.Controls.Add(this.lbl_camera_device);
            this.gbx_camera_info.Location = new System.Drawing.Point(5, 124);
            this.gbx_camera_info.Name = "gbx_camera_info";
            this.gbx_camera_info.Size = new System.Drawing.Size(362, 93);
            this.gbx_camera_info.TabIndex = 8;
            this.gbx_camera_info.TabStop = false;
            this.gbx_camera_info.Text = "Alternate/Preview Camera";
            // 
            // chkbx_use_alt_camera
            // 
            this.chkbx_use_alt_camera.AutoSize = true;
            this.chkbx_use_alt_camera.Location = new System.Drawing.Point(10, 19);
            this.chkbx_use_alt_camera.Name = "chkbx_use_alt_camera";
            this.chkbx_use_alt_camera.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_use_alt_camera.Size = new System.Drawing.Size(172, 17);
            this.chkbx_use_alt_camera.TabIndex = 8;
            this.chkbx_use_alt_camera.Text = "Use Alternate/Preview Camera";
            this.chkbx_use_alt_camera.UseVisualStyleBackColor = false;
            this.chkbx_use_alt_camera.CheckedChanged += new System.EventHandler(this.chkbx_use_alt_camera_CheckedChanged);
            // 
            // gbx_cust_btn_info
            // 
            this.gbx_cust_btn_info.Controls.Add(this.gbx_btn2);
            this.gbx_cust_btn_info.Controls.Add(this.gbx_btn1);
            this.gbx_cust_btn_info.Controls.Add(this.chkbx_is_doorstation);
            this.gbx_cust_btn_info.Location = new System.Drawing.Point(373, 7);
            this.gbx_cust_btn_info.Name = "gbx_cust_btn_info";
            this.gbx_cust_btn_info.Size = new System.Drawing.Size(362, 210);
            this.gbx_cust_btn_info.TabIndex = 15;
            this.gbx_cust_btn_info.TabStop = false;
            this.gbx_cust_btn_info.Text = "Custom Buttons";
            // 
            // gbx_btn2
            // 
            this.gbx_btn2.Controls.Add(this.chkbx_btn2_enabled);
            this.gbx_btn2.Controls.Add(this.txt_btn2_title);
            this.gbx_btn2.Controls.Add(this.lbl_btn2_title);
            this.gbx_btn2.Location = new System.Drawing.Point(6, 129);
            this.gbx_btn2.Name = "gbx_btn2";
            this.gbx_btn2.Size = new System.Drawing.Size(350, 70);
            this.gbx_btn2.TabIndex = 32;
            this.gbx_btn2.TabStop = false;
            this.gbx_btn2.Text = "Custom Button 2";
            // 
            // chkbx_btn2_enabled
            // 
            this.chkbx_btn2_enabled.AutoSize = true;
            this.chkbx_btn2_enabled.Location = new System.Drawing.Point(6, 19);
            this.chkbx_btn2_enabled.Name = "chkbx_btn2_enabled";
            this.chkbx_btn2_enabled.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_btn2_enabled.Size = new System.Drawing.Size(79, 17);
            this.chkbx_btn2_enabled.TabIndex = 26;
            this.chkbx_btn2_enabled.Text = "Use Button";
            this.chkbx_btn2_enabled.UseVisualStyleBackColor = false;
            this.chkbx_btn2_enabled.UseWaitCursor = true;
            this.chkbx_btn2_enabled.CheckedChanged += new System.EventHandler(this.chkbx_btn2_enabled_CheckedChanged);
            // 
            // gbx_btn1
            // 
            this.gbx_btn1.Controls.Add(this.txt_btn1_title);
            this.gbx_btn1.Controls.Add(this.lbl_btn1_title);
            this.gbx_btn1.Controls.Add(this.chkbx_btn1_enabled);
            this.gbx_btn1.Location = new System.Drawing.Point(6, 53);
            this.gbx_btn1.Name = "gbx_btn1";
            this.gbx_btn1.Size = new System.Drawing.Size(350, 70);
            this.gbx_btn1.TabIndex = 27;
            this.gbx_btn1.TabStop = false;
            this.gbx_btn1.Text = "Custom Button 1";
            // 
            // txt_btn1_title
            // 
            this.txt_btn1_title.Enabled = false;
            this.txt_btn1_title.Location = new System.Drawing.Point(42, 42);
            this.txt_btn1_title.Name = "txt_btn1_title";
            this.txt_btn1_title.Size = new System.Drawing.Size(302, 20);
            this.txt_btn1_title.TabIndex = 18;
            this.txt_btn1_title.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_btn1_title
            // 
            this.lbl_btn1_title.AutoSize = true;
            this.lbl_btn1_title.Location = new System.Drawing.Point(6, 45);
            this.lbl_btn1_title.Name = "lbl_btn1_title";
            this.lbl_btn1_title.Size = new System.Drawing.Size(36, 13);
            this.lbl_btn1_title.TabIndex = 17;
            this.lbl_btn1_title.Text = "Label:";
            // 
            // chkbx_btn1_enabled
            // 
            this.chkbx_btn1_enabled.AutoSize = true;
            this.chkbx_btn1_enabled.Location = new System.Drawing.Point(6, 19);
            this.chkbx_btn1_enabled.Name = "chkbx_btn1_enabled";
            this.chkbx_btn1_enabled.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_btn1_enabled.Size = new System.Drawing.Size(79, 17);
            this.chkbx_btn1_enabled.TabIndex = 25;
            this.chkbx_btn1_enabled.Text = "Use Button";
            this.chkbx_btn1_enabled.UseVisualStyleBackColor = false;
            this.chkbx_btn1_enabled.CheckedChanged += new System.EventHandler(this.chkbx_btn1_enabled_CheckedChanged);
            // 
            // chkbx_is_doorstation
            // 
            this.chkbx_is_doorstation.AutoSize = true;
            this.chkbx_is_doorstation.Location = new System.Drawing.Point(12, 21);
            this.chkbx_is_doorstation.Name = "chkbx_is_doorstation";
            this.chkbx_is_doorstation.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_is_doorstation.Size = new System.Drawing.Size(91, 17);
            this.chkbx_is_doorstation.TabIndex = 16;
            this.chkbx_is_doorstation.Text = "Is Doorstation";
            this.chkbx_is_doorstation.UseVisualStyleBackColor = false;
            this.chkbx_is_doorstation.CheckedChanged += new System.EventHandler(this.chkbx_is_doorstation_CheckedChanged);
            // 
            // txt_password
            // 
            this.txt_password.Location = new System.Drawing.Point(73, 71);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new System.Drawing.Size(283, 20);
            this.txt_password.TabIndex = 6;
            this.txt_password.TextChanged += new System.EventHandler(this.ExDeviceInfoForm_InfoChanged);
            // 
            // lbl_password
            // 
            this.lbl_password.AutoSize = true;
            this.lbl_password.Location = new System.Drawing.Point(7, 74);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(56, 13);
            this.lbl_password.TabIndex = 5;
            this.lbl_password.Text = "Password:";
            this.lbl_password.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gbx_sip_dev_info
            // 
            this.gbx_sip_dev_info.Controls.Add(this.txt_sip_aor);
            this.gbx_sip_dev_info.Controls.Add(this.lbl_caller_id);
            this.gbx_sip_dev_info.Controls.Add(this.txt_caller_id);
            this.gbx_sip_dev_info.Controls.Add(this.txt_password);
            this.gbx_sip_dev_info.Controls.Add(this.lbl_sip_aor);
            this.gbx_sip_dev_info.Controls.Add(this.lbl_password);
            this.gbx_sip_dev_info.Location = new System.Drawing.Point(5, 7);
            this.gbx_sip_dev_info.Name = "gbx_sip_dev_info";
            this.gbx_sip_dev_info.Size = new System.Drawing.Size(362, 98);
            this.gbx_sip_dev_info.TabIndex = 0;
            this.gbx_sip_dev_info.TabStop = false;
            this.gbx_sip_dev_info.Text = "Sip Device Info";
            // 
            // chkbx_is_mobile
            // 
            this.chkbx_is_mobile.AutoSize = true;
            this.chkbx_is_mobile.Enabled = false;
            this.chkbx_is_mobile.Location = new System.Drawing.Point(639, 232);
            this.chkbx_is_mobile.Name = "chkbx_is_mobile";
            this.chkbx_is_mobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkbx_is_mobile.Size = new System.Drawing.Size(93, 17);
            this.chkbx_is_mobile.TabIndex = 32;
            this.chkbx_is_mobile.TabStop = false;
            this.chkbx_is_mobile.Text = "Is Mobile User";
            this.chkbx_is_mobile.UseVisualStyleBackColor = false;
            // 
            // ExDeviceInfoForm
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(744, 266);
            this.Controls.Add(this.chkbx_is_mobile);
            this.Controls.Add(this.gbx_sip_dev_info);
            this.Controls.Add(this.gbx_cust_btn_info);
            this.Controls.Add(this.gbx_camera_info);
            this.Controls.Add(this.chkbx_exclude_from_nav);
            this.Controls.Add(this.lbl_required_fields);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExDeviceInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit External Device Info";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExDeviceInfoForm_FormClosing);
            this.gbx_camera_info.ResumeLayout(false);
            this.gbx_camera_info.PerformLayout();
            this.gbx_cust_btn_info.ResumeLayout(false);
            this.gbx_cust_btn_info.PerformLayout();
            this.gbx_btn2.ResumeLayout(false);
            this.gbx_btn2.PerformLayout();
            this.gbx_btn1.ResumeLayout(false);
            this.gbx_btn1.PerformLayout();
            this.gbx_sip_dev_info.ResumeLayout(false);
            this.gbx_sip_dev_info.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
