/*
 * Lets a user build an If or While condition on a driver's power state or current channel, and
 * reports each choice through CodeItemChanged. The On and Off buttons look up a conditional the
 * driver already has, by name. The channel row builds a new conditional from the combo's
 * comparison operator and the numeric value. Load must run first: it creates the shared
 * ConditionLogic and sets m_AllInitialized, and until then channel edits send nothing.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tunerXM
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private Container components = null;
		private readonly Driver m_driver;
		private Quasario.Common.Driver.C4Button radioOn;
		private Quasario.Common.Driver.C4Button radioOff; 
		private Quasario.Common.Driver.C4Button radioChannel;
		private System.Windows.Forms.Label lbCHannel;
		private System.Windows.Forms.NumericUpDown numericChannel;
		private System.Windows.Forms.ComboBox comboChannel;
		private System.Windows.Forms.Label PowerLabel;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.PictureBox PictureOff;
		/// <summary>
		/// Picks the text prefix in Prepend and is passed back unchanged with every CodeItemChanged
		/// event.
		/// </summary>
		private readonly CodeItemType m_type;
		/// <summary>
		/// Stays false until Load finishes, so control events raised during setup do not send a
		/// condition.
		/// </summary>
		private bool m_AllInitialized;
		private ConditionLogic m_ChannelCondition;
		private System.Windows.Forms.Label OnLabel;
		private System.Windows.Forms.Label OffLabel;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public ConditionalsControl( Driver driver, CodeItemType type )
		{
			InitializeComponent();

			m_driver = driver;
			m_type = type;
			m_AllInitialized = false;
		}

		/// <summary>
		/// Does nothing when the conditional is null or nobody subscribes to CodeItemChanged.
		/// </summary>
		private void Send(DriverConditional conditional, string text)
		{
			if( conditional == null || CodeItemChanged == null )
				return;
            
			CodeItemChanged(m_type, text, conditional.Data);
		}

		private string Prepend(DriverConditional conditional)
		{
			// CIT_While gives "While " and any other type gives "If ", so a raw description "X"
			// becomes "While X" or "If X". A null conditional yields only the prefix.
			return (m_type == CodeItemType.CIT_While ? "While " : "If ") + ((conditional != null) ? conditional.RawDescription : "");
		}

		private void radioOn_Click(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IS_ON.ToString()];
			string text = Prepend(conditional);
			Send(conditional, text);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IS_OFF.ToString()];
			string text = Prepend(conditional);
			Send(conditional, text);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(ConditionalsControl));
			this.PowerLabel = new System.Windows.Forms.Label();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.PictureOff = new System.Windows.Forms.PictureBox();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.OnLabel = new System.Windows.Forms.Label();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.OffLabel = new System.Windows.Forms.Label();
			this.radioChannel = new Quasario.Common.Driver.C4Button();
			this.lbCHannel = new System.Windows.Forms.Label();
			this.numericChannel = new System.Windows.Forms.NumericUpDown();
			this.comboChannel = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).BeginInit();
			this.SuspendLayout();
			// 
			// PowerLabel
			// 
			this.PowerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, 
				System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PowerLabel.Location = new System.Drawing.Point(8, 13);
			this.PowerLabel.Name = "PowerLabel";
			this.PowerLabel.Size = new System.Drawing.Size(48, 16);
			this.PowerLabel.TabIndex = 22;
			this.PowerLabel.Text = "Power:";
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(123, 4);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(32, 32);
			this.pictureOn.TabIndex = 23;
			this.pictureOn.TabStop = false;
			// 
			// PictureOff
			// 
			this.PictureOff.Image = ((System.Drawing.Image)(resources.GetObject("PictureOff.Image")));
			this.PictureOff.Location = new System.Drawing.Point(237, 5);
			this.PictureOff.Name = "PictureOff";
			this.PictureOff.Size = new System.Drawing.Size(32, 32);
			this.PictureOff.TabIndex = 24;
			this.PictureOff.TabStop = false;
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(91, 8);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.CUSTOM_BUTTON_RELEASED;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.CUSTOM_BUTTON;
			this.radioOn.TabIndex = 90;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// OnLabel
			// 
			this.OnLabel.AutoSize = true;
			this.OnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, 
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OnLabel.Location = new System.Drawing.Point(64, 12);
			this.OnLabel.Name = "OnLabel";
			this.OnLabel.Size = new System.Drawing.Size(23, 18);
			this.OnLabel.TabIndex = 91;
			this.OnLabel.Text = "On";
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(201, 8);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.CUSTOM_BUTTON_RELEASED;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.CUSTOM_BUTTON;
			this.radioOff.TabIndex = 92;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// OffLabel
			// 
			this.OffLabel.AutoSize = true;
			this.OffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, 
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OffLabel.Location = new System.Drawing.Point(177, 12);
			this.OffLabel.Name = "OffLabel";
			this.OffLabel.Size = new System.Drawing.Size(23, 18);
			this.OffLabel.TabIndex = 93;
			this.OffLabel.Text = "Off";
			// 
			// radioChannel
			// 
			this.radioChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioChannel.Depress")));
			this.radioChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioChannel.Disabled")));
			this.radioChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioChannel.Hover")));
			this.radioChannel.Image = ((System.Drawing.Image)(resources.GetObject("radioChannel.Image")));
			this.radioChannel.Location = new System.Drawing.Point(8, 96);
			this.radioChannel.Name = "radioChannel";
			this.radioChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioChannel.Normal")));
			this.radioChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioChannel.Selected")));
			this.radioChannel.Size = new System.Drawing.Size(24, 24);
			this.radioChannel.State = Quasario.Common.Driver.C4ButtonState.CUSTOM_BUTTON_RELEASED;
			this.radioChannel.Style = Quasario.Common.Driver.C4Style.CUSTOM_BUTTON;
			this.radioChannel.TabIndex = 103;
			this.radioChannel.Click += new System.EventHandler(this.ChannelButton_click);
			// 
			// lbCHannel
			// 
			this.lbCHannel.AutoSize = true;
			this.lbCHannel.BackColor = System.Drawing.Color.White;
			this.lbCHannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbCHannel.Location = new System.Drawing.Point(40, 100);
			this.lbCHannel.Name = "lbCHannel";
			this.lbCHannel.Size = new System.Drawing.Size(102, 16);
			this.lbCHannel.TabIndex = 104;
			this.lbCHannel.Text = "Current Channel is";
			// 
			// numericChannel
			// 
			this.numericChannel.Location = new System.Drawing.Point(200, 98);
			this.numericChannel.Maximum = new System.Decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   0});
			this.numericChannel.Name = "numericChannel";
			this.numericChannel.Size = new System.Drawing.Size(96, 20);
			this.numericChannel.TabIndex = 102;
			this.numericChannel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Channel_KeyUp);
			this.numericChannel.ValueChanged += new System.EventHandler(this.ChannelValue_changed);
			// 
			// comboChannel
			// 
			this.comboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChannel.ItemHeight = 13;
			this.comboChannel.Items.AddRange(new object[] {
															  "=",
															  "!=",
															  "<",
															  "<=",
															  ">",
															  ">="});
			this.comboChannel.Location = new System.Drawing.Point(152, 98);
			this.comboChannel.Name = "comboChannel";
			this.comboChannel.Size = new System.Drawing.Size(40, 21);
			this.comboChannel.TabIndex = 101;
			this.comboChannel.SelectedIndexChanged += new System.EventHandler(this.ChannnelCondition_changed);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.OffLabel);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.OnLabel);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.PictureOff);
			this.Controls.Add(this.pictureOn);
			this.Controls.Add(this.PowerLabel);
			this.Controls.Add(this.radioChannel);
			this.Controls.Add(this.lbCHannel);
			this.Controls.Add(this.comboChannel);
			this.Controls.Add(this.numericChannel);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(336, 160);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).EndInit();
			this.ResumeLayout(false);

		}

		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			m_driver.CheckInitialization();
			// Created before the combo selection below, because setting SelectedIndex raises
			// ChannnelCondition_changed, which writes into this object.
			m_ChannelCondition = new ConditionLogic(Logic.EQ);
			comboChannel.SelectedIndex = 0;
			m_AllInitialized = true;
		}

		private void ShowChannelCondition()
		{
			if(m_AllInitialized)
			{
				// Each call builds a new conditional with the current operator and value.
				DriverConditional conditional = new DriverConditional(Conditional.LAST_CHANNEL.ToString(), "Channel on NAME is " + m_ChannelCondition.LogicString + " to " + numericChannel.Value.ToString());
				conditional.Condition = m_ChannelCondition;
				decimal channelnumber = numericChannel.Value;
				conditional.AddStaticParameter("CHANNEL", "INT", channelnumber.ToString());
				string text = Prepend(conditional);
				Send(conditional, text);
				// Checks the channel button to match the condition that was just sent.
				radioChannel.Checked = true;
			} // end if we're initialized
		}

		private void ChannelButton_click(object sender, System.EventArgs e)
		{
			ShowChannelCondition();
		}

		private void ChannnelCondition_changed(object sender, System.EventArgs e)
		{
			// Indexes 0 to 5 follow the combo items "=", "!=", "<", "<=", ">", ">=". Any other
			// index leaves the operator unchanged.
			switch (comboChannel.SelectedIndex)
			{
				case 0:
					m_ChannelCondition.LogicValue = Logic.EQ;
					break;
				case 1:
					m_ChannelCondition.LogicValue = Logic.NEQ;
					break;
				case 2:
					m_ChannelCondition.LogicValue = Logic.LT;
					break;
				case 3:
					m_ChannelCondition.LogicValue = Logic.LE;
					break;
				case 4:
					m_ChannelCondition.LogicValue = Logic.GT;
					break;
				case 5:
					m_ChannelCondition.LogicValue = Logic.GE;
					break;
			}
			ShowChannelCondition();
		}

		private void ChannelValue_changed(object sender, System.EventArgs e)
		{
			ShowChannelCondition();
		}

		/// <summary>
		/// Also resends on each key release, so one edit may send the same condition more than
		/// once.
		/// </summary>
		private void Channel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ShowChannelCondition();
		}
	}
}
