/*
 * Provides the editor for a conditional whose value is a device, or a room when roomConditional is
 * set. It shows an "=" / "!=" comparison combo next to a value combo. The constructor seeds both
 * combos from the DriverConditional while initializing is true, then disables them. The Load
 * handler later binds the value combo to a sorted list taken from C4System. Both selection
 * handlers rewrite the shared DriverConditional's Condition, CurrentValue and static VALUE
 * parameter, and once initialization is over they pass it to the parent ConditionalsControl
 * through SendCondition.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;

namespace lua_gen
{
	/// <summary>
	/// Summary description for ConditionalsDeviceControl.
	/// </summary>
	public class ConditionalsDeviceControl : ConditionalsBaseControl
	{
		/// <summary>
		/// Orders list entries by their ToString text using string.Compare, so "Den" sorts before
		/// "Kitchen".
		/// </summary>
		private class DeviceItemComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				//	Returns a signed integer that indicates the relative values of x and y.
				//	Negative if x is less than y.
				//	Zero if x equals y.
				//	Positive if x is greater than y.

                int compareResult = -1;
                // If either ToString call throws, for example on a null entry, the exception is
                // swallowed and the result stays -1, so x counts as the lesser item.
                try
                {
                    compareResult = string.Compare(x.ToString(), y.ToString());
                }
                catch(Exception)
                {
                }

				return compareResult;
			}
		}

		private DriverConditional myConditionalInfo;
		private ConditionalsControl parentControl;
		/// <summary>
		/// Chooses Room or Device handling in both value handlers and picks which list the Load
		/// handler fetches.
		/// </summary>
		private bool roomConditional;

		/// <summary>
		/// True only while the parameterised constructor runs, so the selection changes it makes
		/// never reach SendCondition.
		/// </summary>
		private bool initializing;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox m_conditionValueComboBox;
		private System.Windows.Forms.ComboBox m_conditionComboBox;

		public ConditionalsDeviceControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ConditionalsDeviceControl(DriverConditional MyConditional, ConditionalsControl ParentControl, bool roomConditional = false)
			: base(MyConditional, ParentControl)
		{
			initializing = true;
			this.roomConditional = roomConditional;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			myConditionalInfo = MyConditional;
			parentControl = ParentControl;

			// This fires the comparison handler, and because initializing is still true it only
			// stores the EQUAL condition.
			m_conditionComboBox.SelectedItem = m_conditionComboBox.Items[0];

			// device control only cares about condition values
			// prefill the value's items
			if(myConditionalInfo.ConditionList.Count > 0)
				this.m_conditionValueComboBox.Items.AddRange(myConditionalInfo.ConditionList.ToArray());
			
			//	select the 1st item in the list
			if(m_conditionValueComboBox.Items.Count > 0)
				m_conditionValueComboBox.SelectedItem = m_conditionValueComboBox.Items[0];

			// The controls start disabled, and only an outside EnableControls(true) call lets the
			// user edit them.
			EnableControls(false);

			initializing = false;
		}

		public void EnableControls(bool enable)
		{
			m_conditionComboBox.Enabled = enable;
			m_conditionValueComboBox.Enabled = enable;
		}

		private string GetCompareText(string compare)
		{
			string strCompare;

			switch(compare)
			{
				case "!=":
					strCompare = "NOT_EQUAL";
					break;
				case "=":
				default:
					strCompare = "EQUAL";
					break;
			}

			return strCompare;
		}


		private void m_conditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			myConditionalInfo.Condition = new ConditionLogic(strCompare);

			// The value is rebuilt here too, so switching from "=" to "!=" also resends the
			// current item's ID.
			if(initializing == false)
			{
				if(this.m_conditionValueComboBox.Items.Count > 0)
				{
					if(this.roomConditional)
					{
						// The item's numeric ID becomes the value, not its display text, and it is
						// registered as an INTEGER static parameter.
						var selectedRoom = m_conditionValueComboBox.SelectedItem as Room;
						myConditionalInfo.CurrentValue = selectedRoom.ID.ToString();
						myConditionalInfo.AddStaticParameter("VALUE", "INTEGER", selectedRoom.ID.ToString());
					}
					else
					{
						var selectedDevice = m_conditionValueComboBox.SelectedItem as Device;
						myConditionalInfo.CurrentValue = selectedDevice.ID.ToString();
						myConditionalInfo.AddStaticParameter("VALUE", "INTEGER", selectedDevice.ID.ToString());
					}
				}
				else
					myConditionalInfo.CurrentValue = string.Empty;

				//	tell everyone we've changed
				parentControl.SendCondition(myConditionalInfo);
			}
		}

		private void m_conditionValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			myConditionalInfo.Condition = new ConditionLogic(strCompare);

			// Unlike in the comparison handler, this part runs even during construction; only
			// SendCondition waits for initializing to clear.
			if(this.m_conditionValueComboBox.Items.Count > 0)
			{
				if(this.roomConditional)
				{
					var selectedRoom = m_conditionValueComboBox.SelectedItem as Room;
					myConditionalInfo.CurrentValue = selectedRoom.ID.ToString();
					myConditionalInfo.AddStaticParameter("VALUE", "INTEGER", selectedRoom.ID.ToString());
				}
				else
				{
					var selectedDevice = m_conditionValueComboBox.SelectedItem as Device;
					myConditionalInfo.CurrentValue = selectedDevice.ID.ToString();
					myConditionalInfo.AddStaticParameter("VALUE", "INTEGER", selectedDevice.ID.ToString());
				}
			}

			if(initializing == false)
			{
				//	tell everyone we've changed
				parentControl.SendCondition(myConditionalInfo);
			}
		}

		private void ConditionalsDeviceControl_Load(object sender, EventArgs e)
		{
			var items = new ArrayList();
			if (this.roomConditional)
			{
				items = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			}
			else
			{
				// get all the devices in my system
				items = C4System.Instance.ItemManager.GetAllDevices();
				// The loop walks a clone because removing entries from the ArrayList being
				// enumerated would make the foreach throw.
				foreach (Quasario.Client.Device device in (items.Clone() as ArrayList))
				{
					if (device is Quasario.Client.ProtocolDevice)
					{ // protocol devices are left out of the list
						items.Remove(device);
					}
				}
			}
			
			//	sort the items
			items.Sort(new DeviceItemComparer());
			
			// Binding happens after the constructor has cleared initializing, so any selection
			// change it raises goes out through SendCondition.
			m_conditionValueComboBox.DataSource = items;
		}

		#region Component Designer generated code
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

		private void InitializeComponent() 
		{
            this.m_conditionValueComboBox = new System.Windows.Forms.ComboBox();
            this.m_conditionComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_conditionValueComboBox
            // 
            this.m_conditionValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionValueComboBox.DropDownWidth = 900;
            this.m_conditionValueComboBox.FormattingEnabled = true;
            this.m_conditionValueComboBox.Location = new System.Drawing.Point(73, 31);
            this.m_conditionValueComboBox.Name = "m_conditionValueComboBox";
            this.m_conditionValueComboBox.Size = new System.Drawing.Size(259, 21);
            this.m_conditionValueComboBox.TabIndex = 12;
            this.m_conditionValueComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionValueComboBox_SelectedIndexChanged);
            // 
            // m_conditionComboBox
            // 
            this.m_conditionComboBox.FormattingEnabled = true;
            this.m_conditionComboBox.Items.AddRange(new object[] {
            "=",
            "!="});
            this.m_conditionComboBox.Location = new System.Drawing.Point(28, 31);
            this.m_conditionComboBox.Name = "m_conditionComboBox";
            this.m_conditionComboBox.Size = new System.Drawing.Size(38, 21);
            this.m_conditionComboBox.TabIndex = 11;
            this.m_conditionComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionComboBox_SelectedIndexChanged);
            // 
            // ConditionalsDeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conditionValueComboBox);
            this.Controls.Add(this.m_conditionComboBox);
            this.Name = "ConditionalsDeviceControl";
            this.Size = new System.Drawing.Size(335, 60);
            this.Load += new System.EventHandler(this.ConditionalsDeviceControl_Load);
            this.Controls.SetChildIndex(this.m_conditionComboBox, 0);
            this.Controls.SetChildIndex(this.m_conditionValueComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
