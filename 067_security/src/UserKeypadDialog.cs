// The partition's keypad, which collects a user code (or other keyed text) into the caller's
// StringWrapper.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace security
{
	/// <summary>
	/// Modal keypad: digits, the panel's star and pound keys and its lettered keys A to D (those the
	/// driver shows, see UserKeypad). OK writes the keyed text into the caller's StringWrapper;
	/// Cancel leaves it unchanged.
	/// </summary>
	public class UserKeypadDialog : SizeManagedForm
	{
		private Driver m_driver;
		private StringWrapper m_TargetString;
		private IContainer components;
		private Label lb_Prompt;
		private TextBox tb_Entry;
		private Button bt_Clear;
		private Button bt_OK;
		private Button bt_Cancel;

		/// <summary>
		/// ForUserCode: the keypad asks for a user code (to arm, disarm or clear), masked and
		/// starting from the driver's default user code; otherwise it is the plain virtual keypad.
		/// </summary>
		public UserKeypadDialog(Driver driver, bool ForUserCode, StringWrapper TargetString)
			: this(driver, ForUserCode ? "Enter User Code" : "Keypad", TargetString, ForUserCode)
		{
			if (ForUserCode)
			{
				tb_Entry.Text = m_driver.DefaultUserCode;
			}
		}

		/// <summary>
		/// Asks for what the driver's prompt says; Mask hides the keyed text.
		/// </summary>
		public UserKeypadDialog(Driver driver, string Prompt, StringWrapper TargetString, bool Mask)
		{
			m_driver = driver;
			m_TargetString = TargetString;
			InitializeComponent();

			lb_Prompt.Text = Prompt;
			tb_Entry.UseSystemPasswordChar = Mask;

			UserKeypad Keys = m_driver.UserKeypadInfo;
			string[,] Layout =
			{
				{ "1", "2", "3" },
				{ "4", "5", "6" },
				{ "7", "8", "9" },
				{ "*", "0", "#" },
			};
			for (int Row = 0; Row < 4; Row++)
			{
				for (int Col = 0; Col < 3; Col++)
				{
					string Key = Layout[Row, Col];
					string Label = (Key == "*") ? Keys.StarText : (Key == "#") ? Keys.PoundText : Key;
					AddKey(Key, Label, Col, Row);
				}
			}

			// The lettered keys fill a fourth column, top down, in the order A to D.
			AddKey("A", Keys.AKeyText, 3, 0).Visible = Keys.AKeyVisible;
			AddKey("B", Keys.BKeyText, 3, 1).Visible = Keys.BKeyVisible;
			AddKey("C", Keys.CKeyText, 3, 2).Visible = Keys.CKeyVisible;
			AddKey("D", Keys.DKeyText, 3, 3).Visible = Keys.DKeyVisible;
		}

		private Button AddKey(string Key, string Label, int Col, int Row)
		{
			Button KeyButton = new Button();
			KeyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			KeyButton.Location = new System.Drawing.Point(12 + 66 * Col, 70 + 50 * Row);
			KeyButton.Name = "bt_Key" + Key;
			KeyButton.Size = new System.Drawing.Size(60, 44);
			// The key's value travels in Tag, so a relabelled star or pound key still keys its symbol.
			KeyButton.Tag = Key;
			KeyButton.Text = Label;
			KeyButton.UseVisualStyleBackColor = true;
			KeyButton.Click += new EventHandler(KeyButton_Click);
			this.Controls.Add(KeyButton);
			return KeyButton;
		}

		private void KeyButton_Click(object sender, EventArgs e)
		{
			tb_Entry.AppendText(((Button)sender).Tag.ToString());
		}

		private void bt_Clear_Click(object sender, EventArgs e)
		{
			tb_Entry.Clear();
		}

		private void bt_OK_Click(object sender, EventArgs e)
		{
			m_TargetString.StrValue = tb_Entry.Text;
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
			this.lb_Prompt = new System.Windows.Forms.Label();
			this.tb_Entry = new System.Windows.Forms.TextBox();
			this.bt_Clear = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lb_Prompt
			// 
			this.lb_Prompt.Location = new System.Drawing.Point(12, 9);
			this.lb_Prompt.Name = "lb_Prompt";
			this.lb_Prompt.Size = new System.Drawing.Size(258, 20);
			this.lb_Prompt.TabIndex = 0;
			// 
			// tb_Entry
			// 
			this.tb_Entry.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_Entry.Location = new System.Drawing.Point(12, 32);
			this.tb_Entry.Name = "tb_Entry";
			this.tb_Entry.Size = new System.Drawing.Size(258, 29);
			this.tb_Entry.TabIndex = 1;
			// 
			// bt_Clear
			// 
			this.bt_Clear.Location = new System.Drawing.Point(12, 276);
			this.bt_Clear.Name = "bt_Clear";
			this.bt_Clear.Size = new System.Drawing.Size(75, 23);
			this.bt_Clear.TabIndex = 2;
			this.bt_Clear.Text = "Clear";
			this.bt_Clear.UseVisualStyleBackColor = true;
			this.bt_Clear.Click += new System.EventHandler(this.bt_Clear_Click);
			// 
			// bt_OK
			// 
			this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_OK.Location = new System.Drawing.Point(114, 276);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(75, 23);
			this.bt_OK.TabIndex = 3;
			this.bt_OK.Text = "OK";
			this.bt_OK.UseVisualStyleBackColor = true;
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Cancel.Location = new System.Drawing.Point(195, 276);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
			this.bt_Cancel.TabIndex = 4;
			this.bt_Cancel.Text = "Cancel";
			this.bt_Cancel.UseVisualStyleBackColor = true;
			// 
			// UserKeypadDialog
			// 
			this.AcceptButton = this.bt_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bt_Cancel;
			this.ClientSize = new System.Drawing.Size(282, 311);
			this.Controls.Add(this.lb_Prompt);
			this.Controls.Add(this.tb_Entry);
			this.Controls.Add(this.bt_Clear);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.bt_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserKeypadDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Keypad";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
