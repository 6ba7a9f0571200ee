// The camera's properties page (Driver.PropertiesControl): the camera's address, ports, HTTPS,
// authentication, public access, aspect ratio, defaults, the *Changed events and the
// DiagnosticsHandler tests.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace camera
{
	/// <summary>
	/// The camera's Properties page. Address and ports go to the driver with Set, credentials with
	/// their own Set, check boxes and lists as soon as they change. Test tries the chosen image mode
	/// with the current settings through a DiagnosticsHandler.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private readonly Driver driver;
		private DiagnosticsHandler diagnostics;
		// True while the fields are being filled from the driver, so nothing is sent back.
		private bool loading;

		private IContainer components;
		private Label addressLabel;
		private TextBox addressTextBox;
		private Label httpPortLabel;
		private TextBox httpPortTextBox;
		private Label httpsPortLabel;
		private TextBox httpsPortTextBox;
		private CheckBox useHttpsCheckBox;
		private Label rtspPortLabel;
		private TextBox rtspPortTextBox;
		private Button setAddressButton;
		private CheckBox authRequiredCheckBox;
		private Label authTypeLabel;
		private ComboBox authTypeComboBox;
		private Label usernameLabel;
		private TextBox usernameTextBox;
		private Label passwordLabel;
		private TextBox passwordTextBox;
		private Button setCredentialsButton;
		private CheckBox publiclyAccessibleCheckBox;
		private Label aspectRatioLabel;
		private ComboBox aspectRatioComboBox;
		private Button useDefaultsButton;
		private GroupBox testGroupBox;
		private ComboBox testModeComboBox;
		private Button testButton;
		private Label testUrlLabel;
		private Label testStatusLabel;

		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			this.driver = driver;

			driver.GetCameraProperties();
			driver.GetCameraCapabilities();
			LoadFromDriver();

			driver.AddressChanged += OnAddressChanged;
			driver.HttpPortChanged += OnHttpPortChanged;
			driver.HttpsPortChanged += OnHttpsPortChanged;
			driver.RtspPortChanged += OnRtspPortChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				driver.AddressChanged -= OnAddressChanged;
				driver.HttpPortChanged -= OnHttpPortChanged;
				driver.HttpsPortChanged -= OnHttpsPortChanged;
				driver.RtspPortChanged -= OnRtspPortChanged;
				if (diagnostics != null)
				{
					diagnostics.StatusReceived -= OnTestStatus;
					diagnostics.TestCompleted -= OnTestCompleted;
					diagnostics.CancelTest();
				}
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void LoadFromDriver()
		{
			loading = true;
			addressTextBox.Text = driver.Address;
			addressTextBox.ReadOnly = driver.AddressReadonly;
			httpPortTextBox.Text = driver.HttpPort.ToString();
			httpPortTextBox.ReadOnly = driver.HttpPortReadonly;
			httpsPortTextBox.Text = driver.HttpsPort.ToString();
			httpsPortTextBox.ReadOnly = driver.HttpsPortReadonly;
			useHttpsCheckBox.Checked = driver.UseHttps;
			useHttpsCheckBox.Enabled = !driver.UseHttpsReadonly;
			rtspPortTextBox.Text = driver.RtspPort.ToString();
			authRequiredCheckBox.Checked = driver.AuthRequired;
			authTypeComboBox.SelectedIndex = (driver.CamAuthType == AuthType.Basic) ? 0 : 1;
			usernameTextBox.Text = driver.Username;
			passwordTextBox.Text = driver.Password;
			publiclyAccessibleCheckBox.Checked = driver.PubliclyAccessible;

			aspectRatioComboBox.Items.Clear();
			aspectRatioComboBox.Items.AddRange(driver.AspectRatiosList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			aspectRatioComboBox.SelectedItem = driver.AspectRatio;

			// Only the modes the camera reports can be tested.
			testModeComboBox.Items.Clear();
			foreach (ImageMode mode in new ImageMode[] { ImageMode.Snapshot, ImageMode.Mjpeg, ImageMode.H264, ImageMode.H264I })
			{
				if ((driver.ImageModes & (uint)mode) != 0)
					testModeComboBox.Items.Add(mode);
			}
			if (testModeComboBox.Items.Count > 0)
				testModeComboBox.SelectedIndex = 0;
			testGroupBox.Enabled = testModeComboBox.Items.Count > 0;
			testUrlLabel.Visible = driver.ShowTestUrl;
			UpdateAuthFields();
			loading = false;
		}

		private void UpdateAuthFields()
		{
			authTypeComboBox.Enabled = authRequiredCheckBox.Checked;
			usernameTextBox.Enabled = authRequiredCheckBox.Checked;
			passwordTextBox.Enabled = authRequiredCheckBox.Checked;
			setCredentialsButton.Enabled = authRequiredCheckBox.Checked;
		}

		#region Driver events (any thread)

		private void OnAddressChanged(string address)
		{
			RunOnUI(delegate { addressTextBox.Text = address; });
		}

		private void OnHttpPortChanged(int port)
		{
			RunOnUI(delegate { httpPortTextBox.Text = port.ToString(); });
		}

		private void OnHttpsPortChanged(int port)
		{
			RunOnUI(delegate { httpsPortTextBox.Text = port.ToString(); });
		}

		private void OnRtspPortChanged(int port)
		{
			RunOnUI(delegate { rtspPortTextBox.Text = port.ToString(); });
		}

		private void RunOnUI(MethodInvoker action)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
				BeginInvoke(action);
			else
				action();
		}

		#endregion

		#region Page events

		private void setAddressButton_Click(object sender, EventArgs e)
		{
			if (addressTextBox.Text != driver.Address)
				driver.Address = addressTextBox.Text;
			SetPort(httpPortTextBox, driver.HttpPort, delegate(int port) { driver.HttpPort = port; });
			SetPort(httpsPortTextBox, driver.HttpsPort, delegate(int port) { driver.HttpsPort = port; });
			SetPort(rtspPortTextBox, driver.RtspPort, delegate(int port) { driver.RtspPort = port; });
		}

		// A port that is not a number from 1 to 65535 is put back to the driver's value.
		private void SetPort(TextBox box, int current, Action<int> apply)
		{
			int port;
			if (int.TryParse(box.Text.Trim(), out port) && port > 0 && port <= 65535)
			{
				if (port != current)
					apply(port);
			}
			else
			{
				box.Text = current.ToString();
			}
		}

		private void useHttpsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!loading)
				driver.UseHttps = useHttpsCheckBox.Checked;
		}

		private void authRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateAuthFields();
			if (!loading)
				driver.AuthRequired = authRequiredCheckBox.Checked;
		}

		private void authTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!loading)
				driver.CamAuthType = Driver.GetAuthTypeFromIndex(authTypeComboBox.SelectedIndex);
		}

		private void setCredentialsButton_Click(object sender, EventArgs e)
		{
			if (usernameTextBox.Text != driver.Username)
				driver.Username = usernameTextBox.Text;
			if (passwordTextBox.Text != driver.Password)
				driver.Password = passwordTextBox.Text;
		}

		private void publiclyAccessibleCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!loading)
				driver.PubliclyAccessible = publiclyAccessibleCheckBox.Checked;
		}

		private void aspectRatioComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!loading && aspectRatioComboBox.SelectedItem != null)
				driver.AspectRatio = aspectRatioComboBox.SelectedItem.ToString();
		}

		private void useDefaultsButton_Click(object sender, EventArgs e)
		{
			driver.SendUseDefaultsCommand();
			driver.GetCameraProperties();
			LoadFromDriver();
		}

		private void testButton_Click(object sender, EventArgs e)
		{
			if (testModeComboBox.SelectedItem == null)
				return;
			ImageMode mode = (ImageMode)testModeComboBox.SelectedItem;
			string url = TestUrl(mode);
			testUrlLabel.Text = url;

			if (diagnostics == null)
			{
				diagnostics = new DiagnosticsHandler(driver);
				diagnostics.StatusReceived += OnTestStatus;
				diagnostics.TestCompleted += OnTestCompleted;
			}
			diagnostics.CancelTest();
			if (diagnostics.TestImageMode(mode, url, driver.AuthRequired, driver.CamAuthType, driver.Username, driver.Password))
				testButton.Enabled = false;
		}

		// The URLs the control page streams from (ControlControlCamera), at 640x480.
		private string TestUrl(ImageMode mode)
		{
			int x = ControlControlCamera.getResolutionX(ImageResolution.Res_640x480);
			int y = ControlControlCamera.getResolutionY(ImageResolution.Res_640x480);
			string http = (driver.UseHttps ? "https://" : "http://") + driver.Address + ":" + (driver.UseHttps ? driver.HttpsPort : driver.HttpPort) + "/";
			switch (mode)
			{
				case ImageMode.Snapshot:
					return http + driver.GetSnapshotQueryString(x, y);
				case ImageMode.Mjpeg:
					return http + driver.GetMjpegQueryString(x, y, 5.0F);
				default:
					if (driver.UseHttpForH264)
						return http + driver.GetRtspH264QueryString(x, y, 20.0F);
					return "rtsp://" + driver.Address + ":" + driver.RtspPort + "/" + driver.GetRtspH264QueryString(x, y, 20.0F);
			}
		}

		private void OnTestStatus(CameraStatus status, string message)
		{
			RunOnUI(delegate { testStatusLabel.Text = message; });
		}

		private void OnTestCompleted(bool completed, bool status)
		{
			RunOnUI(delegate
			{
				testButton.Enabled = true;
				if (completed)
					testStatusLabel.Text = status ? "Test succeeded." : "Test failed.";
			});
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.addressLabel = new System.Windows.Forms.Label();
			this.addressTextBox = new System.Windows.Forms.TextBox();
			this.httpPortLabel = new System.Windows.Forms.Label();
			this.httpPortTextBox = new System.Windows.Forms.TextBox();
			this.httpsPortLabel = new System.Windows.Forms.Label();
			this.httpsPortTextBox = new System.Windows.Forms.TextBox();
			this.useHttpsCheckBox = new System.Windows.Forms.CheckBox();
			this.rtspPortLabel = new System.Windows.Forms.Label();
			this.rtspPortTextBox = new System.Windows.Forms.TextBox();
			this.setAddressButton = new System.Windows.Forms.Button();
			this.authRequiredCheckBox = new System.Windows.Forms.CheckBox();
			this.authTypeLabel = new System.Windows.Forms.Label();
			this.authTypeComboBox = new System.Windows.Forms.ComboBox();
			this.usernameLabel = new System.Windows.Forms.Label();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.setCredentialsButton = new System.Windows.Forms.Button();
			this.publiclyAccessibleCheckBox = new System.Windows.Forms.CheckBox();
			this.aspectRatioLabel = new System.Windows.Forms.Label();
			this.aspectRatioComboBox = new System.Windows.Forms.ComboBox();
			this.useDefaultsButton = new System.Windows.Forms.Button();
			this.testGroupBox = new System.Windows.Forms.GroupBox();
			this.testModeComboBox = new System.Windows.Forms.ComboBox();
			this.testButton = new System.Windows.Forms.Button();
			this.testUrlLabel = new System.Windows.Forms.Label();
			this.testStatusLabel = new System.Windows.Forms.Label();
			this.testGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// addressLabel
			// 
			this.addressLabel.AutoSize = true;
			this.addressLabel.Location = new System.Drawing.Point(12, 15);
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Text = "Address:";
			// 
			// addressTextBox
			// 
			this.addressTextBox.Location = new System.Drawing.Point(110, 12);
			this.addressTextBox.Name = "addressTextBox";
			this.addressTextBox.Size = new System.Drawing.Size(200, 20);
			this.addressTextBox.TabIndex = 0;
			// 
			// httpPortLabel
			// 
			this.httpPortLabel.AutoSize = true;
			this.httpPortLabel.Location = new System.Drawing.Point(12, 41);
			this.httpPortLabel.Name = "httpPortLabel";
			this.httpPortLabel.Text = "HTTP Port:";
			// 
			// httpPortTextBox
			// 
			this.httpPortTextBox.Location = new System.Drawing.Point(110, 38);
			this.httpPortTextBox.Name = "httpPortTextBox";
			this.httpPortTextBox.Size = new System.Drawing.Size(60, 20);
			this.httpPortTextBox.TabIndex = 1;
			// 
			// httpsPortLabel
			// 
			this.httpsPortLabel.AutoSize = true;
			this.httpsPortLabel.Location = new System.Drawing.Point(12, 67);
			this.httpsPortLabel.Name = "httpsPortLabel";
			this.httpsPortLabel.Text = "HTTPS Port:";
			// 
			// httpsPortTextBox
			// 
			this.httpsPortTextBox.Location = new System.Drawing.Point(110, 64);
			this.httpsPortTextBox.Name = "httpsPortTextBox";
			this.httpsPortTextBox.Size = new System.Drawing.Size(60, 20);
			this.httpsPortTextBox.TabIndex = 2;
			// 
			// useHttpsCheckBox
			// 
			this.useHttpsCheckBox.AutoSize = true;
			this.useHttpsCheckBox.Location = new System.Drawing.Point(185, 66);
			this.useHttpsCheckBox.Name = "useHttpsCheckBox";
			this.useHttpsCheckBox.TabIndex = 3;
			this.useHttpsCheckBox.Text = "Use HTTPS";
			this.useHttpsCheckBox.CheckedChanged += new System.EventHandler(this.useHttpsCheckBox_CheckedChanged);
			// 
			// rtspPortLabel
			// 
			this.rtspPortLabel.AutoSize = true;
			this.rtspPortLabel.Location = new System.Drawing.Point(12, 93);
			this.rtspPortLabel.Name = "rtspPortLabel";
			this.rtspPortLabel.Text = "RTSP Port:";
			// 
			// rtspPortTextBox
			// 
			this.rtspPortTextBox.Location = new System.Drawing.Point(110, 90);
			this.rtspPortTextBox.Name = "rtspPortTextBox";
			this.rtspPortTextBox.Size = new System.Drawing.Size(60, 20);
			this.rtspPortTextBox.TabIndex = 4;
			// 
			// setAddressButton
			// 
			this.setAddressButton.Location = new System.Drawing.Point(320, 10);
			this.setAddressButton.Name = "setAddressButton";
			this.setAddressButton.Size = new System.Drawing.Size(60, 23);
			this.setAddressButton.TabIndex = 5;
			this.setAddressButton.Text = "Set";
			this.setAddressButton.UseVisualStyleBackColor = true;
			this.setAddressButton.Click += new System.EventHandler(this.setAddressButton_Click);
			// 
			// authRequiredCheckBox
			// 
			this.authRequiredCheckBox.AutoSize = true;
			this.authRequiredCheckBox.Location = new System.Drawing.Point(15, 126);
			this.authRequiredCheckBox.Name = "authRequiredCheckBox";
			this.authRequiredCheckBox.TabIndex = 6;
			this.authRequiredCheckBox.Text = "Authentication required";
			this.authRequiredCheckBox.CheckedChanged += new System.EventHandler(this.authRequiredCheckBox_CheckedChanged);
			// 
			// authTypeLabel
			// 
			this.authTypeLabel.AutoSize = true;
			this.authTypeLabel.Location = new System.Drawing.Point(12, 155);
			this.authTypeLabel.Name = "authTypeLabel";
			this.authTypeLabel.Text = "Authentication:";
			// 
			// authTypeComboBox
			// 
			this.authTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.authTypeComboBox.Items.AddRange(new object[] { "Basic", "Digest" });
			this.authTypeComboBox.Location = new System.Drawing.Point(110, 152);
			this.authTypeComboBox.Name = "authTypeComboBox";
			this.authTypeComboBox.Size = new System.Drawing.Size(100, 21);
			this.authTypeComboBox.TabIndex = 7;
			this.authTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.authTypeComboBox_SelectedIndexChanged);
			// 
			// usernameLabel
			// 
			this.usernameLabel.AutoSize = true;
			this.usernameLabel.Location = new System.Drawing.Point(12, 182);
			this.usernameLabel.Name = "usernameLabel";
			this.usernameLabel.Text = "Username:";
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.Location = new System.Drawing.Point(110, 179);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.Size = new System.Drawing.Size(200, 20);
			this.usernameTextBox.TabIndex = 8;
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(12, 208);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Text = "Password:";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(110, 205);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.Size = new System.Drawing.Size(200, 20);
			this.passwordTextBox.TabIndex = 9;
			this.passwordTextBox.UseSystemPasswordChar = true;
			// 
			// setCredentialsButton
			// 
			this.setCredentialsButton.Location = new System.Drawing.Point(320, 203);
			this.setCredentialsButton.Name = "setCredentialsButton";
			this.setCredentialsButton.Size = new System.Drawing.Size(60, 23);
			this.setCredentialsButton.TabIndex = 10;
			this.setCredentialsButton.Text = "Set";
			this.setCredentialsButton.UseVisualStyleBackColor = true;
			this.setCredentialsButton.Click += new System.EventHandler(this.setCredentialsButton_Click);
			// 
			// publiclyAccessibleCheckBox
			// 
			this.publiclyAccessibleCheckBox.AutoSize = true;
			this.publiclyAccessibleCheckBox.Location = new System.Drawing.Point(15, 240);
			this.publiclyAccessibleCheckBox.Name = "publiclyAccessibleCheckBox";
			this.publiclyAccessibleCheckBox.TabIndex = 11;
			this.publiclyAccessibleCheckBox.Text = "Publicly accessible";
			this.publiclyAccessibleCheckBox.CheckedChanged += new System.EventHandler(this.publiclyAccessibleCheckBox_CheckedChanged);
			// 
			// aspectRatioLabel
			// 
			this.aspectRatioLabel.AutoSize = true;
			this.aspectRatioLabel.Location = new System.Drawing.Point(12, 271);
			this.aspectRatioLabel.Name = "aspectRatioLabel";
			this.aspectRatioLabel.Text = "Aspect ratio:";
			// 
			// aspectRatioComboBox
			// 
			this.aspectRatioComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.aspectRatioComboBox.Location = new System.Drawing.Point(110, 268);
			this.aspectRatioComboBox.Name = "aspectRatioComboBox";
			this.aspectRatioComboBox.Size = new System.Drawing.Size(100, 21);
			this.aspectRatioComboBox.TabIndex = 12;
			this.aspectRatioComboBox.SelectedIndexChanged += new System.EventHandler(this.aspectRatioComboBox_SelectedIndexChanged);
			// 
			// useDefaultsButton
			// 
			this.useDefaultsButton.Location = new System.Drawing.Point(15, 302);
			this.useDefaultsButton.Name = "useDefaultsButton";
			this.useDefaultsButton.Size = new System.Drawing.Size(100, 23);
			this.useDefaultsButton.TabIndex = 13;
			this.useDefaultsButton.Text = "Use Defaults";
			this.useDefaultsButton.UseVisualStyleBackColor = true;
			this.useDefaultsButton.Click += new System.EventHandler(this.useDefaultsButton_Click);
			// 
			// testGroupBox
			// 
			this.testGroupBox.Controls.Add(this.testModeComboBox);
			this.testGroupBox.Controls.Add(this.testButton);
			this.testGroupBox.Controls.Add(this.testUrlLabel);
			this.testGroupBox.Controls.Add(this.testStatusLabel);
			this.testGroupBox.Location = new System.Drawing.Point(15, 338);
			this.testGroupBox.Name = "testGroupBox";
			this.testGroupBox.Size = new System.Drawing.Size(440, 100);
			this.testGroupBox.TabIndex = 14;
			this.testGroupBox.TabStop = false;
			this.testGroupBox.Text = "Test";
			// 
			// testModeComboBox
			// 
			this.testModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.testModeComboBox.Location = new System.Drawing.Point(10, 20);
			this.testModeComboBox.Name = "testModeComboBox";
			this.testModeComboBox.Size = new System.Drawing.Size(100, 21);
			this.testModeComboBox.TabIndex = 0;
			// 
			// testButton
			// 
			this.testButton.Location = new System.Drawing.Point(120, 19);
			this.testButton.Name = "testButton";
			this.testButton.Size = new System.Drawing.Size(75, 23);
			this.testButton.TabIndex = 1;
			this.testButton.Text = "Test";
			this.testButton.UseVisualStyleBackColor = true;
			this.testButton.Click += new System.EventHandler(this.testButton_Click);
			// 
			// testUrlLabel
			// 
			this.testUrlLabel.AutoEllipsis = true;
			this.testUrlLabel.Location = new System.Drawing.Point(10, 50);
			this.testUrlLabel.Name = "testUrlLabel";
			this.testUrlLabel.Size = new System.Drawing.Size(420, 18);
			// 
			// testStatusLabel
			// 
			this.testStatusLabel.AutoEllipsis = true;
			this.testStatusLabel.Location = new System.Drawing.Point(10, 72);
			this.testStatusLabel.Name = "testStatusLabel";
			this.testStatusLabel.Size = new System.Drawing.Size(420, 18);
			// 
			// PropertiesControl
			// 
			this.Controls.Add(this.addressLabel);
			this.Controls.Add(this.addressTextBox);
			this.Controls.Add(this.httpPortLabel);
			this.Controls.Add(this.httpPortTextBox);
			this.Controls.Add(this.httpsPortLabel);
			this.Controls.Add(this.httpsPortTextBox);
			this.Controls.Add(this.useHttpsCheckBox);
			this.Controls.Add(this.rtspPortLabel);
			this.Controls.Add(this.rtspPortTextBox);
			this.Controls.Add(this.setAddressButton);
			this.Controls.Add(this.authRequiredCheckBox);
			this.Controls.Add(this.authTypeLabel);
			this.Controls.Add(this.authTypeComboBox);
			this.Controls.Add(this.usernameLabel);
			this.Controls.Add(this.usernameTextBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.setCredentialsButton);
			this.Controls.Add(this.publiclyAccessibleCheckBox);
			this.Controls.Add(this.aspectRatioLabel);
			this.Controls.Add(this.aspectRatioComboBox);
			this.Controls.Add(this.useDefaultsButton);
			this.Controls.Add(this.testGroupBox);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(470, 450);
			this.testGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
