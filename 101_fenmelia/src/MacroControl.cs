/*
 * Macro settings section with a drop-down of MacroEntry items, headed by a "(None)" entry whose ID
 * is -1. Selections are kept and restored by macro ID rather than by position. The saved ID is -1
 * when nothing or "(None)" is chosen.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace fenmelia
{
	public class MacroControl : ControlBase
	{
		ComboBox comboMacros;
		private Container components = null;
		private ArrayList m_macros = new ArrayList();

		public MacroControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Initializing = true;
			Initializing = false;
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
			this.comboMacros = new System.Windows.Forms.ComboBox();
			this.m_clientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Controls.Add(this.comboMacros);
			this.m_clientPanel.Size = new System.Drawing.Size(190, 96);
			this.m_clientPanel.TabIndex = 0;
			// 
			// comboMacros
			// 
			this.comboMacros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboMacros.DisplayMember = "Name";
			this.comboMacros.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMacros.FormattingEnabled = true;
			this.comboMacros.Location = new System.Drawing.Point(10, 11);
			this.comboMacros.Name = "comboMacros";
			this.comboMacros.Size = new System.Drawing.Size(171, 21);
			this.comboMacros.TabIndex = 0;
			this.comboMacros.SelectedIndexChanged += new System.EventHandler(this.comboMacros_SelectedIndexChanged);
			// 
			// MacroControl
			// 
			this.Heading = "Macro";
			this.Name = "MacroControl";
			this.Size = new System.Drawing.Size(192, 121);
			this.m_clientPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public ArrayList Macros
		{
			set
			{
				// The current selection's ID is carried over to the reload. Initializing is not
				// set here, so the reload can raise SettingsChanged.
				m_macros = value;
				Agent.MacroEntry selected = comboMacros.SelectedItem as Agent.MacroEntry;
				this.reloadMacros(selected != null ? selected.ID : -1);
			}
			get { return m_macros; }
		}

		/// <summary>
		/// Falls back to "(None)" when no entry has selectedId, and with duplicate IDs the last
		/// match wins. The list must hold Agent.MacroEntry items, such as those from
		/// Agent.GetMacroList.
		/// </summary>
		private void reloadMacros(int selectedId)
		{
			comboMacros.Items.Clear();
			int selectedIndex = comboMacros.Items.Add(new Agent.MacroEntry(-1, "(None)"));
			foreach (Agent.MacroEntry macro in m_macros)
			{
				int index = comboMacros.Items.Add(macro);
				if (selectedId == macro.ID)
					selectedIndex = index;
			}
			comboMacros.SelectedIndex = selectedIndex;
		}

		public MacroSettings MacroSettings
		{
			set
			{
				Initializing = true;
				Checked = value.Enabled;
				reloadMacros(value.ID);
				Initializing = false;
			}
			get { Agent.MacroEntry selected = comboMacros.SelectedItem as Agent.MacroEntry; return new MacroSettings {Enabled = Checked, ID = selected != null ? selected.ID : -1}; }
		}

		private void comboMacros_SelectedIndexChanged(object sender, EventArgs e)
		{
			FireSettingsChanged();
		}
	}
}
