/*
 * Builds a fixed-size dialog with one large button for each emergency kind the driver reports
 * support for, stacked from top to bottom. The constructor runs InitializeComponent and then calls
 * AddEmergencyButton once per supported flag. Each call advances the shared y position and height
 * fields and resizes the client area to fit. Clicking any button sends that button's Tag to the
 * driver as an emergency command and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace security
{
	public class EmergencyDialog : SizeManagedForm
	{
		/// <summary>
		/// Vertical step between button tops, added to both the next y position and the client
		/// height.
		/// </summary>
		const int c_ButtonSpacing = 60;

		// control data
		private System.ComponentModel.IContainer components;
		Driver m_driver = null;

		// useful defaults
		int m_CurrentYLocation = 10;
		/// <summary>
		/// Client height is 20 plus 60 per button: one button gives 80, two give 140.
		/// </summary>
		int m_PanelHeight = 20;

		public EmergencyDialog(Driver driver)
		{
			m_driver = driver;
			// InitializeComponent sets the client height to 262, so it must run before buttons are
			// added. Otherwise it would overwrite the height that AddEmergencyButton computes.
			InitializeComponent();

			if (m_driver.HasFire)
			{
				AddEmergencyButton(@"Fire", @"Fire");
			}

			if (m_driver.HasMedical)
			{
				AddEmergencyButton(@"Medical", @"Medical");
			}
			if (m_driver.HasPolice)
			{
				AddEmergencyButton(@"Police", @"Police");
			}
			if (m_driver.HasPanic)
			{
				AddEmergencyButton(@"Panic", @"Panic");
			}
			if (m_driver.HasAlienInvasion)
			{
				// The Tag sent to the driver differs from the caption here.
				AddEmergencyButton(@"Alien Invasion", @"Invasion");
			}
		}

		private void AddEmergencyButton(string ButtonText, string Tag)
		{
			Button newButton = new Button();

			newButton.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			newButton.Location = new System.Drawing.Point(13, m_CurrentYLocation);
			newButton.Name = ButtonText + @"_button";
			newButton.Size = new System.Drawing.Size(259, 53);
			newButton.TabIndex = 0;
			// The Tag, not the caption, is what EmergencyButton_Click passes to the driver.
			newButton.Tag = Tag;
			newButton.Text = ButtonText;
			newButton.UseVisualStyleBackColor = true;
			newButton.Click += new System.EventHandler(EmergencyButton_Click);

			Controls.Add(newButton);

			// Adjust for next button
			m_CurrentYLocation += c_ButtonSpacing;
			// Example: the first button sits at y 10, the second at y 70.
			m_PanelHeight += c_ButtonSpacing;

			// resize panel to fit
			this.ClientSize = new System.Drawing.Size(284, m_PanelHeight);
		}

		private void EmergencyButton_Click(object sender, EventArgs e)
		{
			Button senderButton = sender as Button;
			if (senderButton != null)
			{
				m_driver.SendEmergencyCommand(senderButton.Tag.ToString());
			}

			// Runs even when the sender is not a Button, so any click ends the dialog.
			Close();
		}

		// boilerplate implementation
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
			this.SuspendLayout();
			//
			// EmergencyDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmergencyDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
