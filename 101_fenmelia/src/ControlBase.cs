/*
 * Base panel for settings sections, where a header checkbox titled by Heading enables or disables
 * the client panel that subclasses fill with their own controls. Subclasses call
 * FireSettingsChanged after edits and set Initializing around programmatic loads. While
 * Initializing is set, the SettingsChanged event stays silent.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Quasario.Designer.Controls;

namespace fenmelia
{
	public class ControlBase : UserControl
	{
		private GradientPanel m_header;
		private CheckBox m_enabledCheckBox;
		protected Panel m_clientPanel;

		public event SettingsChangedEventHandler SettingsChanged;

		private Container components = null;
		private bool m_initializing;

		public ControlBase()
		{
			InitializeComponent();
			// The checkbox starts unchecked, so the client panel starts disabled.
			SetUIState();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.m_enabledCheckBox = new System.Windows.Forms.CheckBox();
			this.m_clientPanel = new System.Windows.Forms.Panel();
			this.m_header.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Controls.Add(this.m_enabledCheckBox);
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Location = new System.Drawing.Point(1, 1);
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Blue;
			this.m_header.Size = new System.Drawing.Size(190, 23);
			this.m_header.TabIndex = 0;
			// 
			// m_enabledCheckBox
			// 
			this.m_enabledCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_enabledCheckBox.Location = new System.Drawing.Point(8, 0);
			this.m_enabledCheckBox.Name = "m_enabledCheckBox";
			this.m_enabledCheckBox.Size = new System.Drawing.Size(128, 23);
			this.m_enabledCheckBox.TabIndex = 0;
			this.m_enabledCheckBox.Text = "Heading";
			this.m_enabledCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_clientPanel.Location = new System.Drawing.Point(1, 24);
			this.m_clientPanel.Name = "m_clientPanel";
			this.m_clientPanel.Size = new System.Drawing.Size(190, 271);
			this.m_clientPanel.TabIndex = 1;
			// 
			// ControlBase
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_clientPanel);
			this.Controls.Add(this.m_header);
			this.DockPadding.All = 1;
			this.Name = "ControlBase";
			this.Size = new System.Drawing.Size(192, 296);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintBorder);
			this.m_header.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected bool Initializing
		{
			get
			{
				return m_initializing;
			}
			set 
			{ 
				m_initializing = value;
			}
		}

		public string Heading
		{
			get
			{
				return m_enabledCheckBox.Text;
			}
			set
			{
				m_enabledCheckBox.Text = value;
			}
		}

		public bool Checked
		{
			set
			{
				// When the value actually changes, CheckedChanged also runs OnEnableCheckChanged,
				// so SettingsChanged can be raised twice. An unchanged value raises it once.
				m_enabledCheckBox.Checked = value;
				FireSettingsChanged();
			}
			get
			{
				return m_enabledCheckBox.Checked;
			}
		}

		private void OnPaintBorder(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int borderWidth = 1;
			Color borderColor = Scheme.BorderColor;
			// The DockPadding of 1 keeps the child controls off this one-pixel border.
			ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle,
				borderColor, borderWidth, ButtonBorderStyle.Solid,
				borderColor, borderWidth, ButtonBorderStyle.Solid,
				borderColor, borderWidth, ButtonBorderStyle.Solid,
				borderColor, borderWidth, ButtonBorderStyle.Solid);
		}
		
		private void SetUIState()
		{
			m_clientPanel.Enabled = m_enabledCheckBox.Checked;
		}

		private void OnEnableCheckChanged(object sender, EventArgs e)
		{
			SetUIState();
			FireSettingsChanged();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			PerformLayout();
		}

		/// <summary>
		/// Accepts null. A Value above Maximum is set back to Maximum.
		/// </summary>
		public static void ValidateNumericUpDown(NumericUpDown upDown)
		{
			if (upDown != null)
			{
				if (upDown.Value > upDown.Maximum)
				{
					upDown.Value = upDown.Maximum;
				}
				else if (upDown.Minimum < upDown.Minimum)
				{
					upDown.Value = upDown.Minimum;
				}
			}
		}

		protected void FireSettingsChanged()
		{
			if (SettingsChanged != null && !Initializing)
			{
				SettingsChanged(this);	
			}
		}
	}
}
