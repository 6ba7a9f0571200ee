/*
 * Modal dialog that Driver shows when the driver reports a dimming-mode conflict. The constructor
 * reads the numeric LOAD and MODULE modes from the conflict node into two labels and puts the load
 * and module names into the description. Choosing a mode enables Accept, which sends that mode as
 * a DIMMING_MODE command and closes with OK; Unbind closes with Cancel, after which Driver unbinds
 * the load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client.Settings;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace meltavia
{
	public class ModeConflictForm : SizeManagedForm
	{
		private Driver driver;

		private System.ComponentModel.IContainer components;

		private Button buttonCancel;

		public Button acceptBtn;

		private ComboBox dimmingModesCB;

		private Label loadLbl;

		private Label moduleLbl;

		private TextBox descriptionTB;

		public ModeConflictForm(Driver driver, XmlNode node)
		{
			this.InitializeComponent();

			this.driver = driver;

			// need to get reported modes
			DimmingModes loadMode = (DimmingModes)Convert.ToInt32(node.SelectSingleNode("LOAD").InnerText);
			// A missing LOAD or MODULE child makes SelectSingleNode return null and the
			// constructor throw, so Driver's catch logs it and no dialog appears.
			DimmingModes moduleMode = (DimmingModes)Convert.ToInt32(node.SelectSingleNode("MODULE").InnerText);

			// update UI
			if (loadMode == DimmingModes.FORCE_FORWARD_PHASE) this.loadLbl.Text += "Forced Forward Phase";
			else if (loadMode == DimmingModes.FORCE_REVERSE_PHASE) this.loadLbl.Text += "Forced Reverse Phase";
			else if (loadMode == DimmingModes.AUTO_DETECT) this.loadLbl.Text += "Auto-Detect";
			else if (loadMode == DimmingModes.AUTO_DETECT_FW) this.loadLbl.Text += "Auto-Detect Forward";
			else if (loadMode == DimmingModes.AUTO_DETECT_RV) this.loadLbl.Text += "Auto-Detect Reverse";

			// A mode outside these five values leaves the label with only its prefix.
			if (moduleMode == DimmingModes.FORCE_FORWARD_PHASE) this.moduleLbl.Text += "Forced Forward Phase";
			else if (moduleMode == DimmingModes.FORCE_REVERSE_PHASE) this.moduleLbl.Text += "Forced Reverse Phase";
			else if (moduleMode == DimmingModes.AUTO_DETECT) this.moduleLbl.Text += "Auto-Detect";
			else if (moduleMode == DimmingModes.AUTO_DETECT_FW) this.moduleLbl.Text += "Auto-Detect Forward";
			else if (moduleMode == DimmingModes.AUTO_DETECT_RV) this.moduleLbl.Text += "Auto-Detect Reverse";

			String str = descriptionTB.Lines[0];
			str = str.Replace("XXX", driver.LoadName);
			str = str.Replace("YYY", driver.ModuleName);
			this.descriptionTB.Text = str + "\r\n" + descriptionTB.Lines[1];
		}

		private void dimmingModesCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With a DropDownList, the index becomes 0 or higher only after the user picks an
			// item.
			if (dimmingModesCB.SelectedIndex >= 0) acceptBtn.Enabled = true;
		}

		private void acceptBtn_Click(object sender, EventArgs e)
		{
			// The text must match the combo items exactly; text that matches none of them sends
			// nothing.
			String str = dimmingModesCB.SelectedItem.ToString();

			if (str == "Autodetect") driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (int)DimmingModes.AUTO_DETECT);
			else if (str == "Forward Phase") driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (int)DimmingModes.FORCE_FORWARD_PHASE);
			else if (str == "Reverse Phase") driver.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (int)DimmingModes.FORCE_REVERSE_PHASE);

			// The button's DialogResult of OK is what ShowDialog returns to Driver.
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// CancelButton and this handler both give Cancel, which makes Driver unbind the load.
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(190, 135);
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
			this.acceptBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.acceptBtn.Location = new System.Drawing.Point(128, 135);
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
			this.dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dimmingModesCB.FormattingEnabled = true;
			this.dimmingModesCB.Items.AddRange(new object[] {
            "Autodetect",
            "Forward Phase",
            "Reverse Phase"});
			this.dimmingModesCB.Location = new System.Drawing.Point(12, 137);
			this.dimmingModesCB.Name = "dimmingModesCB";
			this.dimmingModesCB.Size = new System.Drawing.Size(110, 21);
			this.dimmingModesCB.TabIndex = 8;
			this.dimmingModesCB.SelectedIndexChanged += new System.EventHandler(this.dimmingModesCB_SelectedIndexChanged);
			// 
			// loadLbl
			// 
			this.loadLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.loadLbl.AutoSize = true;
			this.loadLbl.Location = new System.Drawing.Point(12, 85);
			this.loadLbl.Name = "loadLbl";
			this.loadLbl.Size = new System.Drawing.Size(89, 13);
			this.loadLbl.TabIndex = 9;
			this.loadLbl.Text = "Load Reporting:  ";
			// 
			// moduleLbl
			// 
			this.moduleLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.moduleLbl.AutoSize = true;
			this.moduleLbl.Location = new System.Drawing.Point(12, 110);
			this.moduleLbl.Name = "moduleLbl";
			this.moduleLbl.Size = new System.Drawing.Size(100, 13);
			this.moduleLbl.TabIndex = 10;
			this.moduleLbl.Text = "Module Reporting:  ";
			// 
			// descriptionTB
			// 
			this.descriptionTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTB.Location = new System.Drawing.Point(12, 12);
			this.descriptionTB.Multiline = true;
			this.descriptionTB.Name = "descriptionTB";
			this.descriptionTB.ReadOnly = true;
			this.descriptionTB.Size = new System.Drawing.Size(245, 61);
			this.descriptionTB.TabIndex = 11;
			this.descriptionTB.Text = "Load \"XXX\" doesn\'t match the dimming mode reported by module \"YYY\".\r\nPlease select" +
    " the mode for the load.";
			// 
			// ModeConflictForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(269, 167);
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
			this.Text = "Dimming Mode Conflict";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
