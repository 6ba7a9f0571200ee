/*
 * Lets the user build one driver condition (power on or off, current input, current surround mode,
 * or mute) and reports it through CodeItemChanged as display text plus the conditional's data. On
 * load it fills the outputs, inputs and surround-mode lists from the driver and then selects
 * power-on as the default. Each radio click first calls Reset, which clears the selections and
 * enables controls according to the driver's capabilities and the selected output's connection
 * type. The click then builds a DriverConditional and raises the event through Send. Inputs are
 * reloaded when the output selection changes or when the driver reports changed connections.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace receiver
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary>
		/// Raised only through Send, with the item type, the readable text and the conditional's
		/// data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;
    	private System.ComponentModel.IContainer components;
		private readonly Driver m_driver;

		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private C4Button radioOn;
		private C4Button radioOff;
		private System.Windows.Forms.Label lblOn;
		private System.Windows.Forms.Label lblOff;
		private C4Button radioInput;
		private System.Windows.Forms.ComboBox comboInputs;
		private C4Button radioSurround;
		private System.Windows.Forms.ComboBox comboSurround;
		/// <summary>
		/// Chooses the leading word in Prepend: "While" for loops, "If" for any other type.
		/// </summary>
		private readonly CodeItemType m_type;
		private System.Windows.Forms.Label lblPower;
		private System.Windows.Forms.Label lblInput;
		private System.Windows.Forms.Label lblSurround;
		private System.Windows.Forms.Panel panelInput;
		private System.Windows.Forms.Panel panelSurround;
		/// <summary>
		/// Maps each input name to its DriverConnection. Assigning through the indexer means a
		/// repeated name replaces the earlier entry.
		/// </summary>
		private SortedList m_inputs;
		/// <summary>
		/// Maps the "Name (Type)" string shown in listOutputs to its DriverConnection, so each
		/// selected item can be looked up here.
		/// </summary>
		private SortedList m_outputs;
		private System.Windows.Forms.ComboBox listOutputs;
		private System.Windows.Forms.ComboBox condInput;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private C4Button radioMuteOff;
		private C4Button radioMuteOn;
		private System.Windows.Forms.Label label7;
		private C4Button radioMute;
		private System.Windows.Forms.ToolTip ConditionalsTip;
		private System.Windows.Forms.ComboBox condSurround;
		private System.Windows.Forms.Label label1;

		public ConditionalsControl( Driver driver, CodeItemType type )
		{
			InitializeComponent();

			m_driver = driver;
			m_type   = type;
			
			m_inputs = new SortedList();
			m_outputs = new SortedList();

			// These handlers keep the driver holding a reference to this control until Dispose
			// removes them.
			m_driver.InputOutputChanged += new EventHandlerInputOutputChanged( OnInputOutputChanged );
			m_driver.AVConnectionsChanged += new AVConnectionsChangedHandler( OnInputListChanged );
		}

		private void ConditionalsControl_Load(object sender, EventArgs e)
		{
			// Outputs must load first because LoadInputs and Reset read listOutputs.SelectedItem
			// to pick the connection type. Selecting the first output can already run
			// listOutputs_SelectedIndexChanged.
			LoadOutputs();
			LoadInputs();
			LoadSurroundModes();

			// Without discrete input select, LoadInputs adds a single "Toggle" entry, so the count
			// alone would not disable the input row.
			if( comboInputs.Items.Count <= 0 || !m_driver.CanDiscreteInputSelect )
			{
				comboInputs.Enabled = false;
				radioInput.Enabled  = false;
				condInput.Enabled   = false;
			}

			if( comboSurround.Items.Count <= 0 )
			{
				comboSurround.Enabled = false;
			}
			else
			{
				// Index 0 is "=", so the surround comparison defaults to equality.
				condSurround.SelectedIndex = 0;

				if( m_driver.CanDiscreteSurroundSelect )
				{
					comboSurround.SelectedIndex = 0;
				}
			}

			if( listOutputs.Items.Count > 0 )
			{
				listOutputs.SelectedIndex = 0;
			}
			else
			{
				listOutputs.Enabled = false;
			}
			
			// Ends by selecting power-on, so a condition is reported as soon as the control loads.
			Reset();
			Invalidate();
			
			radioOn.Checked = true;
			radioOnClick();
		}

		private void Send( DriverConditional conditional, string text )
		{
			// Does nothing when there is no conditional or no subscriber.
			if( conditional != null && CodeItemChanged != null )
			{
				CodeItemChanged( m_type, text, conditional.Data );
			}
		}

		private string Prepend( DriverConditional conditional )
		{
			// For example, a Loop item gives "While " plus the raw description, and any other type
			// gives "If " plus it.
			if( m_type == CodeItemType.Loop )
				return "While " + conditional.RawDescription;
			return "If " + conditional.RawDescription;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a newly created delegate works because delegate equality compares the
				// target and the method.
				m_driver.InputOutputChanged -= new EventHandlerInputOutputChanged( OnInputOutputChanged );
				m_driver.AVConnectionsChanged -= new AVConnectionsChangedHandler( OnInputListChanged );

				if (components != null)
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConditionalsControl ) );
			this.lblPower = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.lblOn = new System.Windows.Forms.Label();
			this.lblOff = new System.Windows.Forms.Label();
			this.panelInput = new System.Windows.Forms.Panel();
			this.condInput = new System.Windows.Forms.ComboBox();
			this.lblInput = new System.Windows.Forms.Label();
			this.radioInput = new Quasario.Common.Driver.C4Button();
			this.comboInputs = new System.Windows.Forms.ComboBox();
			this.panelSurround = new System.Windows.Forms.Panel();
			this.condSurround = new System.Windows.Forms.ComboBox();
			this.lblSurround = new System.Windows.Forms.Label();
			this.radioSurround = new Quasario.Common.Driver.C4Button();
			this.comboSurround = new System.Windows.Forms.ComboBox();
			this.listOutputs = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.radioMuteOff = new Quasario.Common.Driver.C4Button();
			this.radioMuteOn = new Quasario.Common.Driver.C4Button();
			this.label7 = new System.Windows.Forms.Label();
			this.radioMute = new Quasario.Common.Driver.C4Button();
			this.ConditionalsTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
			this.panelInput.SuspendLayout();
			this.panelSurround.SuspendLayout();
			this.panel8.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPower
			// 
			this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblPower.Location = new System.Drawing.Point(8, 8);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(48, 32);
			this.lblPower.TabIndex = 31;
			this.lblPower.Text = "Power:";
			// 
			// pictureOff
			// 
			this.pictureOff.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureOff.Image" ) ) );
			this.pictureOff.Location = new System.Drawing.Point(200, 8);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(32, 32);
			this.pictureOff.TabIndex = 30;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureOn.Image" ) ) );
			this.pictureOn.Location = new System.Drawing.Point(104, 8);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(32, 32);
			this.pictureOn.TabIndex = 29;
			this.pictureOn.TabStop = false;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 116;
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Depress" ) ) );
			this.radioOn.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Disabled" ) ) );
			this.radioOn.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Hover" ) ) );
			this.radioOn.Image = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Image" ) ) );
			this.radioOn.Location = new System.Drawing.Point(80, 12);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Normal" ) ) );
			this.radioOn.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Selected" ) ) );
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioOn.TabIndex = 74;
			this.radioOn.UseVisualStyleBackColor = false;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Depress" ) ) );
			this.radioOff.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Disabled" ) ) );
			this.radioOff.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Hover" ) ) );
			this.radioOff.Image = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Image" ) ) );
			this.radioOff.Location = new System.Drawing.Point(176, 12);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Normal" ) ) );
			this.radioOff.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Selected" ) ) );
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioOff.TabIndex = 76;
			this.radioOff.UseVisualStyleBackColor = false;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// lblOn
			// 
			this.lblOn.AutoSize = true;
			this.lblOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblOn.Location = new System.Drawing.Point(57, 16);
			this.lblOn.Name = "lblOn";
			this.lblOn.Size = new System.Drawing.Size(23, 13);
			this.lblOn.TabIndex = 78;
			this.lblOn.Text = "On";
			// 
			// lblOff
			// 
			this.lblOff.AutoSize = true;
			this.lblOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblOff.Location = new System.Drawing.Point(152, 16);
			this.lblOff.Name = "lblOff";
			this.lblOff.Size = new System.Drawing.Size(24, 13);
			this.lblOff.TabIndex = 79;
			this.lblOff.Text = "Off";
			// 
			// panelInput
			// 
			this.panelInput.Controls.Add(this.condInput);
			this.panelInput.Controls.Add(this.lblInput);
			this.panelInput.Controls.Add(this.radioInput);
			this.panelInput.Controls.Add(this.comboInputs);
			this.panelInput.Location = new System.Drawing.Point(-1, 85);
			this.panelInput.Name = "panelInput";
			this.panelInput.Size = new System.Drawing.Size(329, 22);
			this.panelInput.TabIndex = 105;
			// 
			// condInput
			// 
			this.condInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.condInput.Items.AddRange(new object[] {
            "=",
            "!="});
			this.condInput.Location = new System.Drawing.Point(137, 1);
			this.condInput.MaxDropDownItems = 86;
			this.condInput.Name = "condInput";
			this.condInput.Size = new System.Drawing.Size(40, 21);
			this.condInput.TabIndex = 85;
			this.condInput.SelectedIndexChanged += new System.EventHandler(this.condInput_SelectedIndexChanged);
			// 
			// lblInput
			// 
			this.lblInput.AutoSize = true;
			this.lblInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblInput.Location = new System.Drawing.Point(29, 3);
			this.lblInput.Name = "lblInput";
			this.lblInput.Size = new System.Drawing.Size(94, 13);
			this.lblInput.TabIndex = 84;
			this.lblInput.Text = "Current Input is";
			// 
			// radioInput
			// 
			this.radioInput.BackColor = System.Drawing.Color.Transparent;
			this.radioInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioInput.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Depress" ) ) );
			this.radioInput.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Disabled" ) ) );
			this.radioInput.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Hover" ) ) );
			this.radioInput.Image = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Image" ) ) );
			this.radioInput.Location = new System.Drawing.Point(7, -2);
			this.radioInput.Name = "radioInput";
			this.radioInput.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Normal" ) ) );
			this.radioInput.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioInput.Selected" ) ) );
			this.radioInput.Size = new System.Drawing.Size(24, 24);
			this.radioInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioInput.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioInput.TabIndex = 83;
			this.radioInput.UseVisualStyleBackColor = false;
			this.radioInput.Click += new System.EventHandler(this.radioInput_Click);
			// 
			// comboInputs
			// 
			this.comboInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboInputs.Location = new System.Drawing.Point(179, 1);
			this.comboInputs.MaxDropDownItems = 86;
			this.comboInputs.Name = "comboInputs";
			this.comboInputs.Size = new System.Drawing.Size(150, 21);
			this.comboInputs.TabIndex = 82;
			this.comboInputs.SelectedIndexChanged += new System.EventHandler(this.comboInputs_SelectedIndexChanged);
			// 
			// panelSurround
			// 
			this.panelSurround.Controls.Add(this.condSurround);
			this.panelSurround.Controls.Add(this.lblSurround);
			this.panelSurround.Controls.Add(this.radioSurround);
			this.panelSurround.Controls.Add(this.comboSurround);
			this.panelSurround.Location = new System.Drawing.Point(-1, 113);
			this.panelSurround.Name = "panelSurround";
			this.panelSurround.Size = new System.Drawing.Size(329, 22);
			this.panelSurround.TabIndex = 106;
			// 
			// condSurround
			// 
			this.condSurround.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.condSurround.Items.AddRange(new object[] {
            "=",
            "!="});
			this.condSurround.Location = new System.Drawing.Point(137, 0);
			this.condSurround.MaxDropDownItems = 86;
			this.condSurround.Name = "condSurround";
			this.condSurround.Size = new System.Drawing.Size(40, 21);
			this.condSurround.TabIndex = 86;
			// 
			// lblSurround
			// 
			this.lblSurround.AutoSize = true;
			this.lblSurround.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSurround.Location = new System.Drawing.Point(29, 3);
			this.lblSurround.Name = "lblSurround";
			this.lblSurround.Size = new System.Drawing.Size(103, 13);
			this.lblSurround.TabIndex = 85;
			this.lblSurround.Text = "Current Surround";
			// 
			// radioSurround
			// 
			this.radioSurround.BackColor = System.Drawing.Color.Transparent;
			this.radioSurround.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSurround.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Depress" ) ) );
			this.radioSurround.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Disabled" ) ) );
			this.radioSurround.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Hover" ) ) );
			this.radioSurround.Image = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Image" ) ) );
			this.radioSurround.Location = new System.Drawing.Point(7, -2);
			this.radioSurround.Name = "radioSurround";
			this.radioSurround.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Normal" ) ) );
			this.radioSurround.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioSurround.Selected" ) ) );
			this.radioSurround.Size = new System.Drawing.Size(24, 24);
			this.radioSurround.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioSurround.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioSurround.TabIndex = 84;
			this.radioSurround.UseVisualStyleBackColor = false;
			this.radioSurround.Click += new System.EventHandler(this.radioSurround_Click);
			// 
			// comboSurround
			// 
			this.comboSurround.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSurround.Location = new System.Drawing.Point(179, 0);
			this.comboSurround.MaxDropDownItems = 86;
			this.comboSurround.Name = "comboSurround";
			this.comboSurround.Size = new System.Drawing.Size(150, 21);
			this.comboSurround.TabIndex = 83;
			this.comboSurround.SelectedIndexChanged += new System.EventHandler(this.comboSurround_SelectedIndexChanged);
			// 
			// listOutputs
			// 
			this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listOutputs.ImeMode = System.Windows.Forms.ImeMode.On;
			this.listOutputs.Location = new System.Drawing.Point(138, 49);
			this.listOutputs.MaxDropDownItems = 86;
			this.listOutputs.Name = "listOutputs";
			this.listOutputs.Size = new System.Drawing.Size(139, 21);
			this.listOutputs.TabIndex = 108;
			this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(64, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 109;
			this.label1.Text = "Outputs";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.label5);
			this.panel8.Controls.Add(this.label6);
			this.panel8.Controls.Add(this.radioMuteOff);
			this.panel8.Controls.Add(this.radioMuteOn);
			this.panel8.Controls.Add(this.label7);
			this.panel8.Controls.Add(this.radioMute);
			this.panel8.Location = new System.Drawing.Point(-3, 141);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(315, 27);
			this.panel8.TabIndex = 121;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ));
			this.label5.Location = new System.Drawing.Point(209, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 16);
			this.label5.TabIndex = 114;
			this.label5.Text = "Off";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ));
			this.label6.Location = new System.Drawing.Point(144, 6);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 16);
			this.label6.TabIndex = 113;
			this.label6.Text = "On";
			// 
			// radioMuteOff
			// 
			this.radioMuteOff.BackColor = System.Drawing.Color.Transparent;
			this.radioMuteOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioMuteOff.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Depress" ) ) );
			this.radioMuteOff.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Disabled" ) ) );
			this.radioMuteOff.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Hover" ) ) );
			this.radioMuteOff.Image = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Image" ) ) );
			this.radioMuteOff.Location = new System.Drawing.Point(234, 0);
			this.radioMuteOff.Name = "radioMuteOff";
			this.radioMuteOff.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Normal" ) ) );
			this.radioMuteOff.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOff.Selected" ) ) );
			this.radioMuteOff.Size = new System.Drawing.Size(24, 24);
			this.radioMuteOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioMuteOff.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioMuteOff.TabIndex = 112;
			this.radioMuteOff.UseVisualStyleBackColor = false;
			this.radioMuteOff.Click += new System.EventHandler(this.radioMuteOff_Click);
			// 
			// radioMuteOn
			// 
			this.radioMuteOn.BackColor = System.Drawing.Color.Transparent;
			this.radioMuteOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioMuteOn.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Depress" ) ) );
			this.radioMuteOn.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Disabled" ) ) );
			this.radioMuteOn.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Hover" ) ) );
			this.radioMuteOn.Image = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Image" ) ) );
			this.radioMuteOn.Location = new System.Drawing.Point(171, 0);
			this.radioMuteOn.Name = "radioMuteOn";
			this.radioMuteOn.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Normal" ) ) );
			this.radioMuteOn.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioMuteOn.Selected" ) ) );
			this.radioMuteOn.Size = new System.Drawing.Size(24, 24);
			this.radioMuteOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioMuteOn.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioMuteOn.TabIndex = 111;
			this.radioMuteOn.UseVisualStyleBackColor = false;
			this.radioMuteOn.Click += new System.EventHandler(this.radioMuteOn_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ));
			this.label7.Location = new System.Drawing.Point(33, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 13);
			this.label7.TabIndex = 110;
			this.label7.Text = "Current Mute is";
			// 
			// radioMute
			// 
			this.radioMute.BackColor = System.Drawing.Color.Transparent;
			this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioMute.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Depress" ) ) );
			this.radioMute.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Disabled" ) ) );
			this.radioMute.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Hover" ) ) );
			this.radioMute.Image = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Image" ) ) );
			this.radioMute.Location = new System.Drawing.Point(9, 0);
			this.radioMute.Name = "radioMute";
			this.radioMute.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Normal" ) ) );
			this.radioMute.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioMute.Selected" ) ) );
			this.radioMute.Size = new System.Drawing.Size(24, 24);
			this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioMute.Style = Quasario.Common.Driver.C4Style.Image;
			this.radioMute.TabIndex = 109;
			this.radioMute.UseVisualStyleBackColor = false;
			this.radioMute.Click += new System.EventHandler(this.radioMute_Click);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listOutputs);
			this.Controls.Add(this.panelSurround);
			this.Controls.Add(this.panelInput);
			this.Controls.Add(this.lblOff);
			this.Controls.Add(this.lblOn);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.lblPower);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(335, 193);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
			this.panelInput.ResumeLayout(false);
			this.panelInput.PerformLayout();
			this.panelSurround.ResumeLayout(false);
			this.panelSurround.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		
		private void Reset()
		{
			// Stays Unknown when no output is selected. Unknown is not Video, so surround can
			// still be enabled, but the null check below keeps mute disabled.
			ConnectionType type = ConnectionType.Unknown;
			
			if( listOutputs.SelectedItem != null )
			{
				type = ((DriverConnection)m_outputs[listOutputs.SelectedItem]).Type;
			}
			
			radioOn.Checked = false;
			radioOff.Checked = false;
			
			// The value combos always end disabled here, and each click handler re-enables only
			// the row it uses.
			comboSurround.Enabled = false;
			condSurround.Enabled  = false;
			
			if( m_driver.CanDiscreteSurroundSelect == false || type == ConnectionType.Video )
			{
				radioSurround.Enabled = false;
			}
			else
			{
				radioSurround.Enabled = true;
				radioSurround.Checked = false;
			}
			

			comboInputs.Enabled = false;
			condInput.Enabled   = false;
			
			if( m_driver.CanDiscreteInputSelect == false )
			{
				radioInput.Enabled = false;
			}
			else
			{
				// Only clears the check. This branch does not touch Enabled.
				radioInput.Checked = false;
			}
			
			// Mute requires the driver capability, a non-video output and a selected output.
			if( m_driver.CanDiscreteMuteControl == false || type == ConnectionType.Video || listOutputs.SelectedItem == null )
			{
				radioMuteOn.Enabled  = false;
				radioMuteOff.Enabled = false;
				radioMute.Enabled    = false;
			}
			else
			{
				radioMuteOn.Enabled  = true;
				radioMuteOff.Enabled = true;
				radioMute.Enabled    = true;
				radioMute.Checked    = false;
			}
		}

		private void radioOnClick()
		{
			Reset();
			radioOn.Checked = true;

			// Index 0 of the driver's conditionals is used for power-on, and index 1 for
			// power-off.
			DriverConditional condition = m_driver.Conditionals[0];
			string text = Prepend( condition );
			Send( condition, text );			
		}
		
		private void radioOn_Click(object sender, EventArgs e)
		{
			radioOnClick();
		}

		private void radioOff_Click(object sender, EventArgs e)
		{
			Reset();
			radioOff.Checked = true;

			DriverConditional condition = m_driver.Conditionals[1];
			string text = Prepend( condition );		
			Send( condition, text );			
		}

		private void radioInput_Click(object sender, EventArgs e)
		{
			Reset();
			comboInputs.Enabled = true;
			radioInput.Checked = true;
			condInput.Enabled  = true;
			OutputInputChange();
		}

		private void radioSurround_Click(object sender, EventArgs e)
		{
			Reset();
			radioSurround.Checked = true;
			comboSurround.Enabled = true;
			condSurround.Enabled  = true;
			SurroundChange();
		}

		private void SurroundChange()
		{
			if( comboSurround.SelectedItem != null && listOutputs.SelectedItem != null )
			{
				DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
				// NAME, LOGIC and INTEGER act as placeholders in the description. LOGIC and
				// INTEGER are replaced below, and NAME is left in place.
				DriverConditional conditional = new DriverConditional( 4, Conditional.CURRENT_SURROUND_MODE.ToString(),
				                               "the current surround on NAME "+output.Name+" is LOGIC INTEGER" );

				if( comboSurround.SelectedItem != null )
				{
					string strText = Prepend( conditional );
					string strCondition = condSurround.SelectedItem.ToString();
                    var csi = comboSurround.SelectedItem as CmdListItem;
                    // For example, with "!=" and a mode named Stereo, "is LOGIC INTEGER" becomes
                    // "is != Stereo".
                    strText = strText.Replace( "LOGIC", strCondition );
					strText = strText.Replace( "INTEGER", csi.Text );

					conditional.Condition = new ConditionLogic( strCondition );
                    // The mode's numeric ID and the output ID are stored as static parameters,
                    // while the text shows only names.
                    conditional.AddStaticParameter( "SURROUND_MODE", "INTEGER", csi.SurroundID.ToString() );
					conditional.AddStaticParameter( "OUTPUT", "INTEGER", output.ID.ToString() );
					
					Send( conditional, strText );
				}
            }
		}

		private void comboSurround_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConditionalsTip.SetToolTip( this.comboSurround,comboSurround.SelectedItem.ToString() );
			SurroundChange();
		}

		private void OnInputOutputChanged( int input, int output )
		{
			// An input of -1 is ignored.
			if( input == -1 )
				return;

			if( listOutputs.SelectedItem != null )
			{
				DriverConnection driverOut = m_outputs[listOutputs.SelectedItem] as DriverConnection;
				LoadInputs();

				// Because && binds tighter than ||, a single output always matches. With several
				// outputs, the driver needs discrete input select and the output ID must match;
				// the IDs are compared as strings.
				if( m_outputs.Count == 1 || m_driver.CanDiscreteInputSelect && driverOut.ID.ToString() == output.ToString() )
				{
					foreach( DriverConnection driverIn in m_inputs.Values )
					{
						if( driverIn.ID == input )
						{
							// Changing the selection fires comboInputs_SelectedIndexChanged, which
							// resends only when input mode is checked.
							comboInputs.SelectedItem = driverIn.Name;
						}
					}
			
					Invalidate();
				}
			}
		}
		
		private void OnInputListChanged()
		{
			// The driver event may arrive on another thread, so the call is marshalled to the UI
			// thread before touching controls.
			if( InvokeRequired )
			{
				Invoke( new AVConnectionsChangedHandler( OnInputListChanged ) );
				return;
			}

			LoadInputs();
		}

		private void LoadInputs()
		{
			// Both are cleared together so the combo entries and the name map stay in step.
			comboInputs.Items.Clear();
			m_inputs.Clear();
			
			if( listOutputs.SelectedItem != null )
			{
				if( m_driver.CanDiscreteInputSelect )
				{
					ArrayList list;
					
					// Audio outputs list audio inputs, and every other output type lists video
					// inputs.
					if( ((DriverConnection)m_outputs[listOutputs.SelectedItem]).Type == ConnectionType.Audio )
					{
						list = m_driver.GetInputs(ConnectionType.Audio);
					}
					else
					{
						list = m_driver.GetInputs(ConnectionType.Video);
					}
					foreach( DriverConnection driver in list )
					{
						m_inputs[driver.Name] = driver;
						comboInputs.Items.Add(driver.Name);
					}
					
					comboInputs.Invalidate();
				}
				else
				{
					// "Toggle" has no entry in m_inputs, so OutputInputChange finds no input for
					// it and returns without sending.
					comboInputs.Items.Add("Toggle");
				}
			}
			
			if( comboInputs.Items.Count > 0 )
			{
				// Sets the comparison to "=" whenever any input entry exists, but picks the first
				// input only when the driver selects inputs discretely.
				condInput.SelectedIndex = 0;
				
				if( m_driver.CanDiscreteInputSelect )
				{
					comboInputs.SelectedIndex = 0;
				}
			}
		}

		private void LoadOutputs()
		{
			ArrayList arrayOutputs = m_driver.GetOutputs( ConnectionType.Audio );
			arrayOutputs.AddRange( m_driver.GetOutputs( ConnectionType.Video ) );
			// Sorting orders the list alphabetically, so index 0 is the first name alphabetically,
			// not the first output the driver returned.
			listOutputs.Sorted = true;

			foreach( DriverConnection driver in arrayOutputs )
			{
				// Adding the type keeps an audio and a video output with the same name apart, for
				// example "Zone (Audio)" and "Zone (Video)".
				string strName = driver.Name + " (" + driver.Type + ")";
				
				m_outputs[strName] = driver;
				listOutputs.Items.Add(strName);
			}
			
			if( listOutputs.Items.Count > 0 )
			{
				listOutputs.SelectedIndex = 0;
			}
		}
		
		private void LoadSurroundModes()
		{
			comboSurround.Items.Clear();
						
			if( m_driver.CanDiscreteSurroundSelect )
			{
				string xml = m_driver.GetCapability( "surround_modes" );
				// Wraps the capability fragment in one root element so that several mode entries
				// parse as a single document.
				xml = "<surround_modes>" + xml + "</surround_modes>";
				if( xml != String.Empty )
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml( xml );
					XmlNode main = doc.SelectSingleNode("//surround_modes");
					comboSurround.BeginUpdate();

					// Each child is read as a mode with "id" and "name" children, and a child
					// missing either one is skipped. Convert.ToInt16 throws on a non-numeric or
					// out-of-range id.
					foreach( XmlNode node in main)
					{
						XmlNode idNode   = node.SelectSingleNode("id");
						XmlNode nameNode = node.SelectSingleNode("name");
						String s;
						Int16 id;
                      
						if( nameNode != null && idNode != null )
						{
							s = nameNode.InnerText;
							id = Convert.ToInt16(idNode.InnerText);
                            CmdListItem csi = new CmdListItem(s, Convert.ToInt16(idNode.InnerText));
                            comboSurround.Items.Add(csi);
                            
						}
					}

					comboSurround.EndUpdate();
					
					comboSurround.Refresh();
				}
			}
			else
			{
				// Without discrete surround select, the only entry is the plain string "Toggle".
				comboSurround.Items.Add("Toggle");
			}
		}

		private void OutputInputChange()
		{
			// Needs both an input and a comparison, so nothing is sent until both combos have a
			// selection.
			if( comboInputs.SelectedItem != null && condInput.SelectedItem != null )
			{
				string strCondition = condInput.SelectedItem.ToString();

                string strInput = comboInputs.SelectedItem as string;
				DriverConnection input = (DriverConnection)m_inputs[strInput];
				if( input == null )
					return;
				DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
				// For example, an Audio output named Zone, with "!=" and input DVD, gives "the
				// current Audio input on NAME Zone is != DVD".
				string strConditional = string.Format("the current {0} input on {1} {2} is {3} {4}",
				                                      output.Type, "NAME", output.Name,
				                                      condInput.SelectedItem.ToString(), strInput);

				DriverConditional conditional = new DriverConditional( 2, Conditional.CURRENT_INPUT.ToString(), strConditional );
				conditional.Condition = new ConditionLogic( strCondition );
				// Unlike the text, which uses names, the parameters carry the numeric input and
				// output IDs.
				conditional.AddStaticParameter( "INPUT", "INTEGER", input.ID.ToString() );
				conditional.AddStaticParameter( "OUTPUT", "INTEGER", output.ID.ToString() );
				
				Send( conditional, Prepend( conditional ) );
			}
		}

		private void comboInputs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConditionalsTip.SetToolTip( this.comboInputs,comboInputs.SelectedItem.ToString());
			// Changing the input resends only while the input condition is the active choice.
			if( radioInput.Checked )
			{
				OutputInputChange();
			}
		}

		private void numericOutput_ValueChanged(object sender, EventArgs e)
		{
			if( radioInput.Checked )
			{
				OutputInputChange();
			}
			else if( radioSurround.Checked )
			{
				SurroundChange();
			}
		}

		private void listOutputs_SelectedIndexChanged(object sender, EventArgs e)
		{
			ConditionalsTip.SetToolTip( this.listOutputs, listOutputs.SelectedItem.ToString() );
			DriverConnection driver = m_outputs[listOutputs.SelectedItem] as DriverConnection;
			if( driver != null )
			{
				Reset();
				LoadInputs();

				// Reset disables surround and mute for video outputs, so the input condition is
				// chosen and sent at once.
				if( driver.Type == ConnectionType.Video )
				{
					comboInputs.Enabled = true;
					radioInput.Checked = true;
					condInput.Enabled = true;
					OutputInputChange();
				}
				m_driver.GetOutputProperties( driver.ID );
			}
		}

		private void condInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			OutputInputChange();
		}

		private void SetMuteOn()
		{
			DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
			DriverConditional conditional = new DriverConditional( 9, Conditional.IS_MUTE.ToString(),
                                                                   "the current mute on NAME " + output.Name + " is INTEGER on the NAME" );

			string strText = Prepend( conditional );

			// Mute-on compares with EQUAL, and SetMuteOff builds the same text with NOT_EQUAL.
			// Only the substituted word, On or Off, differs in the text.
			conditional.Condition = new ConditionLogic( "EQUAL" );
			conditional.AddStaticParameter( "OUTPUT", "INTEGER", output.ID.ToString() );
			
			string strMuteState = "On";
			strText = strText.Replace( "INTEGER", strMuteState );
			
			Send( conditional, strText );
		}

		private void SetMuteOff()
		{
			DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
			DriverConditional conditional = new DriverConditional( 9, Conditional.IS_MUTE.ToString(),
                                                                   "the current mute on NAME " + output.Name + " is INTEGER on the NAME" );

		    string strText = Prepend( conditional );

			conditional.Condition = new ConditionLogic( "NOT_EQUAL" );
			conditional.AddStaticParameter( "OUTPUT", "INTEGER", output.ID.ToString() );

		    string strMuteState = "Off";
			strText = strText.Replace( "INTEGER", strMuteState );
			
			Send( conditional, strText );
		}

		private void radioMute_Click(object sender, EventArgs e)
		{
			// Choosing the mute row behaves the same as choosing Mute On.
			radioMuteOn_Click(sender, e);
		}

		private void radioMuteOn_Click(object sender, EventArgs e)
		{
			Reset();
			
			radioMute.Checked = true;
			// Forces both mute buttons enabled after Reset, whatever Reset decided.
			radioMuteOn.Enabled  = true;
			radioMuteOff.Enabled = true;
			radioMuteOn.Checked = true;
			radioMuteOff.Checked = false;

			SetMuteOn();
		}

		private void radioMuteOff_Click(object sender, EventArgs e)
		{
			Reset(); 
			
			radioMute.Checked = true;
			radioMuteOn.Enabled  = true;
			radioMuteOff.Enabled = true;
			radioMuteOn.Checked = false;
			radioMuteOff.Checked = true;

			SetMuteOff();
		}

        /// <summary>
        /// Pairs a surround-mode name with its numeric ID. ToString returns the name, so the combo
        /// shows names while SurroundChange reads the ID.
        /// </summary>
        public class CmdListItem
        {
            private string  m_surroundname;
            private int     m_surroundid;

            public CmdListItem(string name, int id)
            {
                m_surroundname = name;
                m_surroundid = id;
            }
            public override string ToString()
            {
                return this.Text;
            }
            public string Text
            {
                get { return m_surroundname; }
            }
            public int SurroundID
            {
                get { return m_surroundid; }
            }
        }

        private void listOutputs_MouseEnter( object sender, EventArgs e )
		{
			// A tooltip holding the full text appears only for names longer than 18 characters.
			// The empty string clears the tooltip.
			if( listOutputs.Text.Length > 18 )
			{
				ConditionalsTip.SetToolTip( this.listOutputs,listOutputs.Text);
			}
			else
			{
				ConditionalsTip.SetToolTip( this.listOutputs,"");
			}
		}

		private void comboInputs_MouseEnter( object sender, EventArgs e )
		{
			// The inputs combo uses a 20-character threshold instead.
			if( comboInputs.Text.Length > 20 )
			{
				ConditionalsTip.SetToolTip( this.comboInputs,comboInputs.Text);
			}
			else
			{
				ConditionalsTip.SetToolTip( this.comboInputs,"");
			}
		}

		private void comboSurround_MouseEnter( object sender, EventArgs e )
		{
			if( comboSurround.Text.Length > 20 )
			{
				ConditionalsTip.SetToolTip( this.comboSurround,comboSurround.Text);
			}
			else
			{
				ConditionalsTip.SetToolTip( this.comboSurround,"");
			}
		}
	}
}
