/*
 * A WinForms panel of grouped check boxes picks which sections a system report will contain, then
 * opens a report window filled from those choices. On construction it collects the loaded agents.
 * If one agent with a particular assembly name exposes a Z-Wave interface with a selected
 * controller, it enables the two Z-Wave boxes, which start disabled. Each box change rescans the
 * four group boxes, so the display button stays enabled only while some enabled box is checked.
 * Select All and Deselect All set the boxes together and go through that same rescan.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Reports
{
	public class SystemReportPropertiesControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button m_displayreportButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_projectnotesCheckBox;
		private System.Windows.Forms.CheckBox m_dealerinformationCheckBox;
		private System.Windows.Forms.CheckBox m_projectsettingsCheckBox;
		private System.Windows.Forms.CheckBox m_allowednetworksCheckBox;
		private System.Windows.Forms.CheckBox m_lightingdefaultsCheckBox;
		private System.Windows.Forms.CheckBox m_zwaveinfoCheckBox;
		private System.Windows.Forms.CheckBox m_zigbeeinfoCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox m_systemownerCheckBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox m_ipnetworkCheckBox;
		private System.Windows.Forms.CheckBox m_audiovideoconnectionsCheckBox;
		private System.Windows.Forms.CheckBox m_showunboundCheckBox;
		private System.Windows.Forms.CheckBox m_zwavenetworkCheckBox;
		private System.Windows.Forms.CheckBox m_zigbeenetworkCheckBox;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox m_showprogrammingCheckBox;
		private System.Windows.Forms.CheckBox m_agentsCheckBox;
		private System.Windows.Forms.CheckBox m_systemdesignCheckBox;
		private System.Windows.Forms.Button m_deselectallButton;
		private System.Windows.Forms.Button m_selectallButton;
		/// <summary>
		/// Filled once in the constructor and handed to every report opened from this panel, so
		/// agents loaded later are not included.
		/// </summary>
		private List<SystemAgent> agents = new List<SystemAgent>();

		public SystemReportPropertiesControl()
		{
			InitializeComponent();

			foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
			{
				if (agent.Loaded)
				{
					agents.Add(agent);
					if (agent.AssemblyName.Equals("cylazo"))
					{
						IZWaveAgent ia = agent.Agent as IZWaveAgent;
						if (ia != null)
						{
							// The controller list is refreshed first, and the calling thread then
							// blocks for 500 ms before the list is read.
							ia.UpdateZwaveControllers();
							System.Threading.Thread.Sleep(500);
							foreach (IZWaveController iz in ia.ZWaveControllers)
							{
								// One selected controller is enough to enable both Z-Wave boxes,
								// so the loop stops at the first one.
								if (iz.Selected == true)
								{
									m_zwaveinfoCheckBox.Enabled = m_zwavenetworkCheckBox.Enabled = true;
									break;
								}
							}
						}
					}
				}
			}
		}

		private void m_displayreportButton_Click(object sender, EventArgs e)
		{
			// The report is made of the connected project, as the main form warned on opening.
			if (!C4System.Instance.Connected)
			{
				MessageBox.Show("You must first connect to a Quasario Controller", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// Show is non-modal, so each click opens a separate report window. Checked is read
			// without looking at Enabled, and the Z-Wave boxes start checked, so they pass true
			// even while disabled.
			SystemReportForm v = new SystemReportForm();
			v.StartPosition = FormStartPosition.CenterScreen;
			v.Agents = agents;
			v.ShowProjectSettings = m_projectsettingsCheckBox.Checked;
			v.ShowDealerInformation = m_dealerinformationCheckBox.Checked;
			v.ShowSystemOwner = m_systemownerCheckBox.Checked;
			v.ShowLightingDefaults = m_lightingdefaultsCheckBox.Checked;
			v.ShowProjectNotes = m_projectnotesCheckBox.Checked;
			v.ShowAllowedNetworks = m_allowednetworksCheckBox.Checked;
			v.ShowZigbeeConfiguration = m_zigbeeinfoCheckBox.Checked;
			v.ShowZWaveConfiguration = m_zwaveinfoCheckBox.Checked;

			v.ShowAudioVideoConnections = m_audiovideoconnectionsCheckBox.Checked;
			v.ShowIPNetworkConnections = m_ipnetworkCheckBox.Checked;
			v.ShowZigBeeNetworkConnections = m_zigbeenetworkCheckBox.Checked;
			v.ShowZWaveNetworkConnections = m_zwavenetworkCheckBox.Checked;
			v.ShowUnBoundConnections = m_showunboundCheckBox.Checked;

			v.ShowProgramming = m_showprogrammingCheckBox.Checked;

			v.ShowSystemDesign = m_systemdesignCheckBox.Checked;
			v.ShowSystemDesignAgents = m_agentsCheckBox.Checked;

			v.Show();
		}
		private void SystemReportPropertiesControl_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The unbound box is usable only while Control / AV is checked. This box is wired only to
		/// this handler, so it must also run the shared button check.
		/// </summary>
		private void m_audiovideoconnectionsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_showunboundCheckBox.Enabled = m_audiovideoconnectionsCheckBox.Checked;
			settingsCheckBox_CheckedChanged(sender, e);
		}

		private void m_selectallButton_Click(object sender, EventArgs e)
		{
			SetAllCheckBoxes(true);
		}

		private void m_deselectallButton_Click(object sender, EventArgs e)
		{
			SetAllCheckBoxes(false);
		}

		/// <summary>
		/// Each assignment that changes a value raises CheckedChanged, which recomputes the display
		/// button. The unbound box is never set here; unchecking Control / AV disables it, so the
		/// rescan then ignores it.
		/// </summary>
		private void SetAllCheckBoxes(bool v)
		{
			m_projectsettingsCheckBox.Checked = m_dealerinformationCheckBox.Checked =
			m_systemownerCheckBox.Checked = m_lightingdefaultsCheckBox.Checked =
			m_projectnotesCheckBox.Checked = m_allowednetworksCheckBox.Checked =
			m_zigbeeinfoCheckBox.Checked = m_systemdesignCheckBox.Checked =
			m_agentsCheckBox.Checked = m_audiovideoconnectionsCheckBox.Checked =
			m_ipnetworkCheckBox.Checked = m_zigbeenetworkCheckBox.Checked =
			m_showprogrammingCheckBox.Checked = v;

			// Both Z-Wave boxes are enabled together in the constructor, so testing one stands for
			// the pair.
			if (m_zwaveinfoCheckBox.Enabled)
			{
				m_zwaveinfoCheckBox.Checked = m_zwavenetworkCheckBox.Checked = v;
			}
		}

		/// <summary>
		/// Scans groupBox1 through groupBox4 in order and stops at the first box that is both
		/// checked and enabled. Labels are skipped by the type test. Example: with only Programming
		/// checked, groups one to three find nothing, groupBox4 finds it, and the button is
		/// enabled; with nothing checked, the button is disabled.
		/// </summary>
		private void settingsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			bool enable = false;

			foreach (Control ctrl in groupBox1.Controls)
			{
				if (ctrl is CheckBox)
				{
					if (((CheckBox)ctrl).Checked && ((CheckBox)ctrl).Enabled)
					{
						enable = true;
						break;
					}
				}
			}

			if (enable)
			{
				m_displayreportButton.Enabled = true;
				return;
			}
			else
			{
				foreach (Control ctrl in groupBox2.Controls)
				{
					if (ctrl is CheckBox)
					{
						if (((CheckBox)ctrl).Checked && ((CheckBox)ctrl).Enabled)
						{
							enable = true;
							break;
						}
					}
				}

				if (enable)
				{
					m_displayreportButton.Enabled = true;
					return;
				}
				else
				{
					foreach (Control ctrl in groupBox3.Controls)
					{
						if (ctrl is CheckBox)
						{
							if (((CheckBox)ctrl).Checked && ((CheckBox)ctrl).Enabled)
							{
								enable = true;
								break;
							}
						}
					}

					if (enable)
					{
						m_displayreportButton.Enabled = true;
						return;
					}
					else
					{
						foreach (Control ctrl in groupBox4.Controls)
						{
							if (ctrl is CheckBox)
							{
								if (((CheckBox)ctrl).Checked && ((CheckBox)ctrl).Enabled)
								{
									enable = true;
									break;
								}
							}
						}

						if (enable)
						{
							m_displayreportButton.Enabled = true;
							return;
						}
						else m_displayreportButton.Enabled = enable;
					}

				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each box has its Checked value set before its handler is attached, so setting up the
		/// form raises no handler. Every box starts checked except the unbound one, which starts
		/// unchecked. The Z-Wave pair starts checked but disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.m_displayreportButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_systemownerCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_zwaveinfoCheckBox = new System.Windows.Forms.CheckBox();
			this.m_zigbeeinfoCheckBox = new System.Windows.Forms.CheckBox();
			this.m_allowednetworksCheckBox = new System.Windows.Forms.CheckBox();
			this.m_lightingdefaultsCheckBox = new System.Windows.Forms.CheckBox();
			this.m_projectnotesCheckBox = new System.Windows.Forms.CheckBox();
			this.m_dealerinformationCheckBox = new System.Windows.Forms.CheckBox();
			this.m_projectsettingsCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_deselectallButton = new System.Windows.Forms.Button();
			this.m_selectallButton = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.m_showprogrammingCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.m_zwavenetworkCheckBox = new System.Windows.Forms.CheckBox();
			this.m_zigbeenetworkCheckBox = new System.Windows.Forms.CheckBox();
			this.m_showunboundCheckBox = new System.Windows.Forms.CheckBox();
			this.m_ipnetworkCheckBox = new System.Windows.Forms.CheckBox();
			this.m_audiovideoconnectionsCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_agentsCheckBox = new System.Windows.Forms.CheckBox();
			this.m_systemdesignCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Normal;
			this.gradientPanel1.Size = new System.Drawing.Size(552, 23);
			this.gradientPanel1.TabIndex = 0;
			this.gradientPanel1.Text = "System Report";
			// 
			// m_displayreportButton
			// 
			this.m_displayreportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_displayreportButton.Location = new System.Drawing.Point(431, 521);
			this.m_displayreportButton.Name = "m_displayreportButton";
			this.m_displayreportButton.Size = new System.Drawing.Size(103, 23);
			this.m_displayreportButton.TabIndex = 1;
			this.m_displayreportButton.Text = "Display Report";
			this.m_displayreportButton.UseVisualStyleBackColor = true;
			this.m_displayreportButton.Click += new System.EventHandler(this.m_displayreportButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.m_systemownerCheckBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.m_zwaveinfoCheckBox);
			this.groupBox1.Controls.Add(this.m_zigbeeinfoCheckBox);
			this.groupBox1.Controls.Add(this.m_allowednetworksCheckBox);
			this.groupBox1.Controls.Add(this.m_lightingdefaultsCheckBox);
			this.groupBox1.Controls.Add(this.m_projectnotesCheckBox);
			this.groupBox1.Controls.Add(this.m_dealerinformationCheckBox);
			this.groupBox1.Controls.Add(this.m_projectsettingsCheckBox);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(508, 181);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Project Details ";
			// 
			// m_systemownerCheckBox
			// 
			this.m_systemownerCheckBox.AutoSize = true;
			this.m_systemownerCheckBox.Checked = true;
			this.m_systemownerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_systemownerCheckBox.Location = new System.Drawing.Point(21, 65);
			this.m_systemownerCheckBox.Name = "m_systemownerCheckBox";
			this.m_systemownerCheckBox.Size = new System.Drawing.Size(94, 17);
			this.m_systemownerCheckBox.TabIndex = 9;
			this.m_systemownerCheckBox.Text = "System Owner";
			this.m_systemownerCheckBox.UseVisualStyleBackColor = true;
			this.m_systemownerCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(21, 130);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(464, 1);
			this.label2.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(21, 93);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(464, 1);
			this.label1.TabIndex = 7;
			// 
			// m_zwaveinfoCheckBox
			// 
			this.m_zwaveinfoCheckBox.Checked = true;
			this.m_zwaveinfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_zwaveinfoCheckBox.Enabled = false;
			this.m_zwaveinfoCheckBox.Location = new System.Drawing.Point(194, 145);
			this.m_zwaveinfoCheckBox.Name = "m_zwaveinfoCheckBox";
			this.m_zwaveinfoCheckBox.Size = new System.Drawing.Size(179, 17);
			this.m_zwaveinfoCheckBox.TabIndex = 6;
			this.m_zwaveinfoCheckBox.Text = "Z-Wave Configuration";
			this.m_zwaveinfoCheckBox.UseVisualStyleBackColor = true;
			this.m_zwaveinfoCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_zigbeeinfoCheckBox
			// 
			this.m_zigbeeinfoCheckBox.AutoSize = true;
			this.m_zigbeeinfoCheckBox.Checked = true;
			this.m_zigbeeinfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_zigbeeinfoCheckBox.Location = new System.Drawing.Point(21, 145);
			this.m_zigbeeinfoCheckBox.Name = "m_zigbeeinfoCheckBox";
			this.m_zigbeeinfoCheckBox.Size = new System.Drawing.Size(125, 17);
			this.m_zigbeeinfoCheckBox.TabIndex = 5;
			this.m_zigbeeinfoCheckBox.Text = "Zigbee Configuration";
			this.m_zigbeeinfoCheckBox.UseVisualStyleBackColor = true;
			this.m_zigbeeinfoCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_allowednetworksCheckBox
			// 
			this.m_allowednetworksCheckBox.AutoSize = true;
			this.m_allowednetworksCheckBox.Checked = true;
			this.m_allowednetworksCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_allowednetworksCheckBox.Location = new System.Drawing.Point(21, 104);
			this.m_allowednetworksCheckBox.Name = "m_allowednetworksCheckBox";
			this.m_allowednetworksCheckBox.Size = new System.Drawing.Size(111, 17);
			this.m_allowednetworksCheckBox.TabIndex = 4;
			this.m_allowednetworksCheckBox.Text = "Allowed Networks";
			this.m_allowednetworksCheckBox.UseVisualStyleBackColor = true;
			this.m_allowednetworksCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_lightingdefaultsCheckBox
			// 
			this.m_lightingdefaultsCheckBox.AutoSize = true;
			this.m_lightingdefaultsCheckBox.Checked = true;
			this.m_lightingdefaultsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_lightingdefaultsCheckBox.Location = new System.Drawing.Point(194, 19);
			this.m_lightingdefaultsCheckBox.Name = "m_lightingdefaultsCheckBox";
			this.m_lightingdefaultsCheckBox.Size = new System.Drawing.Size(105, 17);
			this.m_lightingdefaultsCheckBox.TabIndex = 3;
			this.m_lightingdefaultsCheckBox.Text = "Lighting Defaults";
			this.m_lightingdefaultsCheckBox.UseVisualStyleBackColor = true;
			this.m_lightingdefaultsCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_projectnotesCheckBox
			// 
			this.m_projectnotesCheckBox.AutoSize = true;
			this.m_projectnotesCheckBox.Checked = true;
			this.m_projectnotesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_projectnotesCheckBox.Location = new System.Drawing.Point(194, 42);
			this.m_projectnotesCheckBox.Name = "m_projectnotesCheckBox";
			this.m_projectnotesCheckBox.Size = new System.Drawing.Size(90, 17);
			this.m_projectnotesCheckBox.TabIndex = 2;
			this.m_projectnotesCheckBox.Text = "Project Notes";
			this.m_projectnotesCheckBox.UseVisualStyleBackColor = true;
			this.m_projectnotesCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_dealerinformationCheckBox
			// 
			this.m_dealerinformationCheckBox.AutoSize = true;
			this.m_dealerinformationCheckBox.Checked = true;
			this.m_dealerinformationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_dealerinformationCheckBox.Location = new System.Drawing.Point(21, 42);
			this.m_dealerinformationCheckBox.Name = "m_dealerinformationCheckBox";
			this.m_dealerinformationCheckBox.Size = new System.Drawing.Size(112, 17);
			this.m_dealerinformationCheckBox.TabIndex = 1;
			this.m_dealerinformationCheckBox.Text = "Dealer Information";
			this.m_dealerinformationCheckBox.UseVisualStyleBackColor = true;
			this.m_dealerinformationCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_projectsettingsCheckBox
			// 
			this.m_projectsettingsCheckBox.AutoSize = true;
			this.m_projectsettingsCheckBox.Checked = true;
			this.m_projectsettingsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_projectsettingsCheckBox.Location = new System.Drawing.Point(21, 19);
			this.m_projectsettingsCheckBox.Name = "m_projectsettingsCheckBox";
			this.m_projectsettingsCheckBox.Size = new System.Drawing.Size(100, 17);
			this.m_projectsettingsCheckBox.TabIndex = 0;
			this.m_projectsettingsCheckBox.Text = "Project Settings";
			this.m_projectsettingsCheckBox.UseVisualStyleBackColor = true;
			this.m_projectsettingsCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.m_deselectallButton);
			this.panel1.Controls.Add(this.m_selectallButton);
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(20, 29);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(514, 486);
			this.panel1.TabIndex = 3;
			// 
			// m_deselectallButton
			// 
			this.m_deselectallButton.Location = new System.Drawing.Point(81, 445);
			this.m_deselectallButton.Name = "m_deselectallButton";
			this.m_deselectallButton.Size = new System.Drawing.Size(75, 23);
			this.m_deselectallButton.TabIndex = 7;
			this.m_deselectallButton.Text = "Deselect All";
			this.m_deselectallButton.UseVisualStyleBackColor = true;
			this.m_deselectallButton.Click += new System.EventHandler(this.m_deselectallButton_Click);
			// 
			// m_selectallButton
			// 
			this.m_selectallButton.Location = new System.Drawing.Point(0, 445);
			this.m_selectallButton.Name = "m_selectallButton";
			this.m_selectallButton.Size = new System.Drawing.Size(75, 23);
			this.m_selectallButton.TabIndex = 6;
			this.m_selectallButton.Text = "Select All";
			this.m_selectallButton.UseVisualStyleBackColor = true;
			this.m_selectallButton.Click += new System.EventHandler(this.m_selectallButton_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.m_showprogrammingCheckBox);
			this.groupBox4.Location = new System.Drawing.Point(3, 365);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(508, 74);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Programming";
			// 
			// m_showprogrammingCheckBox
			// 
			this.m_showprogrammingCheckBox.AutoSize = true;
			this.m_showprogrammingCheckBox.Checked = true;
			this.m_showprogrammingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_showprogrammingCheckBox.Location = new System.Drawing.Point(21, 29);
			this.m_showprogrammingCheckBox.Name = "m_showprogrammingCheckBox";
			this.m_showprogrammingCheckBox.Size = new System.Drawing.Size(137, 17);
			this.m_showprogrammingCheckBox.TabIndex = 0;
			this.m_showprogrammingCheckBox.Text = "Include all programming";
			this.m_showprogrammingCheckBox.UseVisualStyleBackColor = true;
			this.m_showprogrammingCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.m_zwavenetworkCheckBox);
			this.groupBox3.Controls.Add(this.m_zigbeenetworkCheckBox);
			this.groupBox3.Controls.Add(this.m_showunboundCheckBox);
			this.groupBox3.Controls.Add(this.m_ipnetworkCheckBox);
			this.groupBox3.Controls.Add(this.m_audiovideoconnectionsCheckBox);
			this.groupBox3.Location = new System.Drawing.Point(3, 264);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(508, 100);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Connections";
			// 
			// m_zwavenetworkCheckBox
			// 
			this.m_zwavenetworkCheckBox.AutoSize = true;
			this.m_zwavenetworkCheckBox.Checked = true;
			this.m_zwavenetworkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_zwavenetworkCheckBox.Enabled = false;
			this.m_zwavenetworkCheckBox.Location = new System.Drawing.Point(377, 66);
			this.m_zwavenetworkCheckBox.Name = "m_zwavenetworkCheckBox";
			this.m_zwavenetworkCheckBox.Size = new System.Drawing.Size(108, 17);
			this.m_zwavenetworkCheckBox.TabIndex = 4;
			this.m_zwavenetworkCheckBox.Text = "Z-Wave Network";
			this.m_zwavenetworkCheckBox.UseVisualStyleBackColor = true;
			this.m_zwavenetworkCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_zigbeenetworkCheckBox
			// 
			this.m_zigbeenetworkCheckBox.AutoSize = true;
			this.m_zigbeenetworkCheckBox.Checked = true;
			this.m_zigbeenetworkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_zigbeenetworkCheckBox.Location = new System.Drawing.Point(194, 66);
			this.m_zigbeenetworkCheckBox.Name = "m_zigbeenetworkCheckBox";
			this.m_zigbeenetworkCheckBox.Size = new System.Drawing.Size(103, 17);
			this.m_zigbeenetworkCheckBox.TabIndex = 3;
			this.m_zigbeenetworkCheckBox.Text = "Zigbee Network";
			this.m_zigbeenetworkCheckBox.UseVisualStyleBackColor = true;
			this.m_zigbeenetworkCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_showunboundCheckBox
			// 
			this.m_showunboundCheckBox.AutoSize = true;
			this.m_showunboundCheckBox.Location = new System.Drawing.Point(194, 29);
			this.m_showunboundCheckBox.Name = "m_showunboundCheckBox";
			this.m_showunboundCheckBox.Size = new System.Drawing.Size(279, 17);
			this.m_showunboundCheckBox.TabIndex = 2;
			this.m_showunboundCheckBox.Text = "(Optional) Include Unbound Control A/V Connections ";
			this.m_showunboundCheckBox.UseVisualStyleBackColor = true;
			this.m_showunboundCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_ipnetworkCheckBox
			// 
			this.m_ipnetworkCheckBox.AutoSize = true;
			this.m_ipnetworkCheckBox.Checked = true;
			this.m_ipnetworkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ipnetworkCheckBox.Location = new System.Drawing.Point(21, 66);
			this.m_ipnetworkCheckBox.Name = "m_ipnetworkCheckBox";
			this.m_ipnetworkCheckBox.Size = new System.Drawing.Size(79, 17);
			this.m_ipnetworkCheckBox.TabIndex = 1;
			this.m_ipnetworkCheckBox.Text = "IP Network";
			this.m_ipnetworkCheckBox.UseVisualStyleBackColor = true;
			this.m_ipnetworkCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_audiovideoconnectionsCheckBox
			// 
			this.m_audiovideoconnectionsCheckBox.AutoSize = true;
			this.m_audiovideoconnectionsCheckBox.Checked = true;
			this.m_audiovideoconnectionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_audiovideoconnectionsCheckBox.Location = new System.Drawing.Point(21, 29);
			this.m_audiovideoconnectionsCheckBox.Name = "m_audiovideoconnectionsCheckBox";
			this.m_audiovideoconnectionsCheckBox.Size = new System.Drawing.Size(84, 17);
			this.m_audiovideoconnectionsCheckBox.TabIndex = 0;
			this.m_audiovideoconnectionsCheckBox.Text = "Control / AV";
			this.m_audiovideoconnectionsCheckBox.UseVisualStyleBackColor = true;
			this.m_audiovideoconnectionsCheckBox.CheckedChanged += new System.EventHandler(this.m_audiovideoconnectionsCheckBox_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.m_agentsCheckBox);
			this.groupBox2.Controls.Add(this.m_systemdesignCheckBox);
			this.groupBox2.Location = new System.Drawing.Point(3, 190);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(508, 73);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "System Design";
			// 
			// m_agentsCheckBox
			// 
			this.m_agentsCheckBox.AutoSize = true;
			this.m_agentsCheckBox.Checked = true;
			this.m_agentsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_agentsCheckBox.Location = new System.Drawing.Point(194, 32);
			this.m_agentsCheckBox.Name = "m_agentsCheckBox";
			this.m_agentsCheckBox.Size = new System.Drawing.Size(150, 17);
			this.m_agentsCheckBox.TabIndex = 1;
			this.m_agentsCheckBox.Text = "Include configured Agents";
			this.m_agentsCheckBox.UseVisualStyleBackColor = true;
			this.m_agentsCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// m_systemdesignCheckBox
			// 
			this.m_systemdesignCheckBox.AutoSize = true;
			this.m_systemdesignCheckBox.Checked = true;
			this.m_systemdesignCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_systemdesignCheckBox.Location = new System.Drawing.Point(21, 32);
			this.m_systemdesignCheckBox.Name = "m_systemdesignCheckBox";
			this.m_systemdesignCheckBox.Size = new System.Drawing.Size(158, 17);
			this.m_systemdesignCheckBox.TabIndex = 0;
			this.m_systemdesignCheckBox.Text = "Include System Design data";
			this.m_systemdesignCheckBox.UseVisualStyleBackColor = true;
			this.m_systemdesignCheckBox.CheckedChanged += new System.EventHandler(this.settingsCheckBox_CheckedChanged);
			// 
			// SystemReportPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.m_displayreportButton);
			this.Controls.Add(this.gradientPanel1);
			this.Name = "SystemReportPropertiesControl";
			this.Size = new System.Drawing.Size(552, 557);
			this.Load += new System.EventHandler(this.SystemReportPropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
