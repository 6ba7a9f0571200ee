/*
 * Modal dialog for choosing logging categories, including ZigBee and I/O communications boxes that
 * the command control does not offer. Categories reads the ten check boxes into a flag set on
 * demand. OnClickStart keeps the dialog open when that set is empty; otherwise the Start button's
 * OK result closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace galroto
{
	public class StartLoggingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_startButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.CheckBox m_driversBox;
		private System.Windows.Forms.CheckBox m_audioBox;
		private System.Windows.Forms.CheckBox m_fileSharingBox;
		private System.Windows.Forms.CheckBox m_timersBox;
		private System.Windows.Forms.CheckBox m_programmingBox;
		private System.Windows.Forms.CheckBox m_socketsBox;
		private System.Windows.Forms.CheckBox m_infoBox;
		private System.Windows.Forms.CheckBox m_errorBox;
		private Divelements.WizardFramework.InformationBox informationBox1;
		private System.Windows.Forms.CheckBox m_zServerBox;
		private System.Windows.Forms.CheckBox m_dtServerBox;
		private System.ComponentModel.Container components = null;

		public StartLoggingForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_infoBox = new System.Windows.Forms.CheckBox();
			this.m_errorBox = new System.Windows.Forms.CheckBox();
			this.m_fileSharingBox = new System.Windows.Forms.CheckBox();
			this.m_audioBox = new System.Windows.Forms.CheckBox();
			this.m_timersBox = new System.Windows.Forms.CheckBox();
			this.m_programmingBox = new System.Windows.Forms.CheckBox();
			this.m_socketsBox = new System.Windows.Forms.CheckBox();
			this.m_driversBox = new System.Windows.Forms.CheckBox();
			this.m_startButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.informationBox1 = new Divelements.WizardFramework.InformationBox();
			this.m_zServerBox = new System.Windows.Forms.CheckBox();
			this.m_dtServerBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_zServerBox);
			this.groupBox1.Controls.Add(this.m_dtServerBox);
			this.groupBox1.Controls.Add(this.m_infoBox);
			this.groupBox1.Controls.Add(this.m_errorBox);
			this.groupBox1.Controls.Add(this.m_fileSharingBox);
			this.groupBox1.Controls.Add(this.m_audioBox);
			this.groupBox1.Controls.Add(this.m_timersBox);
			this.groupBox1.Controls.Add(this.m_programmingBox);
			this.groupBox1.Controls.Add(this.m_socketsBox);
			this.groupBox1.Controls.Add(this.m_driversBox);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 280);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Logging Categories";
			// 
			// m_infoBox
			// 
			this.m_infoBox.Checked = true;
			this.m_infoBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_infoBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_infoBox.Location = new System.Drawing.Point(32, 48);
			this.m_infoBox.Name = "m_infoBox";
			this.m_infoBox.Size = new System.Drawing.Size(192, 24);
			this.m_infoBox.TabIndex = 9;
			this.m_infoBox.Text = "Director Information";
			// 
			// m_errorBox
			// 
			this.m_errorBox.Checked = true;
			this.m_errorBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_errorBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_errorBox.Location = new System.Drawing.Point(32, 24);
			this.m_errorBox.Name = "m_errorBox";
			this.m_errorBox.Size = new System.Drawing.Size(192, 24);
			this.m_errorBox.TabIndex = 8;
			this.m_errorBox.Text = "Errors";
			// 
			// m_fileSharingBox
			// 
			this.m_fileSharingBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_fileSharingBox.Location = new System.Drawing.Point(32, 192);
			this.m_fileSharingBox.Name = "m_fileSharingBox";
			this.m_fileSharingBox.Size = new System.Drawing.Size(192, 24);
			this.m_fileSharingBox.TabIndex = 6;
			this.m_fileSharingBox.Text = "Network and USB file sharing";
			// 
			// m_audioBox
			// 
			this.m_audioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_audioBox.Location = new System.Drawing.Point(32, 168);
			this.m_audioBox.Name = "m_audioBox";
			this.m_audioBox.Size = new System.Drawing.Size(192, 24);
			this.m_audioBox.TabIndex = 5;
			this.m_audioBox.Text = "Digital and analog audio streaming";
			// 
			// m_timersBox
			// 
			this.m_timersBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_timersBox.Location = new System.Drawing.Point(32, 144);
			this.m_timersBox.Name = "m_timersBox";
			this.m_timersBox.Size = new System.Drawing.Size(192, 24);
			this.m_timersBox.TabIndex = 4;
			this.m_timersBox.Text = "Timers";
			// 
			// m_programmingBox
			// 
			this.m_programmingBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_programmingBox.Location = new System.Drawing.Point(32, 96);
			this.m_programmingBox.Name = "m_programmingBox";
			this.m_programmingBox.Size = new System.Drawing.Size(192, 24);
			this.m_programmingBox.TabIndex = 3;
			this.m_programmingBox.Text = "Programming && Variables";
			// 
			// m_socketsBox
			// 
			this.m_socketsBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_socketsBox.Location = new System.Drawing.Point(32, 120);
			this.m_socketsBox.Name = "m_socketsBox";
			this.m_socketsBox.Size = new System.Drawing.Size(192, 24);
			this.m_socketsBox.TabIndex = 2;
			this.m_socketsBox.Text = "Networking";
			// 
			// m_driversBox
			// 
			this.m_driversBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_driversBox.Location = new System.Drawing.Point(32, 72);
			this.m_driversBox.Name = "m_driversBox";
			this.m_driversBox.Size = new System.Drawing.Size(192, 24);
			this.m_driversBox.TabIndex = 1;
			this.m_driversBox.Text = "Drivers";
			// 
			// m_startButton
			// 
			this.m_startButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_startButton.Location = new System.Drawing.Point(92, 360);
			this.m_startButton.Name = "m_startButton";
			this.m_startButton.TabIndex = 2;
			this.m_startButton.Text = "Start";
			this.m_startButton.Click += new System.EventHandler(this.OnClickStart);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(173, 360);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			// 
			// informationBox1
			// 
			this.informationBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.informationBox1.Icon = Divelements.WizardFramework.SystemIconType.Warning;
			this.informationBox1.Location = new System.Drawing.Point(8, 304);
			this.informationBox1.Name = "informationBox1";
			this.informationBox1.Size = new System.Drawing.Size(240, 40);
			this.informationBox1.TabIndex = 4;
			this.informationBox1.Text = "Logging will stop when a log size of 5.0 MB is reached.";
			// 
			// m_zServerBox
			// 
			this.m_zServerBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_zServerBox.Location = new System.Drawing.Point(32, 216);
			this.m_zServerBox.Name = "m_zServerBox";
			this.m_zServerBox.Size = new System.Drawing.Size(192, 24);
			this.m_zServerBox.TabIndex = 11;
			this.m_zServerBox.Text = "ZigBee Communications";
			// 
			// m_dtServerBox
			// 
			this.m_dtServerBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_dtServerBox.Location = new System.Drawing.Point(32, 240);
			this.m_dtServerBox.Name = "m_dtServerBox";
			this.m_dtServerBox.Size = new System.Drawing.Size(192, 24);
			this.m_dtServerBox.TabIndex = 10;
			this.m_dtServerBox.Text = "I/O Communications";
			// 
			// StartLoggingForm
			// 
			this.AcceptButton = this.m_startButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(258, 400);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_startButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.informationBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartLoggingForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Start Logging";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Combines the checked boxes with bitwise OR on each read, so it reflects the current
		/// check state. Errors and Director Information start checked, giving Errors | Info by
		/// default. None is returned when nothing is checked.
		/// </summary>
		public Agent.LogCatergories Categories
		{
			get 
			{
				Agent.LogCatergories categories = Agent.LogCatergories.None;

				if (m_errorBox.Checked)
				{
					categories |= Agent.LogCatergories.Errors;
				}
				if (m_infoBox.Checked)
				{
					categories |= Agent.LogCatergories.Info;
				}
				if (m_driversBox.Checked)
				{
					categories |= Agent.LogCatergories.Drivers;
				}
				if (m_programmingBox.Checked)
				{
					categories |= Agent.LogCatergories.Programming;
				}
				if (m_socketsBox.Checked)
				{
					categories |= Agent.LogCatergories.Sockets;
				}
				if (m_timersBox.Checked)
				{
					categories |= Agent.LogCatergories.Timers;
				}
				if (m_audioBox.Checked)
				{
					categories |= Agent.LogCatergories.Audio;
				}
				if (m_fileSharingBox.Checked)
				{
					categories |= Agent.LogCatergories.FileSharing;
				}
				if (m_zServerBox.Checked)
				{
					categories |= Agent.LogCatergories.ZServer;
				}
				if (m_dtServerBox.Checked)
				{
					categories |= Agent.LogCatergories.DTServer;
				}

				return categories; 
			}
		}

		/// <summary>
		/// Start carries DialogResult.OK, which would close the dialog after this click; resetting
		/// DialogResult to None cancels that close so the user can fix an empty selection.
		/// </summary>
		private void OnClickStart(object sender, System.EventArgs e)
		{
			// Pressing Enter takes this same path, because Start is the form's AcceptButton.
			if (Categories == Agent.LogCatergories.None)
			{
				MessageBox.Show(this, "At least one logging category must be selected.", "Start Logging", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				DialogResult = DialogResult.None;
			}
		}
	}
}
