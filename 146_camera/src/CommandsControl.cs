/*
 * A panel of radio buttons lets the user pick one of ten camera commands. On load it asks the
 * driver for its properties and capabilities. It then wraps each Driver.Command in a command-info
 * object bound to its radio button (the preset one is also bound to a combo box) and registers
 * each in the base class's m_AllCommandsInfo. Finally it enables only the buttons the driver
 * reports support for. Every button click and preset change goes to RenewDisplay, which defers
 * entirely to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;

namespace camera
{
	public class CommandsControl : BaseCommandsControl
	{
		public CommandsControl(Driver driver)
		{
			// The driver is only stored here and first used in the Load handler, so it must be
			// usable by the time the control loads.
			InitializeComponent();

			this.driver = driver;
		}

		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			// These two driver calls run before the Has* flags and NumberPresets are read further
			// down in this handler, so keep them first.
			driver.GetCameraProperties();
			driver.GetCameraCapabilities();

			panLeftInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.PAN_LEFT), "Pan NAME left", panLeftRadioButton);
			panRightInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.PAN_RIGHT), "Pan NAME right", panRightRadioButton);
			panScanInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.PAN_SCAN), "Scan NAME left to right", panScanRadioButton);
			tiltUpInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.TILT_UP), "Tilt NAME up", tiltUpRadioButton);
			tiltDownInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.TILT_DOWN), "Tilt NAME down", tiltDownRadioButton);
			tiltScanInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.TILT_SCAN), "Scan NAME top to bottom", tiltScanRadioButton);
			zoomInInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.ZOOM_IN), "Zoom NAME in", zoomInRadioButton);
			zoomOutInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.ZOOM_OUT), "Zoom NAME out", zoomOutRadioButton);
			// Preset is the only dropdown-style entry: besides its radio button it is tied to
			// presetComboBox and given the extra "INDEX" argument, so the chosen preset number
			// belongs to the command.
			presetInfo = new BaseCommandInfoDropdown(CreateProxyCommand(Driver.Command.PRESET), "INDEX", "Move NAME to preset INTEGER", presetRadioButton, presetComboBox);
			homeInfo = new BaseCommandInfoSimple(CreateProxyCommand(Driver.Command.HOME), "Move NAME to home", homeRadioButton);
			

			// Keys are the enum names, for example "PAN_LEFT", which match the Tag strings the
			// designer code gives each radio button and the combo box.
			m_AllCommandsInfo[Driver.Command.PAN_LEFT.ToString()] = panLeftInfo;
			m_AllCommandsInfo[Driver.Command.PAN_RIGHT.ToString()] = panRightInfo;
			m_AllCommandsInfo[Driver.Command.PAN_SCAN.ToString()] = panScanInfo;
			m_AllCommandsInfo[Driver.Command.TILT_UP.ToString()] = tiltUpInfo;
			m_AllCommandsInfo[Driver.Command.TILT_DOWN.ToString()] = tiltDownInfo;
			m_AllCommandsInfo[Driver.Command.TILT_SCAN.ToString()] = tiltScanInfo;
			m_AllCommandsInfo[Driver.Command.ZOOM_IN.ToString()] = zoomInInfo;
			m_AllCommandsInfo[Driver.Command.ZOOM_OUT.ToString()] = zoomOutInfo;
			m_AllCommandsInfo[Driver.Command.PRESET.ToString()] = presetInfo;
			m_AllCommandsInfo[Driver.Command.HOME.ToString()] = homeInfo;

			// Paired buttons share one flag, so pan left and right are enabled or disabled
			// together, as are tilt up/down and zoom in/out.
			panLeftRadioButton.Enabled = driver.HasPan;
			panRightRadioButton.Enabled = driver.HasPan;
			panScanRadioButton.Enabled = driver.HasPanScan;
			tiltUpRadioButton.Enabled = driver.HasTilt;
			tiltDownRadioButton.Enabled = driver.HasTilt;
			tiltScanRadioButton.Enabled = driver.HasTiltScan;
			zoomInRadioButton.Enabled = driver.HasZoom;
			zoomOutRadioButton.Enabled = driver.HasZoom;
			homeRadioButton.Enabled = driver.HasHome;

			// The combo box lists 1-based preset numbers as text. For example, NumberPresets = 3
			// adds "1", "2", "3", and index 0 selects "1". With zero or fewer presets the list
			// stays empty and both preset controls are disabled.
			if (driver.NumberPresets > 0)
			{
				for (int i = 1; i <= driver.NumberPresets; i++)
				{
					presetComboBox.Items.Add(i.ToString());
				}

				presetRadioButton.Enabled = true;
				presetComboBox.Enabled = true;
				presetComboBox.SelectedIndex = 0;
			}
			else
			{
				presetRadioButton.Enabled = false;
				presetComboBox.Enabled = false;
			}
			
			// Home is the starting command, matching homeRadioButton being checked in the designer
			// code; the base class is then brought up to date.
			CurCommand = homeInfo;
			UpdateCommandsControlItem();

			// Set last, only after every command is registered and every control is enabled or
			// disabled.
			m_InitializationComplete = true;
		}


		private ProxyCommand CreateProxyCommand(Driver.Command InCommand)
		{
			// The enum's integer value and its name both go into the proxy, e.g.
			// Driver.Command.HOME yields (int)HOME and "HOME".
			return new ProxyCommand((int)InCommand, InCommand.ToString());
		}

		protected override void RenewDisplay(object sender, EventArgs e)
		{
			base.RenewDisplay(sender, e);
		}

		private Driver driver;
		private BaseCommandInfoSimple panLeftInfo;
		private BaseCommandInfoSimple panRightInfo;
		private BaseCommandInfoSimple panScanInfo;
		private BaseCommandInfoSimple tiltUpInfo;
		private BaseCommandInfoSimple tiltDownInfo;
		private BaseCommandInfoSimple tiltScanInfo;
		private BaseCommandInfoSimple zoomInInfo;
		private BaseCommandInfoSimple zoomOutInfo;
		private BaseCommandInfoSimple homeInfo;
		private BaseCommandInfoDropdown presetInfo;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.panLeftRadioButton = new System.Windows.Forms.RadioButton();
			this.panRightRadioButton = new System.Windows.Forms.RadioButton();
			this.panScanRadioButton = new System.Windows.Forms.RadioButton();
			this.tiltDownRadioButton = new System.Windows.Forms.RadioButton();
			this.tiltUpRadioButton = new System.Windows.Forms.RadioButton();
			this.tiltScanRadioButton = new System.Windows.Forms.RadioButton();
			this.zoomInRadioButton = new System.Windows.Forms.RadioButton();
			this.zoomOutRadioButton = new System.Windows.Forms.RadioButton();
			this.presetRadioButton = new System.Windows.Forms.RadioButton();
			this.homeRadioButton = new System.Windows.Forms.RadioButton();
			this.presetComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// panLeftRadioButton
			// 
			this.panLeftRadioButton.AutoSize = true;
			this.panLeftRadioButton.Location = new System.Drawing.Point(20, 17);
			this.panLeftRadioButton.Name = "panLeftRadioButton";
			this.panLeftRadioButton.Size = new System.Drawing.Size(65, 17);
			this.panLeftRadioButton.TabIndex = 0;
			this.panLeftRadioButton.TabStop = true;
			this.panLeftRadioButton.Tag = "PAN_LEFT";
			this.panLeftRadioButton.Text = "Pan Left";
			this.panLeftRadioButton.UseVisualStyleBackColor = true;
			this.panLeftRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// panRightRadioButton
			// 
			this.panRightRadioButton.AutoSize = true;
			this.panRightRadioButton.Location = new System.Drawing.Point(20, 40);
			this.panRightRadioButton.Name = "panRightRadioButton";
			this.panRightRadioButton.Size = new System.Drawing.Size(72, 17);
			this.panRightRadioButton.TabIndex = 1;
			this.panRightRadioButton.TabStop = true;
			this.panRightRadioButton.Tag = "PAN_RIGHT";
			this.panRightRadioButton.Text = "Pan Right";
			this.panRightRadioButton.UseVisualStyleBackColor = true;
			this.panRightRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// panScanRadioButton
			// 
			this.panScanRadioButton.AutoSize = true;
			this.panScanRadioButton.Location = new System.Drawing.Point(20, 63);
			this.panScanRadioButton.Name = "panScanRadioButton";
			this.panScanRadioButton.Size = new System.Drawing.Size(72, 17);
			this.panScanRadioButton.TabIndex = 2;
			this.panScanRadioButton.TabStop = true;
			this.panScanRadioButton.Tag = "PAN_SCAN";
			this.panScanRadioButton.Text = "Pan Scan";
			this.panScanRadioButton.UseVisualStyleBackColor = true;
			this.panScanRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// tiltDownRadioButton
			// 
			this.tiltDownRadioButton.AutoSize = true;
			this.tiltDownRadioButton.Location = new System.Drawing.Point(20, 109);
			this.tiltDownRadioButton.Name = "tiltDownRadioButton";
			this.tiltDownRadioButton.Size = new System.Drawing.Size(70, 17);
			this.tiltDownRadioButton.TabIndex = 4;
			this.tiltDownRadioButton.TabStop = true;
			this.tiltDownRadioButton.Tag = "TILT_DOWN";
			this.tiltDownRadioButton.Text = "Tilt Down";
			this.tiltDownRadioButton.UseVisualStyleBackColor = true;
			this.tiltDownRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// tiltUpRadioButton
			// 
			this.tiltUpRadioButton.AutoSize = true;
			this.tiltUpRadioButton.Location = new System.Drawing.Point(20, 86);
			this.tiltUpRadioButton.Name = "tiltUpRadioButton";
			this.tiltUpRadioButton.Size = new System.Drawing.Size(56, 17);
			this.tiltUpRadioButton.TabIndex = 3;
			this.tiltUpRadioButton.TabStop = true;
			this.tiltUpRadioButton.Tag = "TILT_UP";
			this.tiltUpRadioButton.Text = "Tilt Up";
			this.tiltUpRadioButton.UseVisualStyleBackColor = true;
			this.tiltUpRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// tiltScanRadioButton
			// 
			this.tiltScanRadioButton.AutoSize = true;
			this.tiltScanRadioButton.Location = new System.Drawing.Point(20, 132);
			this.tiltScanRadioButton.Name = "tiltScanRadioButton";
			this.tiltScanRadioButton.Size = new System.Drawing.Size(67, 17);
			this.tiltScanRadioButton.TabIndex = 5;
			this.tiltScanRadioButton.TabStop = true;
			this.tiltScanRadioButton.Tag = "TILT_SCAN";
			this.tiltScanRadioButton.Text = "Tilt Scan";
			this.tiltScanRadioButton.UseVisualStyleBackColor = true;
			this.tiltScanRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// zoomInRadioButton
			// 
			this.zoomInRadioButton.AutoSize = true;
			this.zoomInRadioButton.Location = new System.Drawing.Point(20, 155);
			this.zoomInRadioButton.Name = "zoomInRadioButton";
			this.zoomInRadioButton.Size = new System.Drawing.Size(64, 17);
			this.zoomInRadioButton.TabIndex = 6;
			this.zoomInRadioButton.TabStop = true;
			this.zoomInRadioButton.Tag = "ZOOM_IN";
			this.zoomInRadioButton.Text = "Zoom In";
			this.zoomInRadioButton.UseVisualStyleBackColor = true;
			this.zoomInRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// zoomOutRadioButton
			// 
			this.zoomOutRadioButton.AutoSize = true;
			this.zoomOutRadioButton.Location = new System.Drawing.Point(20, 178);
			this.zoomOutRadioButton.Name = "zoomOutRadioButton";
			this.zoomOutRadioButton.Size = new System.Drawing.Size(72, 17);
			this.zoomOutRadioButton.TabIndex = 7;
			this.zoomOutRadioButton.TabStop = true;
			this.zoomOutRadioButton.Tag = "ZOOM_OUT";
			this.zoomOutRadioButton.Text = "Zoom Out";
			this.zoomOutRadioButton.UseVisualStyleBackColor = true;
			this.zoomOutRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// presetRadioButton
			// 
			this.presetRadioButton.AutoSize = true;
			this.presetRadioButton.Location = new System.Drawing.Point(20, 201);
			this.presetRadioButton.Name = "presetRadioButton";
			this.presetRadioButton.Size = new System.Drawing.Size(55, 17);
			this.presetRadioButton.TabIndex = 8;
			this.presetRadioButton.TabStop = true;
			this.presetRadioButton.Tag = "PRESET";
			this.presetRadioButton.Text = "Preset";
			this.presetRadioButton.UseVisualStyleBackColor = true;
			this.presetRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// homeRadioButton
			// 
			this.homeRadioButton.AutoSize = true;
			this.homeRadioButton.Checked = true;
			this.homeRadioButton.Location = new System.Drawing.Point(20, 224);
			this.homeRadioButton.Name = "homeRadioButton";
			this.homeRadioButton.Size = new System.Drawing.Size(53, 17);
			this.homeRadioButton.TabIndex = 10;
			this.homeRadioButton.TabStop = true;
			this.homeRadioButton.Tag = "HOME";
			this.homeRadioButton.Text = "Home";
			this.homeRadioButton.UseVisualStyleBackColor = true;
			this.homeRadioButton.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// presetComboBox
			// 
			this.presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.presetComboBox.FormattingEnabled = true;
			this.presetComboBox.Location = new System.Drawing.Point(106, 201);
			this.presetComboBox.Name = "presetComboBox";
			this.presetComboBox.Size = new System.Drawing.Size(75, 21);
			this.presetComboBox.TabIndex = 9;
			this.presetComboBox.Tag = "PRESET";
			this.presetComboBox.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
			// 
			// CommandsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.presetComboBox);
			this.Controls.Add(this.homeRadioButton);
			this.Controls.Add(this.presetRadioButton);
			this.Controls.Add(this.zoomOutRadioButton);
			this.Controls.Add(this.zoomInRadioButton);
			this.Controls.Add(this.tiltScanRadioButton);
			this.Controls.Add(this.tiltUpRadioButton);
			this.Controls.Add(this.tiltDownRadioButton);
			this.Controls.Add(this.panScanRadioButton);
			this.Controls.Add(this.panRightRadioButton);
			this.Controls.Add(this.panLeftRadioButton);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(230, 264);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#endregion

		private IContainer components;
		private System.Windows.Forms.RadioButton panLeftRadioButton;
		private System.Windows.Forms.RadioButton panRightRadioButton;
		private System.Windows.Forms.RadioButton panScanRadioButton;
		private System.Windows.Forms.RadioButton tiltDownRadioButton;
		private System.Windows.Forms.RadioButton tiltUpRadioButton;
		private System.Windows.Forms.RadioButton tiltScanRadioButton;
		private System.Windows.Forms.RadioButton zoomInRadioButton;
		private System.Windows.Forms.RadioButton zoomOutRadioButton;
		private System.Windows.Forms.RadioButton presetRadioButton;
		private System.Windows.Forms.RadioButton homeRadioButton;
		private System.Windows.Forms.ComboBox presetComboBox;
	}
}
