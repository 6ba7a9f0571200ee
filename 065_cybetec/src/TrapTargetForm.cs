/*
 * A small modal dialog for entering one trap target: an address, a community name and a port. The
 * boxes unlock in order, since typing a target enables the community box and a non-empty community
 * enables the port box, while emptying an earlier box disables and clears every later one. OK
 * stays disabled until the target holds non-blank text. The caller can preset the boxes through
 * the property setters, show the dialog and, after OK, read the confirmed values through the
 * getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace cybetec
{
	public class TrapTargetForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.Button okButton_;
		private System.Windows.Forms.Button cancelButton_;
		private System.Windows.Forms.TextBox targetTextBox_;
		public System.Windows.Forms.Label targetLabel_;
		public System.Windows.Forms.Label communityLabel_;
		private System.Windows.Forms.TextBox communityTextBox_;
		public System.Windows.Forms.Label portLabel_;
		private System.Windows.Forms.TextBox portTextBox_;
		
		/// <summary>
		/// These stay null until OK is clicked, so after Cancel the getters return null.
		/// </summary>
		private string target_;
		private string community_;
		private string port_;
		
		/// <summary>
		/// The target's address as confirmed with OK.
		/// </summary>
		/// <value>
		///     Changes 'targetTextBox_' 's text to given 'value'.
		/// </value>
		public string Target 
		{
			get{return target_;}
			// The setter writes only the text box, so the getter keeps returning the last
			// confirmed value until OK is clicked again.
			set{targetTextBox_.Text = value;}
		}
		
		/// <summary>
		/// The target's community name as confirmed with OK.
		/// </summary>
		/// <value>
		///     Changes 'communityTextBox_' 's text to given 'value'.
		/// </value>
		public string Community
		{
			get{return community_;}
			set{communityTextBox_.Text = value;}
		}
		
		/// <summary>
		/// The target's port number as confirmed with OK.
		/// </summary>
		/// <value>
		///     Changes 'portTextBox_' 's text to given 'value'.
		/// </value>
		public string Port
		{
			get{return port_;}
			set{portTextBox_.Text = value;}
		}
		
		/// <summary>
		/// Initialize 'TrapTargetForm'.
		/// <param name="agent">
		///     The agent the dialog is opened for.
		/// </param>
		/// </summary>
		public TrapTargetForm( Agent agent )
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrapTargetForm));
			this.targetTextBox_ = new System.Windows.Forms.TextBox();
			this.okButton_ = new System.Windows.Forms.Button();
			this.cancelButton_ = new System.Windows.Forms.Button();
			this.targetLabel_ = new System.Windows.Forms.Label();
			this.communityLabel_ = new System.Windows.Forms.Label();
			this.communityTextBox_ = new System.Windows.Forms.TextBox();
			this.portLabel_ = new System.Windows.Forms.Label();
			this.portTextBox_ = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// targetTextBox_
			// 
			this.targetTextBox_.Location = new System.Drawing.Point(80, 6);
			this.targetTextBox_.MaxLength = 30;
			this.targetTextBox_.Name = "targetTextBox_";
			this.targetTextBox_.Size = new System.Drawing.Size(100, 20);
			this.targetTextBox_.TabIndex = 4;
			this.targetTextBox_.TextChanged += new System.EventHandler(this.targetTextBox__TextChanged);
			this.targetTextBox_.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.targetTextBox__KeyPress);
			// 
			// okButton_
			// 
			this.okButton_.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton_.Enabled = false;
			this.okButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton_.Location = new System.Drawing.Point(80, 99);
			this.okButton_.Name = "okButton_";
			this.okButton_.Size = new System.Drawing.Size(48, 21);
			this.okButton_.TabIndex = 9;
			this.okButton_.Text = "OK";
			this.okButton_.Click += new System.EventHandler(this.okButton__Click);
			// 
			// cancelButton_
			// 
			this.cancelButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton_.Location = new System.Drawing.Point(134, 99);
			this.cancelButton_.Name = "cancelButton_";
			this.cancelButton_.Size = new System.Drawing.Size(48, 21);
			this.cancelButton_.TabIndex = 10;
			this.cancelButton_.Text = "Cancel";
			this.cancelButton_.Click += new System.EventHandler(this.cancelButton__Click);
			// 
			// targetLabel_
			// 
			this.targetLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.targetLabel_.Location = new System.Drawing.Point(12, 9);
			this.targetLabel_.Name = "targetLabel_";
			this.targetLabel_.Size = new System.Drawing.Size(62, 16);
			this.targetLabel_.TabIndex = 3;
			this.targetLabel_.Text = "Target:";
			// 
			// communityLabel_
			// 
			this.communityLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.communityLabel_.Location = new System.Drawing.Point(12, 35);
			this.communityLabel_.Name = "communityLabel_";
			this.communityLabel_.Size = new System.Drawing.Size(62, 16);
			this.communityLabel_.TabIndex = 5;
			this.communityLabel_.Text = "Community:";
			// 
			// communityTextBox_
			// 
			this.communityTextBox_.Enabled = false;
			this.communityTextBox_.Location = new System.Drawing.Point(80, 32);
			this.communityTextBox_.MaxLength = 30;
			this.communityTextBox_.Name = "communityTextBox_";
			this.communityTextBox_.Size = new System.Drawing.Size(100, 20);
			this.communityTextBox_.TabIndex = 6;
			this.communityTextBox_.TextChanged += new System.EventHandler(this.communityTextBox__TextChanged);
			// 
			// portLabel_
			// 
			this.portLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.portLabel_.Location = new System.Drawing.Point(12, 61);
			this.portLabel_.Name = "portLabel_";
			this.portLabel_.Size = new System.Drawing.Size(62, 16);
			this.portLabel_.TabIndex = 7;
			this.portLabel_.Text = "Port:";
			// 
			// portTextBox_
			// 
			this.portTextBox_.Enabled = false;
			this.portTextBox_.Location = new System.Drawing.Point(80, 58);
			this.portTextBox_.MaxLength = 30;
			this.portTextBox_.Name = "portTextBox_";
			this.portTextBox_.Size = new System.Drawing.Size(100, 20);
			this.portTextBox_.TabIndex = 8;
			this.portTextBox_.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.portTextBox__KeyPress);
			// 
			// TrapTargetForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(194, 132);
			this.Controls.Add(this.portLabel_);
			this.Controls.Add(this.portTextBox_);
			this.Controls.Add(this.communityLabel_);
			this.Controls.Add(this.communityTextBox_);
			this.Controls.Add(this.targetLabel_);
			this.Controls.Add(this.cancelButton_);
			this.Controls.Add(this.okButton_);
			this.Controls.Add(this.targetTextBox_);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrapTargetForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void okButton__Click(object sender, System.EventArgs e)
		{
			// OK carries DialogResult.OK, so the dialog closes after this handler and the box text
			// is copied into the backing fields only here.
			target_ = targetTextBox_.Text;
			community_ = communityTextBox_.Text;
			port_ = portTextBox_.Text;
		}

		private void cancelButton__Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void targetTextBox__TextChanged(object sender, System.EventArgs e)
		{
			// Text made only of spaces keeps OK disabled, but the test below has no Trim, so the
			// community box still unlocks on it.
			if(targetTextBox_.Text.Trim().Equals(""))
				okButton_.Enabled = false;
			else
				okButton_.Enabled = true;
			
			if(!targetTextBox_.Text.Equals(""))
				communityTextBox_.Enabled = true;
			else
			{
				communityTextBox_.Enabled = false;
				// Clear raises the community box's TextChanged, which then disables and clears the
				// port box as well.
				communityTextBox_.Clear();
			}
		}

		/// <summary>
		/// Control characters pass so that keys such as Backspace still work; text set through the
		/// Target property skips this filter.
		/// </summary>
		private void targetTextBox__KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allow letters, digits, '.', and some control characters.
			if(!Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
				e.Handled = true;
			else
				e.Handled = false;
		}

		private void communityTextBox__TextChanged(object sender, System.EventArgs e)
		{
			if(!communityTextBox_.Text.Equals(""))
				portTextBox_.Enabled = true;
			else
			{
				portTextBox_.Enabled = false;
				portTextBox_.Clear();
			}
		}

		/// <summary>
		/// For example, typing "16a" leaves "16" in the box, because the letter is rejected.
		/// </summary>
		private void portTextBox__KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allow Digits and some control characters.
			if(!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
				e.Handled = true;
			else
				e.Handled = false;
		}
	}
}
