namespace tv
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using Quasario.Client.Settings;
	using Quasario.Common.Driver;

	public class VolumeDialog : SizeManagedForm
	{
		private readonly Driver m_driver;
		private Container components;
		private Label label3;
		private Label label1;
		private ComboBox listInputs;
		private C4Button buttonVolumeDown;
		private C4Button buttonVolumeUp;
		private NumericUpDown numericSound;
		private C4Button muteToggle;
		private C4Button loudnessOn;
		private C4Button muteOn;
		private C4Button loudnessOff;
		private C4Button muteOff;
		private C4Button loudnessToggle;
		private C4Button btnGo;

		public VolumeDialog()
		{
			m_driver = null;
			InitializeComponent();
		}

		public VolumeDialog(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				components?.Dispose ();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(VolumeDialog));
			this.label3 = new Label();
			this.label1 = new Label();
			this.muteToggle = new C4Button();
			this.loudnessOn = new C4Button();
			this.muteOn = new C4Button();
			this.loudnessOff = new C4Button();
			this.muteOff = new C4Button();
			this.listInputs = new ComboBox();
			this.buttonVolumeDown = new C4Button();
			this.buttonVolumeUp = new C4Button();
			this.numericSound = new NumericUpDown();
			this.btnGo = new C4Button();
			this.loudnessToggle = new C4Button();
			((ISupportInitialize)(this.numericSound)).BeginInit();
			this.SuspendLayout();
			//
			// label3
			//
			this.label3.BackColor = Color.Transparent;
			this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.label3.ForeColor = SystemColors.ControlText;
			this.label3.Image = ((Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new Point(52, 60);
			this.label3.Name = "label3";
			this.label3.Size = new Size(72, 24);
			this.label3.TabIndex = 57;
			//
			// label1
			//
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.label1.ForeColor = SystemColors.ControlText;
			this.label1.Image = ((Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new Point(52, 109);
			this.label1.Name = "label1";
			this.label1.Size = new Size(46, 24);
			this.label1.TabIndex = 58;
			//
			// muteToggle
			//
			this.muteToggle.BackColor = Color.Transparent;
			this.muteToggle.CheckAlign = ContentAlignment.MiddleCenter;
			this.muteToggle.Depress = ((Image)(resources.GetObject("muteToggle.Depress")));
			this.muteToggle.Disabled = ((Image)(resources.GetObject("muteToggle.Disabled")));
			this.muteToggle.FlatStyle = FlatStyle.Flat;
			this.muteToggle.ForeColor = Color.Transparent;
			this.muteToggle.Hover = ((Image)(resources.GetObject("muteToggle.Hover")));
			this.muteToggle.Location = new Point(149, 103);
			this.muteToggle.Name = "muteToggle";
			this.muteToggle.Normal = ((Image)(resources.GetObject("muteToggle.Normal")));
			this.muteToggle.Selected = ((Image)(resources.GetObject("muteToggle.Selected")));
			this.muteToggle.Size = new Size(91, 40);
			this.muteToggle.State = C4ButtonState.Normal;
			this.muteToggle.Style = C4Style.Normal;
			this.muteToggle.TabIndex = 59;
			this.muteToggle.Click += (this.muteToggle_Click);
			//
			// loudnessOn
			//
			this.loudnessOn.BackColor = Color.Transparent;
			this.loudnessOn.CheckAlign = ContentAlignment.MiddleCenter;
			this.loudnessOn.Depress = ((Image)(resources.GetObject("loudnessOn.Depress")));
			this.loudnessOn.Disabled = ((Image)(resources.GetObject("loudnessOn.Disabled")));
			this.loudnessOn.FlatStyle = FlatStyle.Flat;
			this.loudnessOn.ForeColor = Color.Transparent;
			this.loudnessOn.Hover = ((Image)(resources.GetObject("loudnessOn.Hover")));
			this.loudnessOn.Location = new Point(242, 53);
			this.loudnessOn.Name = "loudnessOn";
			this.loudnessOn.Normal = ((Image)(resources.GetObject("loudnessOn.Normal")));
			this.loudnessOn.Selected = ((Image)(resources.GetObject("loudnessOn.Selected")));
			this.loudnessOn.Size = new Size(77, 42);
			this.loudnessOn.State = C4ButtonState.Normal;
			this.loudnessOn.Style = C4Style.Normal;
			this.loudnessOn.TabIndex = 61;
			this.loudnessOn.Click += (this.loudnessOn_Click);
			//
			// muteOn
			//
			this.muteOn.BackColor = Color.Transparent;
			this.muteOn.CheckAlign = ContentAlignment.MiddleCenter;
			this.muteOn.Depress = ((Image)(resources.GetObject("muteOn.Depress")));
			this.muteOn.Disabled = ((Image)(resources.GetObject("muteOn.Disabled")));
			this.muteOn.FlatStyle = FlatStyle.Flat;
			this.muteOn.ForeColor = Color.Transparent;
			this.muteOn.Hover = ((Image)(resources.GetObject("muteOn.Hover")));
			this.muteOn.Location = new Point(242, 103);
			this.muteOn.Name = "muteOn";
			this.muteOn.Normal = ((Image)(resources.GetObject("muteOn.Normal")));
			this.muteOn.Selected = ((Image)(resources.GetObject("muteOn.Selected")));
			this.muteOn.Size = new Size(77, 40);
			this.muteOn.State = C4ButtonState.Normal;
			this.muteOn.Style = C4Style.Normal;
			this.muteOn.TabIndex = 62;
			this.muteOn.Click += (this.muteOn_Click);
			//
			// loudnessOff
			//
			this.loudnessOff.BackColor = Color.Transparent;
			this.loudnessOff.CheckAlign = ContentAlignment.MiddleCenter;
			this.loudnessOff.Depress = ((Image)(resources.GetObject("loudnessOff.Depress")));
			this.loudnessOff.Disabled = ((Image)(resources.GetObject("loudnessOff.Disabled")));
			this.loudnessOff.FlatStyle = FlatStyle.Flat;
			this.loudnessOff.ForeColor = Color.Transparent;
			this.loudnessOff.Hover = ((Image)(resources.GetObject("loudnessOff.Hover")));
			this.loudnessOff.Location = new Point(318, 53);
			this.loudnessOff.Name = "loudnessOff";
			this.loudnessOff.Normal = ((Image)(resources.GetObject("loudnessOff.Normal")));
			this.loudnessOff.Selected = ((Image)(resources.GetObject("loudnessOff.Selected")));
			this.loudnessOff.Size = new Size(77, 42);
			this.loudnessOff.State = C4ButtonState.Normal;
			this.loudnessOff.Style = C4Style.Normal;
			this.loudnessOff.TabIndex = 63;
			this.loudnessOff.Click += (this.loudnessOff_Click);
			//
			// muteOff
			//
			this.muteOff.BackColor = Color.Transparent;
			this.muteOff.CheckAlign = ContentAlignment.MiddleCenter;
			this.muteOff.Depress = ((Image)(resources.GetObject("muteOff.Depress")));
			this.muteOff.Disabled = ((Image)(resources.GetObject("muteOff.Disabled")));
			this.muteOff.FlatStyle = FlatStyle.Flat;
			this.muteOff.ForeColor = Color.Transparent;
			this.muteOff.Hover = ((Image)(resources.GetObject("muteOff.Hover")));
			this.muteOff.Location = new Point(318, 103);
			this.muteOff.Name = "muteOff";
			this.muteOff.Normal = ((Image)(resources.GetObject("muteOff.Normal")));
			this.muteOff.Selected = ((Image)(resources.GetObject("muteOff.Selected")));
			this.muteOff.Size = new Size(77, 40);
			this.muteOff.State = C4ButtonState.Normal;
			this.muteOff.Style = C4Style.Normal;
			this.muteOff.TabIndex = 64;
			this.muteOff.Click += (this.muteOff_Click);
			//
			// listInputs
			//
			this.listInputs.DropDownStyle = ComboBoxStyle.DropDownList;
			this.listInputs.ImeMode = ImeMode.On;
			this.listInputs.Items.AddRange(new object[] {
			"Bass",
			"Treble",
			"Balance"});
			this.listInputs.Location = new Point(52, 160);
			this.listInputs.Name = "listInputs";
			this.listInputs.Size = new Size(104, 23);
			this.listInputs.TabIndex = 65;
			this.listInputs.SelectedIndexChanged += (this.listInputs_SelectedIndexChanged);
			//
			// buttonVolumeDown
			//
			this.buttonVolumeDown.BackColor = Color.Transparent;
			this.buttonVolumeDown.CheckAlign = ContentAlignment.MiddleCenter;
			this.buttonVolumeDown.Depress = ((Image)(resources.GetObject("buttonVolumeDown.Depress")));
			this.buttonVolumeDown.Disabled = ((Image)(resources.GetObject("buttonVolumeDown.Disabled")));
			this.buttonVolumeDown.FlatStyle = FlatStyle.Flat;
			this.buttonVolumeDown.ForeColor = Color.Transparent;
			this.buttonVolumeDown.Hover = ((Image)(resources.GetObject("buttonVolumeDown.Hover")));
			this.buttonVolumeDown.Location = new Point(181, 183);
			this.buttonVolumeDown.Name = "buttonVolumeDown";
			this.buttonVolumeDown.Normal = ((Image)(resources.GetObject("buttonVolumeDown.Normal")));
			this.buttonVolumeDown.Selected = ((Image)(resources.GetObject("buttonVolumeDown.Selected")));
			this.buttonVolumeDown.Size = new Size(40, 32);
			this.buttonVolumeDown.State = C4ButtonState.Normal;
			this.buttonVolumeDown.Style = C4Style.Normal;
			this.buttonVolumeDown.TabIndex = 67;
			this.buttonVolumeDown.MouseUp += (this.buttonVolumeDown_MouseUp);
			this.buttonVolumeDown.MouseDown += (this.buttonVolumeDown_MouseDown);
			//
			// buttonVolumeUp
			//
			this.buttonVolumeUp.BackColor = Color.Transparent;
			this.buttonVolumeUp.CheckAlign = ContentAlignment.MiddleCenter;
			this.buttonVolumeUp.Depress = ((Image)(resources.GetObject("buttonVolumeUp.Depress")));
			this.buttonVolumeUp.Disabled = ((Image)(resources.GetObject("buttonVolumeUp.Disabled")));
			this.buttonVolumeUp.FlatStyle = FlatStyle.Flat;
			this.buttonVolumeUp.ForeColor = Color.Transparent;
			this.buttonVolumeUp.Hover = ((Image)(resources.GetObject("buttonVolumeUp.Hover")));
			this.buttonVolumeUp.Location = new Point(181, 148);
			this.buttonVolumeUp.Name = "buttonVolumeUp";
			this.buttonVolumeUp.Normal = ((Image)(resources.GetObject("buttonVolumeUp.Normal")));
			this.buttonVolumeUp.Selected = ((Image)(resources.GetObject("buttonVolumeUp.Selected")));
			this.buttonVolumeUp.Size = new Size(51, 35);
			this.buttonVolumeUp.State = C4ButtonState.Normal;
			this.buttonVolumeUp.Style = C4Style.Normal;
			this.buttonVolumeUp.TabIndex = 66;
			this.buttonVolumeUp.MouseUp += (this.buttonVolumeUp_MouseUp);
			this.buttonVolumeUp.MouseDown += (this.buttonVolumeUp_MouseDown);
			//
			// numericSound
			//
			this.numericSound.BorderStyle = BorderStyle.FixedSingle;
			this.numericSound.Location = new Point(248, 163);
			this.numericSound.Maximum = new Decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.numericSound.Minimum = new Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericSound.Name = "numericSound";
			this.numericSound.Size = new Size(48, 21);
			this.numericSound.TabIndex = 68;
			this.numericSound.Value = new Decimal(new int[] {
			1,
			0,
			0,
			0});
			//
			// btnGo
			//
			this.btnGo.BackColor = Color.Transparent;
			this.btnGo.CheckAlign = ContentAlignment.MiddleCenter;
			this.btnGo.Depress = ((Image)(resources.GetObject("btnGo.Depress")));
			this.btnGo.Disabled = ((Image)(resources.GetObject("btnGo.Disabled")));
			this.btnGo.FlatStyle = FlatStyle.Flat;
			this.btnGo.ForeColor = Color.Transparent;
			this.btnGo.Hover = ((Image)(resources.GetObject("btnGo.Hover")));
			this.btnGo.Location = new Point(312, 151);
			this.btnGo.Name = "btnGo";
			this.btnGo.Normal = ((Image)(resources.GetObject("btnGo.Normal")));
			this.btnGo.Selected = ((Image)(resources.GetObject("btnGo.Selected")));
			this.btnGo.Size = new Size(77, 44);
			this.btnGo.State = C4ButtonState.Normal;
			this.btnGo.Style = C4Style.Normal;
			this.btnGo.TabIndex = 69;
			this.btnGo.Click += (this.btnGo_Click);
			//
			// loudnessToggle
			//
			this.loudnessToggle.BackColor = Color.Transparent;
			this.loudnessToggle.CheckAlign = ContentAlignment.MiddleCenter;
			this.loudnessToggle.Depress = ((Image)(resources.GetObject("loudnessToggle.Depress")));
			this.loudnessToggle.Disabled = ((Image)(resources.GetObject("loudnessToggle.Disabled")));
			this.loudnessToggle.ForeColor = SystemColors.ControlText;
			this.loudnessToggle.Hover = ((Image)(resources.GetObject("loudnessToggle.Hover")));
			this.loudnessToggle.Location = new Point(152, 55);
			this.loudnessToggle.Name = "loudnessToggle";
			this.loudnessToggle.Normal = ((Image)(resources.GetObject("loudnessToggle.Normal")));
			this.loudnessToggle.Selected = ((Image)(resources.GetObject("loudnessToggle.Selected")));
			this.loudnessToggle.Size = new Size(96, 40);
			this.loudnessToggle.State = C4ButtonState.Normal;
			this.loudnessToggle.Style = C4Style.Normal;
			this.loudnessToggle.TabIndex = 70;
			this.loudnessToggle.Click += (this.loudnessToggle_Click);
			//
			// VolumeDialog
			//
			this.AutoScaleBaseSize = new Size(6, 14);
			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new Size(442, 272);
			this.Controls.Add(this.buttonVolumeUp);
			this.Controls.Add(this.loudnessToggle);
			this.Controls.Add(this.btnGo);
			this.Controls.Add(this.numericSound);
			this.Controls.Add(this.buttonVolumeDown);
			this.Controls.Add(this.listInputs);
			this.Controls.Add(this.muteOff);
			this.Controls.Add(this.loudnessOff);
			this.Controls.Add(this.muteOn);
			this.Controls.Add(this.loudnessOn);
			this.Controls.Add(this.muteToggle);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "VolumeDialog";
			this.Text = "Volume Controls";
			this.Load += (this.VolumeDialog_Load);
			((ISupportInitialize)(this.numericSound)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void VolumeDialog_Load(object sender, System.EventArgs e)
		{
			// Runs on Load, so m_driver must be set by then; the parameterless constructor leaves
			// it null and this line would throw. Each pair of discrete buttons follows one
			// capability flag, and the toggle follows its own.
			muteOn.Enabled = muteOff.Enabled = m_driver.DiscreteMute;
			muteToggle.Enabled = m_driver.ToggleMute;
			loudnessOn.Enabled = loudnessOff.Enabled = m_driver.DiscreteLoudness;
			loudnessToggle.Enabled = m_driver.ToggleLoudness;

			// Level and step controls start disabled because no setting is chosen yet;
			// listInputs_SelectedIndexChanged turns them on per setting.
			this.numericSound.Enabled = btnGo.Enabled = buttonVolumeDown.Enabled = buttonVolumeUp.Enabled = false;
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			// btnGo is only enabled after a selection, so SelectedItem is not null here. The case
			// strings must match the listInputs items exactly; an unmatched item sends nothing.
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					DriverCommand setbasslevelcommand = new DriverCommand(tv.Command.SET_BASS_LEVEL.ToString());
					string basslevel = numericSound.Value.ToString();
					// The level goes out as the decimal's text. numericSound is limited to 1 to
					// 9999 with no decimal places, so it is always a whole number that fits an
					// INTEGER parameter.
					setbasslevelcommand.AddStaticParameter("LEVEL", "INTEGER", basslevel);
					m_driver.DataToDriver(setbasslevelcommand.Data);
					break;
				case "Treble":
					DriverCommand settreblelevelcommand = new DriverCommand(tv.Command.SET_TREBLE_LEVEL.ToString());
					string treblelevel = numericSound.Value.ToString();
					settreblelevelcommand.AddStaticParameter("LEVEL", "INTEGER", treblelevel);
					m_driver.DataToDriver(settreblelevelcommand.Data);
					break;
				case "Balance":
					DriverCommand setbalancecommand = new DriverCommand(tv.Command.SET_BALANCE.ToString());
					string balancelevel = numericSound.Value.ToString();
					setbalancecommand.AddStaticParameter("LEVEL", "INTEGER", balancelevel);
					m_driver.DataToDriver(setbalancecommand.Data);
					break;
			}
		}

		private void muteOn_Click(object sender, System.EventArgs e)
		{
			// Commands is indexed by the enum's ordinal, so the driver's command list must be in
			// the same order as tv.Command.
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.MUTE_ON].Data);
		}

		private void muteOff_Click(object sender, System.EventArgs e)
		{
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.MUTE_OFF].Data);
		}

		private void muteToggle_Click(object sender, System.EventArgs e)
		{
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.MUTE_TOGGLE].Data);
		}

		private void loudnessToggle_Click(object sender, System.EventArgs e)
		{
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.LOUDNESS_TOGGLE].Data);
		}

		private void loudnessOn_Click(object sender, System.EventArgs e)
		{
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.LOUDNESS_ON].Data);
		}

		private void loudnessOff_Click(object sender, System.EventArgs e)
		{
			this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.LOUDNESS_OFF].Data);
		}

		/// <summary>
		/// MouseDown starts a continuous step and the matching MouseUp handler stops it. Both read
		/// the current selection, so the pair sends start and stop for the same setting only if the
		/// selection does not change while the button is held.
		/// </summary>
		private void buttonVolumeUp_MouseDown(object sender, MouseEventArgs e)
		{
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_BASS_UP].Data);
					break;
				case "Treble":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_TREBLE_UP].Data);
					break;
				case "Balance":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_BALANCE_UP].Data);
					break;
			}
		}

		private void buttonVolumeUp_MouseUp(object sender, MouseEventArgs e)
		{
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_BASS_UP].Data);
					break;
				case "Treble":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_TREBLE_UP].Data);
					break;
				case "Balance":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_BALANCE_UP].Data);
					break;
			}
		}

		private void buttonVolumeDown_MouseDown(object sender, MouseEventArgs e)
		{
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_BASS_DOWN].Data);
					break;
				case "Treble":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_TREBLE_DOWN].Data);
					break;
				case "Balance":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.START_BALANCE_DOWN].Data);
					break;
			}
		}

		private void buttonVolumeDown_MouseUp(object sender, MouseEventArgs e)
		{
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_BASS_DOWN].Data);
					break;
				case "Treble":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_TREBLE_DOWN].Data);
					break;
				case "Balance":
					this.m_driver.DataToDriver(this.m_driver.Commands[(int)tv.Command.STOP_BALANCE_DOWN].Data);
					break;
			}
		}

		private void listInputs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (listInputs.SelectedItem.ToString())
			{
				case "Bass":
					// Each control follows the capability flag of the chosen setting, so it is
					// enabled or disabled on every change of selection.
					numericSound.Enabled = btnGo.Enabled = m_driver.DiscreteBass;
					buttonVolumeDown.Enabled = buttonVolumeUp.Enabled = m_driver.BassUpDown;
					break;
				case "Treble":
					numericSound.Enabled = btnGo.Enabled = m_driver.DiscreteTreble;
					buttonVolumeDown.Enabled = buttonVolumeUp.Enabled = m_driver.TrebleUpDown;
					break;
				case "Balance":
					numericSound.Enabled = btnGo.Enabled = m_driver.DiscreteBalance;
					buttonVolumeDown.Enabled = buttonVolumeUp.Enabled = m_driver.BalanceUpDown;
					break;
			}
		}
	}
}
