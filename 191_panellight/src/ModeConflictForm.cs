/*
 * Modal dialog shown when the driver reports that a load's dimming mode does not match its module
 * channel. The constructor reads integer LOAD and MODULE codes from the conflict element and
 * appends readable mode names to two labels. It also fills the load and module names into the
 * description. Accept sends the selected mode to the driver as DIMMING_MODE and closes with OK.
 * Unbind closes with Cancel, and Driver then unbinds the light.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client.Settings;

namespace panel_light
{
	public class ModeConflictForm : SizeManagedForm
	{
		private Driver driver;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox dimmingModesCB;

		/// <summary>
		/// Starts disabled and is enabled only after a mode has been picked.
		/// </summary>
		public System.Windows.Forms.Button acceptBtn;
		private System.Windows.Forms.Label loadLbl;
		private System.Windows.Forms.Label moduleLbl;
		private System.Windows.Forms.TextBox descriptionTB;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ModeConflictForm(Driver driver, XmlNode node)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.driver = driver;

			// The conflict element must contain LOAD and MODULE children whose text converts to
			// integers.
			DimmingModes loadMode = (DimmingModes)(Convert.ToInt32(node.SelectSingleNode("LOAD").InnerText));
			DimmingModes moduleMode = (DimmingModes)(Convert.ToInt32(node.SelectSingleNode("MODULE").InnerText));

			// A code that matches none of these modes leaves the label with only its prefix text.
			if (loadMode == DimmingModes.FORCE_FORWARD_PHASE)
				loadLbl.Text += "Forced Forward Phase";
			else if(loadMode == DimmingModes.FORCE_REVERSE_PHASE)
				loadLbl.Text += "Forced Reverse Phase";
			else if (loadMode == DimmingModes.AUTO_DETECT)
				loadLbl.Text += "Auto-Detect";
			else if (loadMode == DimmingModes.AUTO_DETECT_FW)
				loadLbl.Text += "Auto-Detect Forward";
			else if (loadMode == DimmingModes.AUTO_DETECT_RV)
				loadLbl.Text += "Auto-Detect Reverse";
			else if (loadMode == DimmingModes.SWITCH)
				loadLbl.Text += "Switch";
			else if (loadMode == DimmingModes.SWITCH_FORCED_BY_FIRMWARE)
				loadLbl.Text += "Switch Forced By Firmware";
			else if (loadMode == DimmingModes.FORCE_SSL7A)
				loadLbl.Text += "Forced SSL-7A";

			if (moduleMode == DimmingModes.FORCE_FORWARD_PHASE)
				moduleLbl.Text += "Forced Forward Phase";
			else if (moduleMode == DimmingModes.FORCE_REVERSE_PHASE)
				moduleLbl.Text += "Forced Reverse Phase";
			else if (moduleMode == DimmingModes.AUTO_DETECT)
				moduleLbl.Text += "Auto-Detect";
			else if (moduleMode == DimmingModes.AUTO_DETECT_FW)
				moduleLbl.Text += "Auto-Detect Forward";
			else if (moduleMode == DimmingModes.AUTO_DETECT_RV)
				moduleLbl.Text += "Auto-Detect Reverse";
			else if (moduleMode == DimmingModes.SWITCH)
				moduleLbl.Text += "Switch";
			else if (moduleMode == DimmingModes.SWITCH_FORCED_BY_FIRMWARE)
				moduleLbl.Text += "Switch Forced By Firmware";
			else if (moduleMode == DimmingModes.FORCE_SSL7A)
				moduleLbl.Text += "Forced SSL-7A";

			// Only the first line of the resource text is kept. Any "XXX" in it becomes the load
			// name and any "YYY" becomes the module name.
			string newDescr = descriptionTB.Lines[0];
			newDescr = newDescr.Replace("XXX", driver.LoadName);
			newDescr = newDescr.Replace("YYY", driver.ModuleName);
			descriptionTB.Text = newDescr;
		}

		private void dimmingModesCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The drop-down list does not allow typed entries, so any non-negative index is one of
			// the listed modes. The button is never disabled again.
			if (dimmingModesCB.SelectedIndex >= 0)
				acceptBtn.Enabled = true;
		}

		private void acceptBtn_Click(object sender, EventArgs e)
		{
			string modeName = dimmingModesCB.SelectedItem.ToString();

			// Maps the chosen name to a mode number, for example "Forward Phase" sends MODE 3 and
			// "SSL-7A" sends MODE 7. A name with no match sends nothing but still closes.
			if (modeName == "Auto-detect")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 0);
			else if(modeName == "Forward Phase")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 3);
			else if (modeName == "Reverse Phase")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 4);
			else if (modeName == "Switch")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 5);
			else if (modeName == "Switch Forced By Firmware")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 6);
			else if (modeName == "SSL-7A")
				driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 7);

			// The button's DialogResult of OK is what the caller checks to skip unbinding.
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// The Cancel result makes the caller send UNBIND_FROM_MODULE.
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer component container only on an explicit Dispose, not from the
			// finalizer path.
			if (disposing && components != null) 
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer Support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModeConflictForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.acceptBtn = new System.Windows.Forms.Button();
			this.dimmingModesCB = new System.Windows.Forms.ComboBox();
			this.loadLbl = new System.Windows.Forms.Label();
			this.moduleLbl = new System.Windows.Forms.Label();
			this.descriptionTB = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(403, 170);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(56, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Unbind";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// acceptBtn
			// 
			this.acceptBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.acceptBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.acceptBtn.Enabled = false;
			this.acceptBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.acceptBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.acceptBtn.Location = new System.Drawing.Point(341, 170);
			this.acceptBtn.Name = "acceptBtn";
			this.acceptBtn.Size = new System.Drawing.Size(56, 23);
			this.acceptBtn.TabIndex = 5;
			this.acceptBtn.Text = "Accept";
			this.acceptBtn.Click += new System.EventHandler(this.acceptBtn_Click);
			// 
			// dimmingModesCB
			// 
			this.dimmingModesCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dimmingModesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dimmingModesCB.FormattingEnabled = true;
			this.dimmingModesCB.Items.AddRange(new object[] {
            "Auto-detect",
            "Forward Phase",
            "Reverse Phase",
            "SSL-7A"});
			this.dimmingModesCB.Location = new System.Drawing.Point(124, 172);
			this.dimmingModesCB.Name = "dimmingModesCB";
			this.dimmingModesCB.Size = new System.Drawing.Size(211, 21);
			this.dimmingModesCB.TabIndex = 8;
			this.dimmingModesCB.SelectedIndexChanged += new System.EventHandler(this.dimmingModesCB_SelectedIndexChanged);
			// 
			// loadLbl
			// 
			this.loadLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.loadLbl.AutoSize = true;
			this.loadLbl.Location = new System.Drawing.Point(215, 120);
			this.loadLbl.Name = "loadLbl";
			this.loadLbl.Size = new System.Drawing.Size(71, 13);
			this.loadLbl.TabIndex = 9;
			this.loadLbl.Text = "Load Driver:  ";
			// 
			// moduleLbl
			// 
			this.moduleLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.moduleLbl.AutoSize = true;
			this.moduleLbl.Location = new System.Drawing.Point(143, 145);
			this.moduleLbl.Name = "moduleLbl";
			this.moduleLbl.Size = new System.Drawing.Size(142, 13);
			this.moduleLbl.TabIndex = 10;
			this.moduleLbl.Text = "Module Channel Reporting:  ";
			// 
			// descriptionTB
			// 
			this.descriptionTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.descriptionTB.Location = new System.Drawing.Point(12, 12);
			this.descriptionTB.Multiline = true;
			this.descriptionTB.Name = "descriptionTB";
			this.descriptionTB.ReadOnly = true;
			this.descriptionTB.Size = new System.Drawing.Size(690, 92);
			this.descriptionTB.TabIndex = 11;
			this.descriptionTB.Text = resources.GetString("descriptionTB.Text");
			// 
			// ModeConflictForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(714, 202);
			this.Controls.Add(this.descriptionTB);
			this.Controls.Add(this.moduleLbl);
			this.Controls.Add(this.loadLbl);
			this.Controls.Add(this.dimmingModesCB);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.acceptBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(285, 205);
			this.Name = "ModeConflictForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dimming Mode Mismatch";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
