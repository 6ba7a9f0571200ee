/*
 * A WinForms control that adjusts volume, treble, bass, balance and mute for one audio output at a
 * time through a Driver. On Load it subscribes to the driver's UpdateDisplay event, asks the
 * driver for output volumes, fills the combo with the speaker and stereo connections and selects
 * the first. The chosen OutputConnection is kept in a field. UpdateControlDisplay copies that
 * connection's values into the widgets while a flag stops the level and mute handlers from sending
 * commands. Each user action builds a DriverCommand whose OUTPUT parameter is the connection's
 * AudioBinding and hands its Data to DataToDriver; Dispose removes the event subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using Quasario.Common;
using Quasario.Common.Driver;

namespace dranetec
{
	/// <summary>
	/// Summary description for ControlControl.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set only by the constructors; every command and the display event go through this
		/// driver.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// With no driver, m_driver stays null, and Dispose checks for that case before
		/// unsubscribing.
		/// </summary>
		public ControlControl()
		{
			m_driver = null;
			InitializeComponent();
		}

		public ControlControl( Driver driver )
		{
			m_driver = driver;
			InitializeComponent();
		}

		/// <summary>
		/// The designer's component container is disposed here, and the UpdateDisplay subscription
		/// made in Load is removed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The driver's event holds a delegate to this control, so removing it stops the driver
			// from calling UpdateControlDisplay on a disposed control.
			if( disposing && m_driver != null )
			{
				m_driver.UpdateDisplay -= UpdateControlDisplay;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlControl));
			this.Stereo_textbox = new System.Windows.Forms.TextBox();
			this.Speaker_textbox = new System.Windows.Forms.TextBox();
			this.MuteToggleLabel = new System.Windows.Forms.Label();
			this.Mute_checkBox = new System.Windows.Forms.CheckBox();
			this.BalanceLabel = new System.Windows.Forms.Label();
			this.BalanceUpDown = new System.Windows.Forms.NumericUpDown();
			this.BassLabel = new System.Windows.Forms.Label();
			this.BassUpDown = new System.Windows.Forms.NumericUpDown();
			this.TrebleLabel = new System.Windows.Forms.Label();
			this.TrebleUpDown = new System.Windows.Forms.NumericUpDown();
			this.VolumeLabel = new System.Windows.Forms.Label();
			this.VolumeUpDown = new System.Windows.Forms.NumericUpDown();
			this.OutputCombo = new System.Windows.Forms.ComboBox();
			this.BalanceDownButton = new Quasario.Common.Driver.C4Button();
			this.BalanceUpButton = new Quasario.Common.Driver.C4Button();
			this.BassDownButton = new Quasario.Common.Driver.C4Button();
			this.BassUpButton = new Quasario.Common.Driver.C4Button();
			this.TrebleDownButton = new Quasario.Common.Driver.C4Button();
			this.TrebleUpButton = new Quasario.Common.Driver.C4Button();
			this.VolumeDownButton = new Quasario.Common.Driver.C4Button();
			this.VolumeUpButton = new Quasario.Common.Driver.C4Button();
			this.MuteToggleButton = new Quasario.Common.Driver.C4Button();
			((System.ComponentModel.ISupportInitialize)(this.BalanceUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BassUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TrebleUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VolumeUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// Stereo_textbox
			// 
			this.Stereo_textbox.Location = new System.Drawing.Point(48, 264);
			this.Stereo_textbox.Name = "Stereo_textbox";
			this.Stereo_textbox.ReadOnly = true;
			this.Stereo_textbox.Size = new System.Drawing.Size(48, 20);
			this.Stereo_textbox.TabIndex = 5;
			this.Stereo_textbox.Text = "-";
			this.Stereo_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Speaker_textbox
			// 
			this.Speaker_textbox.Location = new System.Drawing.Point(144, 264);
			this.Speaker_textbox.Name = "Speaker_textbox";
			this.Speaker_textbox.ReadOnly = true;
			this.Speaker_textbox.Size = new System.Drawing.Size(48, 20);
			this.Speaker_textbox.TabIndex = 8;
			this.Speaker_textbox.Text = "-";
			this.Speaker_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// MuteToggleLabel
			// 
			this.MuteToggleLabel.BackColor = System.Drawing.Color.Transparent;
			this.MuteToggleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MuteToggleLabel.Location = new System.Drawing.Point(184, 40);
			this.MuteToggleLabel.Name = "MuteToggleLabel";
			this.MuteToggleLabel.Size = new System.Drawing.Size(77, 23);
			this.MuteToggleLabel.TabIndex = 146;
			this.MuteToggleLabel.Text = "Mute Toggle";
			this.MuteToggleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Mute_checkBox
			// 
			this.Mute_checkBox.BackColor = System.Drawing.Color.Transparent;
			this.Mute_checkBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Mute_checkBox.Location = new System.Drawing.Point(280, 40);
			this.Mute_checkBox.Name = "Mute_checkBox";
			this.Mute_checkBox.Size = new System.Drawing.Size(96, 24);
			this.Mute_checkBox.TabIndex = 145;
			this.Mute_checkBox.Text = "Mute On/Off";
			this.Mute_checkBox.CheckedChanged += new System.EventHandler(this.Mute_checkBox_CheckedChanged);
			// 
			// BalanceLabel
			// 
			this.BalanceLabel.BackColor = System.Drawing.Color.Transparent;
			this.BalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BalanceLabel.Location = new System.Drawing.Point(392, 80);
			this.BalanceLabel.Name = "BalanceLabel";
			this.BalanceLabel.Size = new System.Drawing.Size(56, 16);
			this.BalanceLabel.TabIndex = 142;
			this.BalanceLabel.Text = "Balance";
			// 
			// BalanceUpDown
			// 
			this.BalanceUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BalanceUpDown.Location = new System.Drawing.Point(448, 80);
			this.BalanceUpDown.Name = "BalanceUpDown";
			this.BalanceUpDown.Size = new System.Drawing.Size(40, 20);
			this.BalanceUpDown.TabIndex = 141;
			this.BalanceUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BalanceUpDown_MouseUp);
			this.BalanceUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BalanceKeyUp);
			this.BalanceUpDown.Leave += new System.EventHandler(this.BalanceChanged);
			// 
			// BassLabel
			// 
			this.BassLabel.BackColor = System.Drawing.Color.Transparent;
			this.BassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BassLabel.Location = new System.Drawing.Point(272, 80);
			this.BassLabel.Name = "BassLabel";
			this.BassLabel.Size = new System.Drawing.Size(48, 16);
			this.BassLabel.TabIndex = 140;
			this.BassLabel.Text = "Bass";
			// 
			// BassUpDown
			// 
			this.BassUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BassUpDown.Location = new System.Drawing.Point(328, 80);
			this.BassUpDown.Name = "BassUpDown";
			this.BassUpDown.Size = new System.Drawing.Size(40, 20);
			this.BassUpDown.TabIndex = 139;
			this.BassUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BassUpDown_MouseUp);
			this.BassUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BassKeyUp);
			this.BassUpDown.Leave += new System.EventHandler(this.BassChanged);
			// 
			// TrebleLabel
			// 
			this.TrebleLabel.BackColor = System.Drawing.Color.Transparent;
			this.TrebleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TrebleLabel.Location = new System.Drawing.Point(144, 80);
			this.TrebleLabel.Name = "TrebleLabel";
			this.TrebleLabel.Size = new System.Drawing.Size(56, 23);
			this.TrebleLabel.TabIndex = 143;
			this.TrebleLabel.Text = "Treble";
			// 
			// TrebleUpDown
			// 
			this.TrebleUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TrebleUpDown.Location = new System.Drawing.Point(208, 80);
			this.TrebleUpDown.Name = "TrebleUpDown";
			this.TrebleUpDown.Size = new System.Drawing.Size(40, 20);
			this.TrebleUpDown.TabIndex = 138;
			this.TrebleUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrebleUpDown_MouseUp);
			this.TrebleUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrebleKeyUp);
			this.TrebleUpDown.Leave += new System.EventHandler(this.TrebleChanged);
			// 
			// VolumeLabel
			// 
			this.VolumeLabel.BackColor = System.Drawing.Color.Transparent;
			this.VolumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VolumeLabel.Location = new System.Drawing.Point(24, 80);
			this.VolumeLabel.Name = "VolumeLabel";
			this.VolumeLabel.Size = new System.Drawing.Size(48, 16);
			this.VolumeLabel.TabIndex = 137;
			this.VolumeLabel.Text = "Volume";
			// 
			// VolumeUpDown
			// 
			this.VolumeUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VolumeUpDown.Location = new System.Drawing.Point(80, 80);
			this.VolumeUpDown.Name = "VolumeUpDown";
			this.VolumeUpDown.Size = new System.Drawing.Size(40, 20);
			this.VolumeUpDown.TabIndex = 136;
			this.VolumeUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VolumeUpDown_MouseUp);
			this.VolumeUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VolumeKeyUp);
			this.VolumeUpDown.Leave += new System.EventHandler(this.VolumeChanged);
			// 
			// OutputCombo
			// 
			this.OutputCombo.Items.AddRange(new object[] {
                                                             "Speakers",
                                                             "Stereo"});
			this.OutputCombo.Location = new System.Drawing.Point(24, 40);
			this.OutputCombo.Name = "OutputCombo";
			this.OutputCombo.Size = new System.Drawing.Size(121, 21);
			this.OutputCombo.TabIndex = 135;
			this.OutputCombo.SelectedIndexChanged += new System.EventHandler(this.OutputCombo_SelectedIndexChanged);
			// 
			// BalanceDownButton
			// 
			this.BalanceDownButton.BackColor = System.Drawing.Color.Transparent;
			this.BalanceDownButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BalanceDownButton.Depress = ((System.Drawing.Image)(resources.GetObject("BalanceDownButton.Depress")));
			this.BalanceDownButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BalanceDownButton.Disabled")));
			this.BalanceDownButton.Hover = ((System.Drawing.Image)(resources.GetObject("BalanceDownButton.Hover")));
			this.BalanceDownButton.Location = new System.Drawing.Point(400, 136);
			this.BalanceDownButton.Name = "BalanceDownButton";
			this.BalanceDownButton.Normal = ((System.Drawing.Image)(resources.GetObject("BalanceDownButton.Normal")));
			this.BalanceDownButton.Selected = null;
			this.BalanceDownButton.Size = new System.Drawing.Size(32, 32);
			this.BalanceDownButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.BalanceDownButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.BalanceDownButton.TabIndex = 154;
			this.BalanceDownButton.Text = "button2";
			this.BalanceDownButton.Click += new System.EventHandler(this.BalanceDown);
			// 
			// BalanceUpButton
			// 
			this.BalanceUpButton.BackColor = System.Drawing.Color.Transparent;
			this.BalanceUpButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BalanceUpButton.Depress = ((System.Drawing.Image)(resources.GetObject("BalanceUpButton.Depress")));
			this.BalanceUpButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BalanceUpButton.Disabled")));
			this.BalanceUpButton.Hover = ((System.Drawing.Image)(resources.GetObject("BalanceUpButton.Hover")));
			this.BalanceUpButton.Location = new System.Drawing.Point(448, 136);
			this.BalanceUpButton.Name = "BalanceUpButton";
			this.BalanceUpButton.Normal = ((System.Drawing.Image)(resources.GetObject("BalanceUpButton.Normal")));
			this.BalanceUpButton.Selected = null;
			this.BalanceUpButton.Size = new System.Drawing.Size(32, 32);
			this.BalanceUpButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.BalanceUpButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.BalanceUpButton.TabIndex = 153;
			this.BalanceUpButton.Text = "button1";
			this.BalanceUpButton.Click += new System.EventHandler(this.BalanceUp);
			// 
			// BassDownButton
			// 
			this.BassDownButton.BackColor = System.Drawing.Color.Transparent;
			this.BassDownButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BassDownButton.Depress = ((System.Drawing.Image)(resources.GetObject("BassDownButton.Depress")));
			this.BassDownButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BassDownButton.Disabled")));
			this.BassDownButton.Hover = ((System.Drawing.Image)(resources.GetObject("BassDownButton.Hover")));
			this.BassDownButton.Location = new System.Drawing.Point(280, 136);
			this.BassDownButton.Name = "BassDownButton";
			this.BassDownButton.Normal = ((System.Drawing.Image)(resources.GetObject("BassDownButton.Normal")));
			this.BassDownButton.Selected = null;
			this.BassDownButton.Size = new System.Drawing.Size(32, 32);
			this.BassDownButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.BassDownButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.BassDownButton.TabIndex = 152;
			this.BassDownButton.Text = "button2";
			this.BassDownButton.Click += new System.EventHandler(this.BassDown);
			// 
			// BassUpButton
			// 
			this.BassUpButton.BackColor = System.Drawing.Color.Transparent;
			this.BassUpButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BassUpButton.Depress = ((System.Drawing.Image)(resources.GetObject("BassUpButton.Depress")));
			this.BassUpButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BassUpButton.Disabled")));
			this.BassUpButton.Hover = ((System.Drawing.Image)(resources.GetObject("BassUpButton.Hover")));
			this.BassUpButton.Location = new System.Drawing.Point(328, 136);
			this.BassUpButton.Name = "BassUpButton";
			this.BassUpButton.Normal = ((System.Drawing.Image)(resources.GetObject("BassUpButton.Normal")));
			this.BassUpButton.Selected = null;
			this.BassUpButton.Size = new System.Drawing.Size(32, 32);
			this.BassUpButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.BassUpButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.BassUpButton.TabIndex = 151;
			this.BassUpButton.Text = "button1";
			this.BassUpButton.Click += new System.EventHandler(this.BassUp);
			// 
			// TrebleDownButton
			// 
			this.TrebleDownButton.BackColor = System.Drawing.Color.Transparent;
			this.TrebleDownButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.TrebleDownButton.Depress = ((System.Drawing.Image)(resources.GetObject("TrebleDownButton.Depress")));
			this.TrebleDownButton.Disabled = ((System.Drawing.Image)(resources.GetObject("TrebleDownButton.Disabled")));
			this.TrebleDownButton.Hover = ((System.Drawing.Image)(resources.GetObject("TrebleDownButton.Hover")));
			this.TrebleDownButton.Location = new System.Drawing.Point(160, 136);
			this.TrebleDownButton.Name = "TrebleDownButton";
			this.TrebleDownButton.Normal = ((System.Drawing.Image)(resources.GetObject("TrebleDownButton.Normal")));
			this.TrebleDownButton.Selected = null;
			this.TrebleDownButton.Size = new System.Drawing.Size(32, 32);
			this.TrebleDownButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.TrebleDownButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.TrebleDownButton.TabIndex = 150;
			this.TrebleDownButton.Click += new System.EventHandler(this.TrebleDown);
			// 
			// TrebleUpButton
			// 
			this.TrebleUpButton.BackColor = System.Drawing.Color.Transparent;
			this.TrebleUpButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.TrebleUpButton.Depress = ((System.Drawing.Image)(resources.GetObject("TrebleUpButton.Depress")));
			this.TrebleUpButton.Disabled = ((System.Drawing.Image)(resources.GetObject("TrebleUpButton.Disabled")));
			this.TrebleUpButton.Hover = ((System.Drawing.Image)(resources.GetObject("TrebleUpButton.Hover")));
			this.TrebleUpButton.Location = new System.Drawing.Point(208, 136);
			this.TrebleUpButton.Name = "TrebleUpButton";
			this.TrebleUpButton.Normal = ((System.Drawing.Image)(resources.GetObject("TrebleUpButton.Normal")));
			this.TrebleUpButton.Selected = null;
			this.TrebleUpButton.Size = new System.Drawing.Size(32, 32);
			this.TrebleUpButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.TrebleUpButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.TrebleUpButton.TabIndex = 149;
			this.TrebleUpButton.Click += new System.EventHandler(this.TrebleUp);
			// 
			// VolumeDownButton
			// 
			this.VolumeDownButton.BackColor = System.Drawing.Color.Transparent;
			this.VolumeDownButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.VolumeDownButton.Depress = ((System.Drawing.Image)(resources.GetObject("VolumeDownButton.Depress")));
			this.VolumeDownButton.Disabled = ((System.Drawing.Image)(resources.GetObject("VolumeDownButton.Disabled")));
			this.VolumeDownButton.Hover = ((System.Drawing.Image)(resources.GetObject("VolumeDownButton.Hover")));
			this.VolumeDownButton.Location = new System.Drawing.Point(40, 136);
			this.VolumeDownButton.Name = "VolumeDownButton";
			this.VolumeDownButton.Normal = ((System.Drawing.Image)(resources.GetObject("VolumeDownButton.Normal")));
			this.VolumeDownButton.Selected = null;
			this.VolumeDownButton.Size = new System.Drawing.Size(32, 32);
			this.VolumeDownButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.VolumeDownButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.VolumeDownButton.TabIndex = 148;
			this.VolumeDownButton.Text = "button2";
			this.VolumeDownButton.Click += new System.EventHandler(this.VolumeDown);
			// 
			// VolumeUpButton
			// 
			this.VolumeUpButton.BackColor = System.Drawing.Color.Transparent;
			this.VolumeUpButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.VolumeUpButton.Depress = ((System.Drawing.Image)(resources.GetObject("VolumeUpButton.Depress")));
			this.VolumeUpButton.Disabled = ((System.Drawing.Image)(resources.GetObject("VolumeUpButton.Disabled")));
			this.VolumeUpButton.Hover = ((System.Drawing.Image)(resources.GetObject("VolumeUpButton.Hover")));
			this.VolumeUpButton.Location = new System.Drawing.Point(88, 136);
			this.VolumeUpButton.Name = "VolumeUpButton";
			this.VolumeUpButton.Normal = ((System.Drawing.Image)(resources.GetObject("VolumeUpButton.Normal")));
			this.VolumeUpButton.Selected = null;
			this.VolumeUpButton.Size = new System.Drawing.Size(32, 32);
			this.VolumeUpButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.VolumeUpButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.VolumeUpButton.TabIndex = 147;
			this.VolumeUpButton.Text = "button1";
			this.VolumeUpButton.Click += new System.EventHandler(this.VolumeUp);
			// 
			// MuteToggleButton
			// 
			this.MuteToggleButton.BackColor = System.Drawing.Color.Transparent;
			this.MuteToggleButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.MuteToggleButton.Depress = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Depress")));
			this.MuteToggleButton.Disabled = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Disabled")));
			this.MuteToggleButton.Hover = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Hover")));
			this.MuteToggleButton.Image = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Image")));
			this.MuteToggleButton.Location = new System.Drawing.Point(160, 40);
			this.MuteToggleButton.Name = "MuteToggleButton";
			this.MuteToggleButton.Normal = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Normal")));
			this.MuteToggleButton.Selected = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Selected")));
			this.MuteToggleButton.Size = new System.Drawing.Size(24, 24);
			this.MuteToggleButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.MuteToggleButton.Style = Quasario.Common.Driver.C4Style.Push;
			this.MuteToggleButton.TabIndex = 155;
			this.MuteToggleButton.Tag = "";
			this.MuteToggleButton.Click += new System.EventHandler(this.MuteToggleButton_Click);
			// 
			// ControlControl
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.MuteToggleButton);
			this.Controls.Add(this.BalanceDownButton);
			this.Controls.Add(this.BalanceUpButton);
			this.Controls.Add(this.BassDownButton);
			this.Controls.Add(this.BassUpButton);
			this.Controls.Add(this.TrebleDownButton);
			this.Controls.Add(this.TrebleUpButton);
			this.Controls.Add(this.VolumeDownButton);
			this.Controls.Add(this.VolumeUpButton);
			this.Controls.Add(this.MuteToggleLabel);
			this.Controls.Add(this.Mute_checkBox);
			this.Controls.Add(this.BalanceLabel);
			this.Controls.Add(this.BalanceUpDown);
			this.Controls.Add(this.BassLabel);
			this.Controls.Add(this.BassUpDown);
			this.Controls.Add(this.TrebleLabel);
			this.Controls.Add(this.TrebleUpDown);
			this.Controls.Add(this.VolumeLabel);
			this.Controls.Add(this.VolumeUpDown);
			this.Controls.Add(this.OutputCombo);
			this.Controls.Add(this.Speaker_textbox);
			this.Controls.Add(this.Stereo_textbox);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(520, 200);
			this.Load += new System.EventHandler(this.Load_ControlControl);
			((System.ComponentModel.ISupportInitialize)(this.BalanceUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BassUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TrebleUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VolumeUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

        /// <summary>
        /// Null until Load selects an item. It also caches the last level each handler sent, and
        /// the Changed handlers compare against it so an unchanged value is not sent again.
        /// </summary>
        private OutputConnection m_CurrentOutputConnection;

        // Designer variables
        private System.Windows.Forms.TextBox Stereo_textbox;
        private System.Windows.Forms.TextBox Speaker_textbox;
        private Quasario.Common.Driver.C4Button MuteToggleButton;
        private System.Windows.Forms.Label MuteToggleLabel;
        private Quasario.Common.Driver.C4Button BalanceDownButton;
        private Quasario.Common.Driver.C4Button BalanceUpButton;
        private Quasario.Common.Driver.C4Button BassDownButton;
        private Quasario.Common.Driver.C4Button BassUpButton;
        private Quasario.Common.Driver.C4Button TrebleDownButton;
        private Quasario.Common.Driver.C4Button TrebleUpButton;
        private Quasario.Common.Driver.C4Button VolumeDownButton;
        private Quasario.Common.Driver.C4Button VolumeUpButton;
        private System.Windows.Forms.CheckBox Mute_checkBox;
        private System.Windows.Forms.Label BalanceLabel;
        private System.Windows.Forms.NumericUpDown BalanceUpDown;
        private System.Windows.Forms.Label BassLabel;
        private System.Windows.Forms.NumericUpDown BassUpDown;
        private System.Windows.Forms.Label TrebleLabel;
        private System.Windows.Forms.NumericUpDown TrebleUpDown;
        private System.Windows.Forms.Label VolumeLabel;
        private System.Windows.Forms.NumericUpDown VolumeUpDown;
        private System.Windows.Forms.ComboBox OutputCombo;
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Write-only switch for the twelve treble, bass and balance widgets together; volume and
        /// mute widgets are never touched here.
        /// </summary>
        private bool TrebleBassBalanceEnabled
        {
            set
            {
                TrebleLabel.Enabled = value;
                TrebleUpDown.Enabled = value;
                TrebleDownButton.Enabled = value;
                TrebleUpButton.Enabled = value;
                
                BassLabel.Enabled = value;
                BassUpDown.Enabled = value;
                BassDownButton.Enabled = value;
                BassUpButton.Enabled = value;
                
                BalanceLabel.Enabled = value;
                BalanceUpDown.Enabled = value;
                BalanceDownButton.Enabled = value;
                BalanceUpButton.Enabled = value;
            }
        }

        private void Load_ControlControl(object sender, EventArgs e)
        {
            // Until a connection is selected below, UpdateControlDisplay returns early, so display
            // events arriving during setup change nothing.
            m_driver.UpdateDisplay += UpdateControlDisplay;

            //Query the driver to give us info on the audio setup
            m_driver.GetOutputVolumes();
            // Replaces the designer's two string items with the driver's connection objects, so
            // SelectedItem can be cast to OutputConnection; the speaker connection is index 0 and
            // stereo index 1.
            OutputCombo.Items.Clear();
            OutputCombo.Items.Add(m_driver.SpeakerConnection);
            OutputCombo.Items.Add(m_driver.StereoConnection);

            // Speaker as default
            OutputCombo.SelectedIndex = 0;
            SetCurrentOutputConnection();                
        }

        private void SetCurrentOutputConnection()
        {
            // Reads the selected item, enables or disables treble, bass and balance from its
            // HasTrebleBassBalance, then refreshes every widget from its stored values.
            m_CurrentOutputConnection = OutputCombo.SelectedItem as OutputConnection;
            TrebleBassBalanceEnabled = m_CurrentOutputConnection.HasTrebleBassBalance;
            UpdateControlDisplay();
        }

        /// <summary>
        /// True only while UpdateControlDisplay writes into the widgets; the mute and level
        /// handlers test it so that reflecting state does not send commands back to the driver.
        /// </summary>
        private bool m_UpdatingScreen = false;
        private void UpdateControlDisplay()
        {
            // Driver updates that arrive before any connection is selected are ignored.
            if( m_CurrentOutputConnection == null )
            {
                return;
            }

            m_UpdatingScreen = true;

            // Mute State
            Mute_checkBox.Checked = m_CurrentOutputConnection.IsMuted;
            
            // Audio values
            VolumeUpDown.Value = m_CurrentOutputConnection.Volume;
            // Each assignment must fall within the NumericUpDown's Minimum to Maximum. The
            // designer leaves these at the default range of 0 to 100, and a value outside that
            // range throws.
            TrebleUpDown.Value = m_CurrentOutputConnection.Treble;
            BassUpDown.Value = m_CurrentOutputConnection.Bass;
            BalanceUpDown.Value = m_CurrentOutputConnection.Balance;

            m_UpdatingScreen = false;
        }

        private void OutputCombo_SelectedIndexChanged( object sender, EventArgs e )
        {
            SetCurrentOutputConnection();
        }

        private void MuteOn()
        {
            if( !m_UpdatingScreen )
            {
                // The OUTPUT parameter names the target output by its AudioBinding as an INTEGER
                // string; every command in this class carries it.
                DriverCommand dc = new DriverCommand((int)Command.MUTE_ON, Command.MUTE_ON.ToString(), "Mute On", true);
                dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                
                m_driver.DataToDriver( dc.Data );
            }
        }

        private void MuteOff()
        {
            if( !m_UpdatingScreen )
            {
                DriverCommand dc = new DriverCommand((int)Command.MUTE_OFF, Command.MUTE_OFF.ToString(), "Mute Off", true);
                dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

                m_driver.DataToDriver( dc.Data );
            }
        }

        private void MuteToggle()
        {
            if( !m_UpdatingScreen )
            {
                DriverCommand dc = new DriverCommand((int)Command.MUTE_TOGGLE, Command.MUTE_TOGGLE.ToString(), "Mute Toggle", true);
                dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                
                m_driver.DataToDriver( dc.Data );
            }
        }

        /// <summary>
        /// The check box sends an explicit on or off and the toggle button sends a toggle. Neither
        /// changes IsMuted locally, so the box shows the device state only after the next display
        /// update.
        /// </summary>
        private void Mute_checkBox_CheckedChanged( object sender, EventArgs e )
        {
            if ( Mute_checkBox.Checked )
            {
                MuteOn();
            }
            else
            {
                MuteOff();
            }
        }

        private void MuteToggleButton_Click(object sender, EventArgs e)
        {
            MuteToggle();
        }

        /// <summary>
        /// Reached from MouseUp, KeyUp and Leave. For example, with a cached 40 and the user typing
        /// 45, KeyUp sends LEVEL 45 and caches 45, and the later Leave finds them equal and sends
        /// nothing.
        /// </summary>
        private void VolumeChanged( object sender, EventArgs e )
        {
            if ( m_CurrentOutputConnection.Volume != VolumeUpDown.Value )
            {
                if ( !m_UpdatingScreen )
                {
                    DriverCommand dc = new DriverCommand((int)Command.SET_VOLUME_LEVEL, Command.SET_VOLUME_LEVEL.ToString(), "Set Volume", true);
                    dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                    // LEVEL is the box value as text, while the cache below stores the same value
                    // cast to int.
                    dc.AddStaticParameter( "LEVEL", "INTEGER", VolumeUpDown.Value.ToString() );

                    m_driver.DataToDriver( dc.Data );
                }
                
                // Updated even while m_UpdatingScreen is set, so the cache keeps tracking the box
                // and a later event does not resend a value that came from the driver.
                m_CurrentOutputConnection.Volume = (int)VolumeUpDown.Value;
            }
        }

        private void VolumeUpDown_MouseUp( object sender, MouseEventArgs e )
        {
            VolumeChanged( sender, e );
        }

        private void VolumeKeyUp( object sender, KeyEventArgs e )
        {
            VolumeChanged( sender, e );
        }

        /// <summary>
        /// Same compare, send and cache steps as VolumeChanged, applied to treble.
        /// </summary>
        private void TrebleChanged( object sender, EventArgs e )
        {
            if ( m_CurrentOutputConnection.Treble != TrebleUpDown.Value )
            {
                if ( !m_UpdatingScreen )
                {
                    DriverCommand dc = new DriverCommand((int)Command.SET_TREBLE_LEVEL, Command.SET_TREBLE_LEVEL.ToString(), "Set Treble", true);
                    dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                    dc.AddStaticParameter( "LEVEL", "INTEGER", TrebleUpDown.Value.ToString() );

                    m_driver.DataToDriver( dc.Data );
                }
                
                m_CurrentOutputConnection.Treble = (int)TrebleUpDown.Value;
            }
        }

        private void TrebleUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            TrebleChanged( sender, e );
        }

        private void TrebleKeyUp( object sender, KeyEventArgs e )
        {
            TrebleChanged( sender, e );
        }

        /// <summary>
        /// Same compare, send and cache steps as VolumeChanged, applied to bass.
        /// </summary>
        private void BassChanged( object sender, EventArgs e )
        {
            if ( m_CurrentOutputConnection.Bass != BassUpDown.Value )
            {
                if ( !m_UpdatingScreen )
                {
                    DriverCommand dc = new DriverCommand( (int)Command.SET_BASS_LEVEL, Command.SET_BASS_LEVEL.ToString(), "Set Bass", true);
                    dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                    dc.AddStaticParameter( "LEVEL", "INTEGER", BassUpDown.Value.ToString() );
                                        
                    m_driver.DataToDriver( dc.Data );
                }
                
                m_CurrentOutputConnection.Bass = (int)BassUpDown.Value;
            }
        }

        private void BassUpDown_MouseUp( object sender, MouseEventArgs e )
        {
            BassChanged( sender, e );
        }

        private void BassKeyUp( object sender, KeyEventArgs e )
        {
            BassChanged( sender, e );
        }

        /// <summary>
        /// Same compare, send and cache steps as VolumeChanged, applied to balance.
        /// </summary>
        private void BalanceChanged( object sender, EventArgs e )
        {
            if ( m_CurrentOutputConnection.Balance != BalanceUpDown.Value )
            {
                if ( !m_UpdatingScreen )
                {
                    DriverCommand dc = new DriverCommand( (int)Command.SET_BALANCE, Command.SET_BALANCE.ToString(), "Set Balance", true);
                    dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
                    dc.AddStaticParameter( "LEVEL", "INTEGER", BalanceUpDown.Value.ToString() );

                    m_driver.DataToDriver( dc.Data );
                }
                
                m_CurrentOutputConnection.Balance = (int)BalanceUpDown.Value;
            }
        }

        private void BalanceUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            BalanceChanged( sender, e );
        }

        private void BalanceKeyUp( object sender, KeyEventArgs e )
        {
            BalanceChanged( sender, e );
        }

        /// <summary>
        /// The pulse handlers send a one-step request with no LEVEL and change no cached value.
        /// They do not check m_UpdatingScreen, and the numbers shown change only when the driver
        /// raises UpdateDisplay.
        /// </summary>
        private void VolumeDown( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_VOL_DOWN, Command.PULSE_VOL_DOWN.ToString(), "Volume Down", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        private void VolumeUp( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_VOL_UP, Command.PULSE_VOL_UP.ToString(), "Volume Up", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        /// <summary>
        /// Disabled along with the other treble widgets when the current connection lacks
        /// HasTrebleBassBalance.
        /// </summary>
        private void TrebleDown( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_TREBLE_DOWN, Command.PULSE_TREBLE_DOWN.ToString(), "Treble Down", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        private void TrebleUp( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_TREBLE_UP, Command.PULSE_TREBLE_UP.ToString(), "Treble Up", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        /// <summary>
        /// Disabled along with the other bass widgets when the current connection lacks
        /// HasTrebleBassBalance.
        /// </summary>
        private void BassDown( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_BASS_DOWN, Command.PULSE_BASS_DOWN.ToString(), "Bass Down", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        private void BassUp( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_BASS_UP, Command.PULSE_BASS_UP.ToString(), "Bass Up", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );

            m_driver.DataToDriver( dc.Data );
        }

        /// <summary>
        /// Disabled along with the other balance widgets when the current connection lacks
        /// HasTrebleBassBalance.
        /// </summary>
        private void BalanceDown( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_BALANCE_DOWN, Command.PULSE_BALANCE_DOWN.ToString(), "Balance Down", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
            
            m_driver.DataToDriver( dc.Data );
        }

        private void BalanceUp( object sender, EventArgs e )
        {
            DriverCommand dc = new DriverCommand( (int)Command.PULSE_BALANCE_UP, Command.PULSE_BALANCE_UP.ToString(), "Balance Up", true);
            dc.AddStaticParameter( "OUTPUT", "INTEGER", m_CurrentOutputConnection.AudioBinding.ToString() );
            
            m_driver.DataToDriver( dc.Data );
        }

	}
}
