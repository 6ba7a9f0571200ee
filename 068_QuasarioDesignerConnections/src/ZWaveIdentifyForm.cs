/*
 * Drives a modal window that identifies Z-Wave devices one binding at a time: for the binding the
 * panel selects it shows the device's identify control, starts identification through the binding
 * manager and follows progress through events from the Z-Wave agent and the system. Agent
 * callbacks may arrive on other threads, so each UI-touching handler re-posts itself with
 * BeginInvoke. A one-second timer counts down the identify window and also re-enables the form if
 * it stays disabled too long. m_binding, m_isDeviceIdentifying, m_configuringDevice and the timer
 * state are shared by all handlers, and navigation always cancels, waits for an abort reply,
 * advances the panel and rebinds, in that order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Features;
using BrightIdeasSoftware;

namespace Quasario.Designer.Connections
{
	public class ZWaveIdentifyForm : SizeManagedForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_addressBox;
		private System.Windows.Forms.Button m_prevButton;
		private System.Windows.Forms.Button m_nextButton;
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.Button m_disconnectButton;
		private System.Windows.Forms.Timer m_identifyTimer;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Label m_progressLabel;
		private System.Windows.Forms.Label m_errorLabel;
		private BrightIdeasSoftware.MultiImageRenderer multiImageRenderer1;
		private System.Windows.Forms.Label dskLabel;
		private System.Windows.Forms.TextBox dskTextBox;
		private System.Windows.Forms.Button ConfirmDSK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel dskPanel;
		private Label m_zwaveserverLabel;
		private ComboBox m_zwaveserverComboBox;
		private GroupBox m_groupBox1;
		private GroupBox m_groupBox2;
		/// <summary>
		/// Default length in seconds of the identify countdown and of the watchdog that re-enables
		/// a disabled form; also the designer maximum of the progress bar.
		/// </summary>
		private const int MAXTIMER = 120;
		private ZWaveBindingPanel m_panel;
		private NetworkBinding m_binding;
		/// <summary>
		/// True between asking the binding manager to identify and receiving a final identify or
		/// configuration result; CancelIdentify only sends a cancel while it is set.
		/// </summary>
		private bool m_isDeviceIdentifying = false;
		/// <summary>
		/// Backing field for addingDeviceInProgress; set it through the property so the re-enable
		/// countdown restarts.
		/// </summary>
		private bool m_addingDeviceInProgress;
		/// <summary>
		/// Seconds left in the identify window; identifyTimer_Tick decrements it once per tick and
		/// reports failure once it reaches zero.
		/// </summary>
		private int maxTimeout = MAXTIMER;
		/// <summary>
		/// Address of the device whose configuration is running, or empty; while non-empty, Close
		/// asks before aborting, and finish messages are matched against it.
		/// </summary>
		private string m_configuringDevice = "";
		private string m_identifyingAddress = String.Empty;
		/// <summary>
		/// Device of the binding that was shown before the last Previous or Next; OnTextChanged
		/// will not remove the binding when the address box is cleared for this same device.
		/// </summary>
		private Device m_previousDevice;


		/// <summary>
		/// Tick countdown that re-enables the form and Close button when it reaches zero; reset to
		/// MAXTIMER whenever addingDeviceInProgress is assigned.
		/// </summary>
		private int m_enableFormTimmer = MAXTIMER;

		// This timer is used to display a
		// message about a device already being identified
		// for a limit of 5 seconds.
		System.Windows.Forms.Timer m_alreadyIdentifiedTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Subscribes to system and agent events, with the version-2 and project-extension events
		/// only when the agent implements those interfaces, then lists each controller that is
		/// selected and has a known device; Dispose must undo the same subscriptions.
		/// </summary>
		public ZWaveIdentifyForm(ZWaveBindingPanel panel)
		{
			InitializeComponent();

			m_panel = panel;

			C4System.Instance.NetworkBindingChanged += new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
			C4System.Instance.DeviceAlreadyIdentified += new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);
			m_panel.ZwaveAgent.ZWaveIdentifyChanged += new ZWaveIdentifyChangedHandler(ZwaveAgent_ZWaveIdentifyChanged);
			m_panel.ZwaveAgent.ZWaveConfigurationMessageEvent += new ZWaveConfigurationMessageHandler(ZwaveAgent_ZWaveConfigurationMessageEvent);
			m_panel.ZwaveAgent.ZWaveOperationAborted += new ZWaveOperationAbortedHandler(OnOperationAborted);
			//Determine if Interface IZWave2Agent is implemented on current ZWave agent.
			if (m_panel.ZwaveAgent is IZWave2Agent)
			{
				(m_panel.ZwaveAgent as IZWave2Agent).ZWaveIdentifyChanged2 += new ZWaveIdentifyChanged2Handler(ZwaveAgent_ZWaveIdentifyChanged2);
				(m_panel.ZwaveAgent as IZWave2Agent).ZWaveDskStatusChanged += new ZWaveDskStatusChangedHandler(ZWaveAgent_ZWaveDskStatusChanged);
			}
			//Determine if Interface IZWave2AgentProjectExtension is implemented on current ZWave agent for project extension.
			if (m_panel.ZwaveAgent is IZWave2AgentProjectExtension)
			{
				(m_panel.ZwaveAgent as IZWave2AgentProjectExtension).ZWave2ConfigurationMessageEvent += new ZWave2ConfigurationMessageHandler(ZwaveAgent_ZWave2ConfigurationMessageEvent);
			}

			// Select the appropriate server
			foreach (IZWaveController controller in m_panel.ZwaveAgent.ZWaveControllers)
			{
				// Controllers whose DeviceID maps to no device are skipped, so the list can be
				// shorter than ZWaveControllers.
				Device device = C4System.Instance.ItemManager.DeviceFromID(controller.DeviceID);
				if (device == null)
					continue;

				ZWaveComboBoxItem item = new ZWaveComboBoxItem(device);
				if (controller.Selected == true)
				{
					m_zwaveserverComboBox.Items.Add(item);
				}
			}

			// With no selected controller the box stays empty, and SetCurrentBinding then shows an
			// error and closes the form.
			if (m_zwaveserverComboBox.Items.Count > 0)
			{
				m_zwaveserverComboBox.SelectedIndex = 0;
			}

		}

		/// <summary>
		/// Reports a downgraded security level once a device finishes joining; ignored after the
		/// window handle is gone, since BeginInvoke would fail.
		/// </summary>
		void ZwaveAgent_ZWave2ConfigurationMessageEvent(string result, string operation, string security_status, string uuid)
		{
			if (!this.IsHandleCreated || this.Disposing || this.IsDisposed)
				return;

			if (InvokeRequired)
			{
				BeginInvoke(new ZWave2ConfigurationMessageHandler(ZwaveAgent_ZWave2ConfigurationMessageEvent), result, operation, security_status, uuid);
				return;
			}

			// A null security_status makes the Contains test null, which is not equal to false, so
			// no message is shown in that case.
			if (result == "success" && operation == "finish" && security_status?.Contains("Z-Wave S2") == false)
			{
				// Looks for a selected controller in any S2 state; only its S2_Connection_Failed
				// state leads to the first pair of messages, otherwise the controller is treated
				// as not S2 capable.
				IZWaveController isSecurityS2ContrFound = m_panel.ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true
																 && (zc.Status == ZWaveDaemonStatus.S2_Wait_DSK ||
																	 zc.Status == ZWaveDaemonStatus.S2_Connected ||
																	 zc.Status == ZWaveDaemonStatus.S2_Wait_Security_Sync ||
																	 zc.Status == ZWaveDaemonStatus.S2_Connection_Failed));
				if (isSecurityS2ContrFound != null && isSecurityS2ContrFound.Status == ZWaveDaemonStatus.S2_Connection_Failed)
				{
					if(security_status?.Contains("Z-Wave S0") == true)
						m_errorLabel.Text = "This device joined the mesh with a lower security level (S0) to a Z-Wave S2 capable network.";
					else
						m_errorLabel.Text = "Please be aware that this node is unable to be included securely, or there was an error during joining a Z-Wave S2 capable network.";

					m_errorLabel.Visible = true;
				}
				else
				{
					m_errorLabel.Text = "This device joined the mesh with a lower security level (Z-Wave S0) because the controller is not capable of higher security (Z-Wave S2).";
					m_errorLabel.Visible = true;
				}
			}
		}

		/// <summary>
		/// Shows where a device that was just identified is already bound; the message hides itself
		/// after five seconds.
		/// </summary>
		private void OnDeviceAlreadyIdentified(int deviceId)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified), deviceId);

				return;
			}

			//Error message if device with same id has already been identified on different location
			ArrayList networkBindingList = C4System.Instance.BindingManager.GetNetworkBindingsByDevice(deviceId);
			NetworkBinding m_networkBinding1 = null;
			// If the device has several Z-Wave bindings, the last one in the list is the one
			// reported.
			foreach (NetworkBinding network in networkBindingList)
			{
				if (network.AddressType == AddressType.Zwave)
				{
					m_networkBinding1 = network;
				}
			}

			if (m_networkBinding1 != null)
			{
				m_errorLabel.Text = string.Format("The Device is already identified in this project as {0}->{1}.",
												m_networkBinding1.Device.Parent.DisplayItem.Name, m_networkBinding1.Device.DisplayItem.Name);

				m_errorLabel.Visible = true;
				// Interval is in milliseconds, so 5000 gives the five seconds the label stays
				// visible.
				m_alreadyIdentifiedTimer.Interval = 5000;
				m_alreadyIdentifiedTimer.Start();
				m_alreadyIdentifiedTimer.Tick += (sender, e) =>
				{
					m_alreadyIdentifiedTimer.Stop();
					m_errorLabel.Hide();
					this.Update();
				};
			}
		}

		/// <summary>
		/// Removes every handler the constructor attached so the agent and the system no longer
		/// call into a disposed form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_panel.ZwaveAgent is IZWave2Agent)
				{
					(m_panel.ZwaveAgent as IZWave2Agent).ZWaveIdentifyChanged2 -= new ZWaveIdentifyChanged2Handler(ZwaveAgent_ZWaveIdentifyChanged2);
					(m_panel.ZwaveAgent as IZWave2Agent).ZWaveDskStatusChanged -= new ZWaveDskStatusChangedHandler(ZWaveAgent_ZWaveDskStatusChanged);
				}
				C4System.Instance.NetworkBindingChanged -= new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
				C4System.Instance.DeviceAlreadyIdentified -= new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);
				m_panel.ZwaveAgent.ZWaveIdentifyChanged -= new ZWaveIdentifyChangedHandler(ZwaveAgent_ZWaveIdentifyChanged);
				m_panel.ZwaveAgent.ZWaveConfigurationMessageEvent -= new ZWaveConfigurationMessageHandler(ZwaveAgent_ZWaveConfigurationMessageEvent);
				m_panel.ZwaveAgent.ZWaveOperationAborted -= new ZWaveOperationAbortedHandler(OnOperationAborted);

				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Set by OnOperationAborted and polled and then cleared by AwaitAbortedConfirmation.
		/// </summary>
		bool abortReceived;
		/// <summary>
		/// Only records whether the abort succeeded; it touches no control, so it needs no
		/// marshalling to the UI thread.
		/// </summary>
		private void OnOperationAborted(string operation, string result, string address)
		{
			abortReceived = result == "success";
		}

		/// <summary>
		/// Fires when devices sends a asynchronous dsk to identify form
		/// </summary>
		/// <param name="dsk"></param>
		public void ZWaveAgent_ZWaveDskStatusChanged(string dsk)
		{
			// Hides DSK entry and locks the form while the device is added; the
			// addingDeviceInProgress assignment restarts the watchdog that later re-enables it.
			if (!this.IsHandleCreated || this.Disposing || this.IsDisposed)
				return;
			if (this.InvokeRequired)
			{
				BeginInvoke(new ZWaveDskStatusChangedHandler(ZWaveAgent_ZWaveDskStatusChanged), dsk);
				return;
			}

			dskPanel.Visible = false;
			this.Enabled=false;
			m_progressLabel.Text = "Adding device into mesh...";
			addingDeviceInProgress = true;
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_addressBox = new System.Windows.Forms.TextBox();
			this.m_prevButton = new System.Windows.Forms.Button();
			this.m_nextButton = new System.Windows.Forms.Button();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.m_disconnectButton = new System.Windows.Forms.Button();
			this.m_identifyTimer = new System.Windows.Forms.Timer(this.components);
			this.m_zwaveserverLabel = new System.Windows.Forms.Label();
			this.m_zwaveserverComboBox = new System.Windows.Forms.ComboBox();
			this.m_groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_progressLabel = new System.Windows.Forms.Label();
			this.m_errorLabel = new System.Windows.Forms.Label();
			this.multiImageRenderer1 = new BrightIdeasSoftware.MultiImageRenderer();
			this.dskLabel = new System.Windows.Forms.Label();
			this.dskTextBox = new System.Windows.Forms.TextBox();
			this.ConfirmDSK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.dskPanel = new System.Windows.Forms.Panel();
			this.m_groupBox2.SuspendLayout();
			this.dskPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_addressBox
			// 
			this.m_addressBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_addressBox.BackColor = System.Drawing.SystemColors.Window;
			this.m_addressBox.Enabled = false;
			this.m_addressBox.Location = new System.Drawing.Point(321, 296);
			this.m_addressBox.Name = "m_addressBox";
			this.m_addressBox.Size = new System.Drawing.Size(184, 20);
			this.m_addressBox.TabIndex = 0;
			this.m_addressBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_addressBox.Validated += new System.EventHandler(this.OnValidating);
			// 
			// m_prevButton
			// 
			this.m_prevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_prevButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_prevButton.Location = new System.Drawing.Point(269, 437);
			this.m_prevButton.Name = "m_prevButton";
			this.m_prevButton.Size = new System.Drawing.Size(80, 23);
			this.m_prevButton.TabIndex = 4;
			this.m_prevButton.Text = "< Previous";
			this.m_prevButton.Click += new System.EventHandler(this.OnClickPrevious);
			// 
			// m_nextButton
			// 
			this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_nextButton.Location = new System.Drawing.Point(355, 437);
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.Size = new System.Drawing.Size(80, 23);
			this.m_nextButton.TabIndex = 3;
			this.m_nextButton.Text = "Next >";
			this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
			// 
			// m_closeButton
			// 
			this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_closeButton.Location = new System.Drawing.Point(441, 437);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new System.Drawing.Size(75, 23);
			this.m_closeButton.TabIndex = 5;
			this.m_closeButton.Text = "Close";
			this.m_closeButton.Click += new System.EventHandler(this.m_closeButton_Click);
			// 
			// m_disconnectButton
			// 
			this.m_disconnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_disconnectButton.Enabled = false;
			this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_disconnectButton.Location = new System.Drawing.Point(430, 322);
			this.m_disconnectButton.Name = "m_disconnectButton";
			this.m_disconnectButton.Size = new System.Drawing.Size(75, 23);
			this.m_disconnectButton.TabIndex = 2;
			this.m_disconnectButton.Text = "Disconnect";
			this.m_disconnectButton.Click += new System.EventHandler(this.OnClickDisconnect);
			// 
			// m_identifyTimer
			// 
			this.m_identifyTimer.Interval = 1000;
			this.m_identifyTimer.Tick += new System.EventHandler(this.identifyTimer_Tick);
			// 
			// m_zwaveserverLabel
			// 
			this.m_zwaveserverLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_zwaveserverLabel.AutoSize = true;
			this.m_zwaveserverLabel.Location = new System.Drawing.Point(6, 12);
			this.m_zwaveserverLabel.Name = "m_zwaveserverLabel";
			this.m_zwaveserverLabel.Size = new System.Drawing.Size(96, 13);
			this.m_zwaveserverLabel.TabIndex = 7;
			this.m_zwaveserverLabel.Text = "Z-Wave Controller:";
			// 
			// m_zwaveserverComboBox
			// 
			this.m_zwaveserverComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_zwaveserverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_zwaveserverComboBox.Enabled = false;
			this.m_zwaveserverComboBox.FormattingEnabled = true;
			this.m_zwaveserverComboBox.Location = new System.Drawing.Point(105, 9);
			this.m_zwaveserverComboBox.Name = "m_zwaveserverComboBox";
			this.m_zwaveserverComboBox.Size = new System.Drawing.Size(401, 21);
			this.m_zwaveserverComboBox.TabIndex = 8;
			// 
			// m_groupBox1
			// 
			this.m_groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.m_groupBox1.Location = new System.Drawing.Point(6, -1);
			this.m_groupBox1.Name = "m_groupBox1";
			this.m_groupBox1.Size = new System.Drawing.Size(512, 351);
			this.m_groupBox1.TabIndex = 9;
			this.m_groupBox1.TabStop = false;
			// 
			// m_groupBox2
			// 
			this.m_groupBox2.Controls.Add(this.m_zwaveserverComboBox);
			this.m_groupBox2.Controls.Add(this.m_zwaveserverLabel);
			this.m_groupBox2.Location = new System.Drawing.Point(6, 350);
			this.m_groupBox2.Name = "m_groupBox2";
			this.m_groupBox2.Size = new System.Drawing.Size(512, 39);
			this.m_groupBox2.TabIndex = 10;
			this.m_groupBox2.TabStop = false;
			this.m_groupBox2.Visible = false;
			// 
			// m_progressBar
			// 
			this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_progressBar.Location = new System.Drawing.Point(15, 449);
			this.m_progressBar.Maximum = MAXTIMER;
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(248, 10);
			this.m_progressBar.Step = 1;
			this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.m_progressBar.TabIndex = 11;
			// 
			// m_progressLabel
			// 
			this.m_progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_progressLabel.Location = new System.Drawing.Point(15, 415);
			this.m_progressLabel.Name = "m_progressLabel";
			this.m_progressLabel.Size = new System.Drawing.Size(248, 32);
			this.m_progressLabel.TabIndex = 12;
			this.m_progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_errorLabel
			// 
			this.m_errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_errorLabel.Location = new System.Drawing.Point(6, 384);
			this.m_errorLabel.Name = "m_errorLabel";
			this.m_errorLabel.Size = new System.Drawing.Size(512, 32);
			this.m_errorLabel.TabIndex = 13;
			this.m_errorLabel.Text = "Device is already identified";
			this.m_errorLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_errorLabel.Visible = false;
			// 
			// dskLabel
			// 
			this.dskLabel.Location = new System.Drawing.Point(166, 7);
			this.dskLabel.Name = "dskLabel";
			this.dskLabel.Size = new System.Drawing.Size(254, 20);
			this.dskLabel.TabIndex = 1;
			// 
			// dskTextBox
			// 
			this.dskTextBox.Location = new System.Drawing.Point(128, 5);
			this.dskTextBox.MaxLength = 5;
			this.dskTextBox.Name = "dskTextBox";
			this.dskTextBox.Size = new System.Drawing.Size(37, 20);
			this.dskTextBox.TabIndex = 0;
			this.dskTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dskTextBox_KeyUp);
			// 
			// ConfirmDSK
			// 
			this.ConfirmDSK.Location = new System.Drawing.Point(431, 7);
			this.ConfirmDSK.Name = "ConfirmDSK";
			this.ConfirmDSK.Size = new System.Drawing.Size(75, 23);
			this.ConfirmDSK.TabIndex = 5;
			this.ConfirmDSK.Text = "Confirm";
			this.ConfirmDSK.UseVisualStyleBackColor = true;
			this.ConfirmDSK.Click += new System.EventHandler(this.ConfirmDSK_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Enter DSK from device:";
			// 
			// dskPanel
			// 
			this.dskPanel.Controls.Add(this.label1);
			this.dskPanel.Controls.Add(this.ConfirmDSK);
			this.dskPanel.Controls.Add(this.dskTextBox);
			this.dskPanel.Controls.Add(this.dskLabel);
			this.dskPanel.Location = new System.Drawing.Point(6, 381);
			this.dskPanel.Name = "dskPanel";
			this.dskPanel.Size = new System.Drawing.Size(510, 34);
			this.dskPanel.TabIndex = 0;
			this.dskPanel.Visible = false;
			// 
			// ZWaveIdentifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(524, 467);
			this.Controls.Add(this.dskPanel);
			this.Controls.Add(this.m_addressBox);
			this.Controls.Add(this.m_disconnectButton);
			this.Controls.Add(this.m_errorLabel);
			this.Controls.Add(this.m_progressLabel);
			this.Controls.Add(this.m_progressBar);
			this.Controls.Add(this.m_groupBox2);
			this.Controls.Add(this.m_closeButton);
			this.Controls.Add(this.m_nextButton);
			this.Controls.Add(this.m_prevButton);
			this.Controls.Add(this.m_groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZWaveIdentifyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Z-Wave Identify Device";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZWaveIdentifyForm_FormClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_groupBox2.ResumeLayout(false);
			this.m_groupBox2.PerformLayout();
			this.dskPanel.ResumeLayout(false);
			this.dskPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The first binding is loaded only after the form exists, so SetCurrentBinding can show a
		/// message box over it or close it.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			SetCurrentBinding();
		}

		/// <summary>
		/// Completes identification when the change concerns the shown device and binding and now
		/// carries an address; any other change just enables manual address entry.
		/// </summary>
		private void OnNetworkBindingChanged(NetworkBinding binding)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), binding);
				return;
			}

			if (binding == null)
				return;

			// Matching on both DeviceID and BindingId keeps bindings of other devices or other
			// bindings of the same device from marking this one identified.
			if (m_binding != null && m_binding.DeviceID == binding.DeviceID && m_binding.BindingId == binding.BindingId &&
				!String.IsNullOrEmpty(binding.Address))
			{
				m_progressBar.Maximum = 0;
				m_binding = binding;
				m_addressBox.Text = binding.Address;
				m_disconnectButton.Enabled = true;
				m_addressBox.Enabled = false;
				dskPanel.Visible = false;
				m_identifyTimer.Stop();

				m_progressBar.Value = m_progressBar.Maximum;
				m_progressLabel.Text = "Identification Successful.";
				Update();
				m_panel.BuildZwaveTree();
			}
			else
			{
				// Reached for a binding that lost its address or belongs to another device,
				// leaving the address box open for typing.
				m_disconnectButton.Enabled = false;
				m_addressBox.Enabled = true;
			}
		}

		/// <summary>
		/// A successful enabled event with seconds &gt; 0 either opens the identify window (no
		/// address) or reports the added node (address given); anything else ends identification
		/// and maps the result code to a message.
		/// </summary>
		void ZwaveAgent_ZWaveIdentifyChanged(int seconds, bool identifyEnabled, string result, string address)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ZWaveIdentifyChangedHandler(ZwaveAgent_ZWaveIdentifyChanged), seconds, identifyEnabled, result, address);
				return;
			}

			// The non-short-circuit & on two bools gives the same result as &&.
			if (result == "success" & identifyEnabled && seconds > 0)
			{
				// Example: seconds = 60 sets maxTimeout and the bar maximum to 60, and the
				// one-second timer then counts 59, 58 and so on down.
				if (String.IsNullOrEmpty(address))
				{
					this.Enabled = true;
					addingDeviceInProgress = false;
					maxTimeout = m_progressBar.Maximum = seconds;
					m_progressLabel.Text = "Beginning identification...";
					m_progressBar.Value = 0;
					m_isDeviceIdentifying = true;
					m_identifyTimer.Start();
					m_identifyingAddress = String.Empty;
				}
				else
				{
					// The countdown keeps running here; it is stopped later by a configuration or
					// binding message.
					m_progressLabel.Text = "The device " + address + " has been added to the mesh.";
					m_identifyingAddress = address;
					dskPanel.Visible = false;
				}
			}
			else
			{
				// Stopping the timer also freezes the watchdog, so the form and Close button are
				// enabled directly here.
				m_isDeviceIdentifying = false;
				dskPanel.Visible = false;
				m_identifyTimer.Stop();
				m_progressBar.Value = m_progressBar.Maximum;
				this.Enabled = true;
				m_closeButton.Enabled = true;

				if (result == "noServerConnection")
					m_progressLabel.Text = "No Z-Wave server connection.";
				else if (result == "driverDisabled")
					m_progressLabel.Text = "Identification succeeded but the driver is disabled.";
				else if (result == "busy")
					m_progressLabel.Text = "Z-Wave Agent is busy. You may need to close and re-open the Identify Window to proceed.";
				else if (result == "noNodeTimeout")
					m_progressLabel.Text = "Identification timed out. Close the window and try again.";
				else if (result == "failure")
					m_progressLabel.Text = "A failure occurred in the add operation. Close the window and try again.";
				else if (result == "wrongDeviceType")
					m_progressLabel.Text = "A device that does not match the driver has been identified.";
				else
					m_progressLabel.Text = "No device was added.";
			}
			Update();
		}

		/// <summary>
		/// Version-2 identify event that carries a DSK; only the success case with a non-empty DSK
		/// opens DSK entry and restarts the countdown, other cases just repaint.
		/// </summary>
		void ZwaveAgent_ZWaveIdentifyChanged2(int seconds, bool identifyEnabled, string result, string address, string dsk)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ZWaveIdentifyChanged2Handler(ZwaveAgent_ZWaveIdentifyChanged2), seconds, identifyEnabled, result, address, dsk);
				return;
			}

			if (result == "success" & identifyEnabled && seconds > 0 && !String.IsNullOrEmpty(dsk))
			{
				this.Enabled = true;
				m_progressLabel.Text = "The device " + address + " has been added to the mesh. Enter DSK to improve security";
				m_closeButton.Enabled = false;
				m_nextButton.Enabled = false;
				m_prevButton.Enabled = false;
				m_enableFormTimmer = 2 * MAXTIMER;
				addingDeviceInProgress = false;
				maxTimeout = m_progressBar.Maximum = seconds;

				m_identifyTimer.Start();
				m_identifyingAddress = address;
				dskPanel.ResetText();
				dskPanel.Visible = true;
				ConfirmDSK.Enabled = true;
				// Every "xxxxx-" becomes "-", so the label shows the part after the hidden digits;
				// for "xxxxx-11111-22222" it shows "-11111-22222" and ConfirmDSK_Click prepends
				// the five typed digits.
				dskLabel.Text = dsk.Replace("xxxxx-", "-");
				ConfirmDSK.Focus();
				dskTextBox.Focus();
			}

			Update();
		}

		/// <summary>
		/// Any configuration message ends identification; the start operation then locks the form
		/// until finish, failure or timeout for the same uuid unlocks it.
		/// </summary>
		private void ZwaveAgent_ZWaveConfigurationMessageEvent(string result, string operation, string uuid)
		{
			if (!this.IsHandleCreated || this.Disposing || this.IsDisposed)
				return;

			if (InvokeRequired)
			{
				BeginInvoke(new ZWaveConfigurationMessageHandler(ZwaveAgent_ZWaveConfigurationMessageEvent), result, operation, uuid);
				return;
			}
			dskPanel.Visible = false;
			m_identifyTimer.Stop();
			m_progressBar.Value = m_progressBar.Maximum;
			m_isDeviceIdentifying = false;

			// This branch has no else link to the next test, so an interview message also runs the
			// else block below, which re-enables Close and recomputes Previous and Next.
			if (result == "success" && operation == "interview")
			{
				m_progressLabel.Text = "The device " + uuid + " has been interviewing ";
				addingDeviceInProgress = true;
				this.Enabled = false;
			}
			if (result == "success" && operation == "start")
			{
				m_progressLabel.Text = "The device " + uuid + " has been added to the mesh and is being configured...";
				m_configuringDevice = uuid;
				m_prevButton.Enabled = false;
				m_nextButton.Enabled = false;
				m_closeButton.Enabled = false;
				m_closeButton.Text = "Cancel";
				this.Enabled = false;
				addingDeviceInProgress = true;
			}
			else
			{
				m_closeButton.Enabled = true;
				// Finish and configuring only apply when uuid equals m_configuringDevice; failure
				// and timeout apply to any uuid.
				if (result == "success" && operation == "finish" && uuid == m_configuringDevice)
				{
					m_progressLabel.Text = "Configuration completed successfully on device " + uuid + ".";
					m_configuringDevice = "";
					this.Enabled = true;
				}
				else if (result == "success" && operation == "configuring" && uuid == m_configuringDevice)
				{
					m_progressLabel.Text = "Configuration in progress on device " + uuid + ".";
					this.Enabled = false;
					addingDeviceInProgress = true;
				}
				else if (result == "failure")
				{
					m_progressLabel.Text = "Configuration failed on device " + uuid + ".";
					m_configuringDevice = "";
					this.Enabled = true;
				}
				else if (result == "timeout")
				{
					m_progressLabel.Text = "Configuration timed out on device " + uuid + ".";
					m_configuringDevice = "";
					this.Enabled = true;
				}

				m_closeButton.Text = "Close";
				m_prevButton.Enabled = m_panel.PreviousAvailable();
				m_nextButton.Enabled = m_panel.NextAvailable();
			}

			m_progressLabel.Update();
		}

		/// <summary>
		/// Loads the panel's selected binding into the form: navigation buttons, address, identify
		/// control, and a new identify request when the binding has no address yet.
		/// </summary>
		private void SetCurrentBinding()
		{
			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw(m_groupBox1, false);
			m_configuringDevice = "";
			m_disconnectButton.Enabled = m_addressBox.Enabled = false;
			try
			{
				// The panel may be disposed while the form is still open; then this method returns
				// at once without changing the displayed binding.
				m_binding = m_panel.SelectedBinding;
			}
			catch (ObjectDisposedException)
			{
				return;
			}

			if (m_binding != null)
			{
				if (m_zwaveserverComboBox.Items.Count == 0)
				{
					MessageBox.Show(this, "There are currently no Z-Wave controllers.\r\r" +
						"Select the System Design, Project Properties->Z-Wave tab and select a controller to activate.",
						"No Z-Wave Controllers", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

					Close();
					return;
				}

				// The default Enter action goes to Next when another binding follows, otherwise to
				// Close.
				m_prevButton.Enabled = m_panel.PreviousAvailable();
				m_nextButton.Enabled = m_panel.NextAvailable();
				if (m_nextButton.Enabled)
				{
					this.AcceptButton = m_nextButton;
					m_nextButton.Focus();
				}
				else
				{
					this.AcceptButton = m_closeButton;
					m_closeButton.Focus();
				}

				Device device = m_binding.Device as Device;
				m_addressBox.Text = m_binding.Address;

				// A bound address allows Disconnect; an empty one allows typing an address and,
				// below, starts identification.
				if (!String.IsNullOrEmpty(m_binding.Address))
					m_disconnectButton.Enabled = true;
				else
					m_addressBox.Enabled = true;

				if (device != null)
				{
					this.Text = String.Format("Identify: {0}", m_binding.Device);

					m_addressBox.Focus();

					// Only the first child is kept and disposed because this method adds at most
					// one control to the group box.
					if (m_groupBox1.Controls.Count > 0)
					{
						Control oldControl = m_groupBox1.Controls[0];
						m_groupBox1.Controls.Clear();
						// When we clear the control, it doesn't dispose it.
						// This results in a memory leak and the orphaned control
						// still responding to events from the underlying proxy
						// causing undesirable effects on the client.
						oldControl.Dispose();
					}

					//Get the device identify image from protocol device if exists else from driver itself.
					ProxyDevice pDevice = device as ProxyDevice;
					Control controlToDisplay = null;
					// A protocol device's identify control wins when it reports one; otherwise the
					// device's own control is used, and nothing is shown if both are null.
					if (pDevice != null && pDevice.ProtocolDevice != null
						&& pDevice.ProtocolDevice.HasIdentifyControl == true)
					{
						controlToDisplay = pDevice.ProtocolDevice.IdentifyControl;
					}
					if (controlToDisplay == null)
					{
						controlToDisplay = device.IdentifyControl;
					}

					if (controlToDisplay != null)
						m_groupBox1.Controls.Add(controlToDisplay);

					if (String.IsNullOrEmpty(m_binding.Address))
						IdentifyDevice(device, m_binding.BindingId);
				}
			}

			ListViewAPI.SetRedraw(m_groupBox1, true);
			m_groupBox1.Refresh();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Cancels any identify still open before starting one, so only one request per form is
		/// outstanding.
		/// </summary>
		private void IdentifyDevice(SystemItem device, int bindingId)
		{
			CancelIdentify();

			m_isDeviceIdentifying = true;
			m_identifyingAddress = String.Empty;
			C4System.Instance.BindingManager.IdentifyDevice(device, bindingId);
		}

		/// <summary>
		/// Resets the identify flags; the binding manager is told only if a request is open, and
		/// m_binding must be set when it is.
		/// </summary>
		private void CancelIdentify()
		{
			if (m_isDeviceIdentifying && C4System.Instance.BindingManager!=null)
				C4System.Instance.BindingManager.CancelIdentify(m_binding.DeviceID, m_binding.Device.DeviceType, m_binding.AddressType);

			m_isDeviceIdentifying = false;
			m_identifyingAddress = String.Empty;
		}

		/// <summary>
		/// Clears countdown, bar and label for the newly shown binding; maxTimeout at zero means a
		/// stray tick reports failure at once.
		/// </summary>
		private void ResetIdentificationTimer()
		{
			maxTimeout = 0;
			m_progressBar.Maximum = 0;
			dskPanel.Visible = false;
			m_identifyTimer.Stop();
			m_progressBar.Maximum = 0;
			m_progressBar.Value = 0;
			m_progressLabel.Text = String.Empty;
			m_identifyingAddress = String.Empty;

			Update();
		}


		/// <summary>
		/// Cancels and waits for the abort reply before moving, so the agent is idle when the next
		/// binding starts identification.
		/// </summary>
		private void OnClickPrevious(object sender, EventArgs e)
		{
			m_errorLabel.Text = "";
			m_errorLabel.Visible = false;
			CancelIdentify();
			AwaitAbortedConfirmation();

			// Remembering the device lets OnTextChanged skip removing its binding while the
			// address box is refilled.
			if (m_binding != null)
			{
				Device device = m_binding.Device as Device;
				m_previousDevice = device;
			}

			m_panel.AdvancePrevious();
			SetCurrentBinding();
			ResetIdentificationTimer();
		}

		/// <summary>
		/// Same sequence as OnClickPrevious, advancing the panel forward instead.
		/// </summary>
		private void OnClickNext(object sender, EventArgs e)
		{
			m_errorLabel.Text = "";
			m_errorLabel.Visible = false;
			CancelIdentify();
			AwaitAbortedConfirmation();

			if (m_binding != null)
			{
				Device device = m_binding.Device as Device;
				m_previousDevice = device;
			}

			m_panel.AdvanceNext();
			SetCurrentBinding();
			ResetIdentificationTimer();
		}

		/// <summary>
		/// Clearing the address box removes the network binding, except when the shown device is
		/// the one remembered in m_previousDevice.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(m_addressBox.Text) && m_binding != null)
			{
				Device device = m_binding.Device as Device;
				if (device == null)
					return;

				if (m_previousDevice == null || m_previousDevice.ID != device.ID)
					C4System.Instance.BindingManager.RemoveNetworkBinding(m_binding.DeviceID, m_binding.BindingId);
			}
		}

		/// <summary>
		/// Runs after the address box loses focus; a typed Z-Wave address that differs from the
		/// bound one is stored as a new binding and any open identify request is cancelled.
		/// </summary>
		private void OnValidating(object sender, EventArgs e)
		{
			if (m_binding != null && !String.IsNullOrEmpty(m_addressBox.Text) &&
				m_addressBox.Text != m_binding.Address && m_binding.AddressType == AddressType.Zwave)
			{
				C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.Zwave, m_addressBox.Text);

				CancelIdentify();
			}
		}

		/// <summary>
		/// Clears the address to drop the binding, asks the panel about removing the device from
		/// the mesh, then starts identifying the same binding again.
		/// </summary>
		private void OnClickDisconnect(object sender, EventArgs e)
		{
			Enabled = false;
			ResetIdentificationTimer();
			// m_previousDevice is nulled while the text is cleared so OnTextChanged does remove
			// the binding, then restored.
			Device tmpStoreDevice = m_previousDevice;
			m_previousDevice = null;
			m_addressBox.Text = String.Empty;
			m_previousDevice = tmpStoreDevice;

			m_panel.RemoveDeviceFromMeshIfUserWants();

			IdentifyDevice(m_binding.Device, m_binding.BindingId);
		}

		/// <summary>
		/// Assigning either value restarts the watchdog at MAXTIMER ticks, so the form can stay
		/// disabled for at most about 120 seconds after the last assignment while the timer runs.
		/// </summary>
		private bool addingDeviceInProgress
		{
			get
			{
				return m_addingDeviceInProgress;
			}
			set
			{
				m_enableFormTimmer = MAXTIMER;
				m_addingDeviceInProgress = value;
			}
		}

		/// <summary>
		/// Fires every 1000 ms while identification or DSK entry runs; post-decrements drive both
		/// the watchdog and the countdown.
		/// </summary>
		private void identifyTimer_Tick(object sender, EventArgs e)
		{
			// Post-decrement: with 120 the form is re-enabled on the 121st tick; the value then
			// goes negative and never matches again until reset.
			if (m_enableFormTimmer-- == 0)
			{
				this.Enabled = true;
				m_closeButton.Enabled = true;
			}

			// Example: maxTimeout 1 passes, shows 0 seconds; the next tick sees 0, fails the test
			// and reports that identification did not complete.
			if (maxTimeout-- > 0)
			{
				if (!addingDeviceInProgress)
					m_progressLabel.Text = String.Format("Time remaining to identify {0} seconds.", maxTimeout.ToString());
			}
			else
			{
				dskPanel.Visible = false;
				m_identifyTimer.Stop();
				m_progressLabel.Text = "Identification failed to complete.";
				m_identifyingAddress = String.Empty;
			}

			// Pumps pending messages so label changes paint while the form may be disabled.
			Application.DoEvents();
		}

		/// <summary>
		/// Any way of closing, including the title bar, cancels an open identify request and stops
		/// the countdown.
		/// </summary>
		private void ZWaveIdentifyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			CancelIdentify();
			dskPanel.Visible = false;
			m_identifyTimer.Stop();
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so setting None keeps the form open while a device
		/// is being configured; the dialog defaults to No.
		/// </summary>
		private void m_closeButton_Click(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(m_configuringDevice))
			{
				DialogResult = DialogResult.None;
				DialogResult result = AutoClosingMessageBox.Show("The device " + m_configuringDevice +
					" is being added to the mesh and configured.\r\r" +
					"Abort this process?", Application.ProductName, 3, MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes)
				{
					CancelIdentify();
					AwaitAbortedConfirmation();
					return;
				}
			}
			else
			{
				// With nothing configuring, the identify request is cancelled and the form closes
				// with OK.
				CancelIdentify();
				AwaitAbortedConfirmation();
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Blocks while pumping messages until the agent confirms an abort or the retry count runs
		/// out; it does nothing if the countdown is stopped and no identify is open.
		/// </summary>
		private void AwaitAbortedConfirmation()
		{
			if (!m_identifyTimer.Enabled && !m_isDeviceIdentifying)
				return;

			Enabled = false;

			int timeout = 10;

			// Applications at major.minor 3.0 or lower get 5 waits instead of 10.
			if (C4System.Instance.ApplicationVersion.CompareMajorMinorTo(new ControllerVersion("3.0")) <= 0)
				timeout = 5;

			// Each pass waits for one tick of a new Windows Forms timer at its default 100 ms
			// interval, so 10 passes wait about one second at most.
			while (!abortReceived && timeout-- > 0)
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Enabled = true;
				timer.Start();
				timer.Tick += new EventHandler(delegate(object s, EventArgs e)
				{
					timer.Enabled = false;
					timer.Stop();
				});

				while (timer.Enabled)
					Application.DoEvents();

				timer.Dispose();
			}

			// Cleared so an abort reply from this wait is not counted by the next one.
			abortReceived = false;
			Enabled = true;
		}

		/// <summary>
		/// Sends the five typed digits followed by the label text to the agent; any entry not
		/// exactly five characters long is replaced by "00000".
		/// </summary>
		private void ConfirmDSK_Click(object sender, EventArgs e)
		{
			string dsk = dskTextBox.Text;
			if (dsk.Length != 5)
				dsk = "00000";
			ConfirmDSK.Enabled = false;

			if (m_panel.ZwaveAgent is IZWave2Agent)
				(m_panel.ZwaveAgent as IZWave2Agent).SendDskToDevice(dsk + dskLabel.Text);
			dskTextBox.Text = "";
		}

		/// <summary>
		/// Pressing Enter in the DSK box confirms like the Confirm button; the handler does not use
		/// its arguments, so nulls are passed.
		/// </summary>
		private void dskTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				ConfirmDSK_Click(null, null);
		}
	}
}
