using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Properties;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Editor for a delay step. The stored XML always holds the delay in milliseconds, while the
	/// description keeps the unit the user chose.
	/// </summary>
	public class DelayCodeItemControl : System.Windows.Forms.UserControl
	{
		private const int ES_NUMBER				= 0x2000;
		public CodeItemData						m_codeItemData;
		private System.Windows.Forms.ComboBox	m_timeCombo;
		private NumericTextBox					m_timeTextBox;
		private System.ComponentModel.Container components = null;

		public DelayCodeItemControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public CodeItemData CodeItemData
		{
			get { return m_codeItemData; }
		}

		/// <summary>
		/// Setting this raises TextChanged, which rebuilds m_codeItemData.
		/// </summary>
		public int delayTime
		{
			set { m_timeTextBox.Text = value.ToString(); }
		}

		public int delayInterval
		{
			set { m_timeCombo.SelectedIndex = value; }
		}

		/// <summary>
		/// Builds a new CodeItemData each time rather than editing the old one, so callers must
		/// read CodeItemData again after a change. Empty or non-numeric text counts as 0. If no unit
		/// is selected, the description is empty and the delay is 0 ms. Example: 5 seconds becomes
		/// "delay 5 seconds" with 5000 ms, and 1 minute becomes "delay 1 minute" with 60000 ms.
		/// </summary>
		private void UpdateCodeItem()
		{
			string description = string.Empty;
			int time;
			if (!int.TryParse(m_timeTextBox.Text, out time))
				time = 0;
			int milliseconds = 0;

			string delayCommand = "";

			if (m_timeCombo.Text == "milliseconds")
			{
				description = string.Format("delay {0} millisecond{1}", time, time == 1 ? "" : "s");	
				milliseconds = time;
			}
			else if (m_timeCombo.Text == "seconds")
			{
				description = string.Format("delay {0} second{1}", time, time == 1 ? "" : "s");	
				milliseconds = time * 1000;
			}
			else if (m_timeCombo.Text == "minutes")
			{
				description = string.Format("delay {0} minute{1}", time, time == 1 ? "" : "s");	
				milliseconds = time * 1000 * 60;
			}

			delayCommand = "<devicecommand><command>DELAY</command><params><param><name>time</name><value type=\"INT\"><static>{0}</static></value></param></params></devicecommand>";

			string xmlData = string.Format(delayCommand, milliseconds);

			// m_codeItemData stays null until the text or the unit first changes.
			m_codeItemData = new CodeItemData(100000, (CodeItemType)CompType.Delay, description, xmlData);
		}

		private void m_timeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}


		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.m_timeCombo = new System.Windows.Forms.ComboBox();
			this.m_timeTextBox = new NumericTextBox();
			this.SuspendLayout();
			// 
			// m_timeCombo
			// 
			this.m_timeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_timeCombo.Items.AddRange(new object[] {
															 "milliseconds",
															 "seconds",
															 "minutes"});
			this.m_timeCombo.Location = new System.Drawing.Point(59, 4);
			this.m_timeCombo.Name = "m_timeCombo";
			this.m_timeCombo.Size = new System.Drawing.Size(112, 21);
			this.m_timeCombo.TabIndex = 9;
			this.m_timeCombo.SelectedIndexChanged += new System.EventHandler(this.m_timeCombo_SelectedIndexChanged);
			// 
			// m_timeTextBox
			// 
			this.m_timeTextBox.Location = new System.Drawing.Point(3, 4);
			this.m_timeTextBox.MaxLength = 9;
			this.m_timeTextBox.Name = "m_timeTextBox";
			this.m_timeTextBox.Size = new System.Drawing.Size(48, 20);
			this.m_timeTextBox.TabIndex = 8;
			this.m_timeTextBox.Text = "5";
			this.m_timeTextBox.TextChanged += new System.EventHandler(this.m_timeTextBox_TextChanged);
			// 
			// DelayCodeItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_timeCombo);
			this.Controls.Add(this.m_timeTextBox);
			this.Name = "DelayCodeItemControl";
			this.Size = new System.Drawing.Size(176, 28);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// TextBox that only accepts digit keystrokes, by adding the ES_NUMBER window style when
		/// the native control is created.
		/// </summary>
		private class NumericTextBox : System.Windows.Forms.TextBox
		{
			public NumericTextBox()
			{

			}
			protected override CreateParams CreateParams
			{
				get
				{
					// Add the ES_NUMBER style to the parent's creation parameters
					CreateParams Params = base.CreateParams;
					Params.Style |= ES_NUMBER;
					return Params;
				}
			}
		}

		private void m_timeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}
	}
}
