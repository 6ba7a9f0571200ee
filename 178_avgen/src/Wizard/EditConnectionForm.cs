// The dialog that adds or edits one audio/video connection of the driver (name, input or output, RF
// or line level, proxy).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// Connection name, direction (input/output), signal kind (RF/line level) and, when the driver
	/// has more than one proxy, the proxy the connection belongs to.
	/// </summary>
	public class EditConnectionForm : WizardDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.GroupBox directionGroupBox;
		private System.Windows.Forms.RadioButton inputRadioButton;
		private System.Windows.Forms.RadioButton outputRadioButton;
		private System.Windows.Forms.GroupBox typeGroupBox;
		private System.Windows.Forms.RadioButton lineLevelRadioButton;
		private System.Windows.Forms.RadioButton rfRadioButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox proxyComboBox;
		private List<string> m_proxies;

		/// <summary>
		/// A new connection starts as a line level input.
		/// </summary>
		public EditConnectionForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Trimmed connection name.
		/// </summary>
		public string ConnectionName
		{
			get { return nameTextBox.Text.Trim(); }
			set { nameTextBox.Text = value; }
		}

		public bool Input
		{
			get { return inputRadioButton.Checked; }
			set { inputRadioButton.Checked = value; outputRadioButton.Checked = !value; }
		}

		public bool Output
		{
			get { return outputRadioButton.Checked; }
			set { outputRadioButton.Checked = value; inputRadioButton.Checked = !value; }
		}

		public bool RF
		{
			get { return rfRadioButton.Checked; }
			set { rfRadioButton.Checked = value; lineLevelRadioButton.Checked = !value; }
		}

		public bool LineLevel
		{
			get { return lineLevelRadioButton.Checked; }
			set { lineLevelRadioButton.Checked = value; rfRadioButton.Checked = !value; }
		}

		/// <summary>
		/// The driver's proxies; the proxy choice is shown only when there is more than one.
		/// </summary>
		public List<string> Proxies
		{
			get { return m_proxies; }
			set
			{
				m_proxies = value;
				proxyComboBox.Items.Clear();
				if (m_proxies != null)
				{
					foreach (string proxy in m_proxies)
						proxyComboBox.Items.Add(proxy);
				}
				bool show = proxyComboBox.Items.Count > 1;
				label2.Visible = show;
				proxyComboBox.Visible = show;
			}
		}

		/// <summary>
		/// The chosen proxy; null when none is selected.
		/// </summary>
		public string Proxy
		{
			get { return proxyComboBox.SelectedItem as string; }
			set { proxyComboBox.SelectedItem = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.directionGroupBox = new System.Windows.Forms.GroupBox();
			this.inputRadioButton = new System.Windows.Forms.RadioButton();
			this.outputRadioButton = new System.Windows.Forms.RadioButton();
			this.typeGroupBox = new System.Windows.Forms.GroupBox();
			this.lineLevelRadioButton = new System.Windows.Forms.RadioButton();
			this.rfRadioButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.proxyComboBox = new System.Windows.Forms.ComboBox();
			this.directionGroupBox.SuspendLayout();
			this.typeGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Location = new System.Drawing.Point(104, 256);
			this.m_okButton.TabIndex = 5;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Location = new System.Drawing.Point(192, 256);
			this.m_cancelButton.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(15, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(104, 56);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(168, 22);
			this.nameTextBox.TabIndex = 0;
			// 
			// directionGroupBox
			// 
			this.directionGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.directionGroupBox.Controls.Add(this.inputRadioButton);
			this.directionGroupBox.Controls.Add(this.outputRadioButton);
			this.directionGroupBox.Location = new System.Drawing.Point(15, 92);
			this.directionGroupBox.Name = "directionGroupBox";
			this.directionGroupBox.Size = new System.Drawing.Size(125, 72);
			this.directionGroupBox.TabIndex = 1;
			this.directionGroupBox.TabStop = false;
			this.directionGroupBox.Text = "Direction";
			// 
			// inputRadioButton
			// 
			this.inputRadioButton.Checked = true;
			this.inputRadioButton.Location = new System.Drawing.Point(10, 20);
			this.inputRadioButton.Name = "inputRadioButton";
			this.inputRadioButton.Size = new System.Drawing.Size(100, 20);
			this.inputRadioButton.TabIndex = 0;
			this.inputRadioButton.TabStop = true;
			this.inputRadioButton.Text = "Input";
			// 
			// outputRadioButton
			// 
			this.outputRadioButton.Location = new System.Drawing.Point(10, 44);
			this.outputRadioButton.Name = "outputRadioButton";
			this.outputRadioButton.Size = new System.Drawing.Size(100, 20);
			this.outputRadioButton.TabIndex = 1;
			this.outputRadioButton.Text = "Output";
			// 
			// typeGroupBox
			// 
			this.typeGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.typeGroupBox.Controls.Add(this.lineLevelRadioButton);
			this.typeGroupBox.Controls.Add(this.rfRadioButton);
			this.typeGroupBox.Location = new System.Drawing.Point(147, 92);
			this.typeGroupBox.Name = "typeGroupBox";
			this.typeGroupBox.Size = new System.Drawing.Size(125, 72);
			this.typeGroupBox.TabIndex = 2;
			this.typeGroupBox.TabStop = false;
			this.typeGroupBox.Text = "Type";
			// 
			// lineLevelRadioButton
			// 
			this.lineLevelRadioButton.Checked = true;
			this.lineLevelRadioButton.Location = new System.Drawing.Point(10, 20);
			this.lineLevelRadioButton.Name = "lineLevelRadioButton";
			this.lineLevelRadioButton.Size = new System.Drawing.Size(100, 20);
			this.lineLevelRadioButton.TabIndex = 0;
			this.lineLevelRadioButton.TabStop = true;
			this.lineLevelRadioButton.Text = "Line Level";
			// 
			// rfRadioButton
			// 
			this.rfRadioButton.Location = new System.Drawing.Point(10, 44);
			this.rfRadioButton.Name = "rfRadioButton";
			this.rfRadioButton.Size = new System.Drawing.Size(100, 20);
			this.rfRadioButton.TabIndex = 1;
			this.rfRadioButton.Text = "RF";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(15, 180);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.Text = "Proxy:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Visible = false;
			// 
			// proxyComboBox
			// 
			this.proxyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.proxyComboBox.Location = new System.Drawing.Point(104, 180);
			this.proxyComboBox.Name = "proxyComboBox";
			this.proxyComboBox.Size = new System.Drawing.Size(168, 24);
			this.proxyComboBox.TabIndex = 3;
			this.proxyComboBox.Visible = false;
			// 
			// EditConnectionForm
			// 
			this.ClientSize = new System.Drawing.Size(285, 304);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.directionGroupBox);
			this.Controls.Add(this.typeGroupBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.proxyComboBox);
			this.Name = "EditConnectionForm";
			this.Text = "Connection";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditConnectionForm_Closing);
			this.directionGroupBox.ResumeLayout(false);
			this.typeGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void EditConnectionForm_Closing(object sender, CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK && ConnectionName == "")
			{
				MessageBox.Show(this, "Please provide a connection name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
	}
}
