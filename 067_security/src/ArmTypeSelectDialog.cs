/*
 * Shows one large button per arm type reported by the driver and hands the chosen type back
 * through the caller's StringWrapper. The constructor builds and stacks the buttons. A click on
 * any button writes that button's text into the wrapper and closes the form. If the form is closed
 * any other way, the wrapper keeps whatever value the caller put in it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Quasario.Client;
using Quasario.Client.Settings;

namespace security
{
	public class ArmTypeSelectDialog : SizeManagedForm
    {
		private Driver m_driver;
		/// <summary>
		/// Shared with the caller; only ChoiceButtonSelect writes to it.
		/// </summary>
		private StringWrapper m_ChosenType;
		private IContainer components;

        public ArmTypeSelectDialog(Driver driver, StringWrapper ChosenArmType)
        {
			m_driver = driver;
			m_ChosenType = ChosenArmType;
			InitializeComponent();

			int ButtonNum = 0;
			foreach (String s in m_driver.ArmTypesList) {
				ArmChoiceButton x = new ArmChoiceButton(this, s, ButtonNum++);
				this.Controls.Add(x);
			}
			// Replaces the fixed 262-pixel height from InitializeComponent. With 3 arm types the
			// buttons sit at y 25, 75 and 125, the last one ends at 170, and the client area is 60
			// + 150 = 210 pixels high.
			this.ClientSize = new System.Drawing.Size(284, 60 + 50 * m_driver.ArmTypesCount);
		}																						// bottomOfFirstButton is 25 ;each one is 50 below the last

		public void ChoiceButtonSelect(Object sender, EventArgs e)
		{
			ArmChoiceButton Button = sender as ArmChoiceButton;
			if (Button != null)
				m_ChosenType.StrValue = Button.Tag.ToString();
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
			this.SuspendLayout();
			// 
			// ArmTypeSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArmTypeSelectDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Arm Type Selection";
			this.ResumeLayout(false);
		}
	}

	public class ArmChoiceButton : System.Windows.Forms.Button
    {
		public ArmChoiceButton(ArmTypeSelectDialog parent, String ButtonText, Int32 ButtonNum) : base()
		{
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// ButtonNum is the zero-based position, so each button sits 50 pixels below the
			// previous one, leaving a 5-pixel gap between 45-pixel buttons.
			this.Location = new System.Drawing.Point(12, 25 + 50 * ButtonNum);
			this.Name = "bt_" + ButtonText;
			this.Size = new System.Drawing.Size(260, 45);
			this.TabIndex = 0;
			this.Tag = ButtonText;
			this.Text = ButtonText;
			this.UseVisualStyleBackColor = true;
			// A button with a DialogResult also sets its form's DialogResult to OK when clicked.
			DialogResult = DialogResult.OK;
			this.Click += new EventHandler(parent.ChoiceButtonSelect);
		}
	}
}
