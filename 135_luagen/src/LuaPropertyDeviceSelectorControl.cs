/*
 * Property row that edits a selection of system items. The value box keeps the raw value to store
 * in its Tag, while its Text shows readable names. DEVICE_SELECTOR values are comma-separated IDs,
 * each resolved first as a device and then as a room. VARIABLE_SELECTOR values are a
 * deviceId,variableId pair resolved through the variable manager. The Select button opens
 * BrowseSystemItemsForm; an OK result rewrites Text and Tag and marks the row dirty. Only Set
 * copies the Tag into CurrentValue, while Cancel or SetValue redisplay from CurrentValue.
 */
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;

namespace lua_gen
{
    public class LuaPropertyDeviceSelectorControl : LuaPropertyControl
    {
        /// <summary>
        /// The same object passed to the base constructor, kept typed as LuaPropertyDeviceSelector.
        /// </summary>
        LuaPropertyDeviceSelector m_propertyDeviceSelector;

        /// <summary>
        /// The base constructor's DisplayPropertyValue call ran while this field was null, so the
        /// value is displayed here once the field and the value box exist.
        /// </summary>
        public LuaPropertyDeviceSelectorControl(LuaPropertyDeviceSelector propertyDeviceSelector)
            : base(propertyDeviceSelector)
        {
            InitializeComponent();
            m_propertyDeviceSelector = propertyDeviceSelector;
            DisplayPropertyValue();
        }

        /// <summary>
        /// Example: device 5, variable 12 gives Text "&lt;name&gt;  (5, 12)" and Tag "5,12", the
        /// pair DisplayPropertyValue later splits on the comma.
        /// </summary>
        private void SetVariableDisplayPropertyValue(Variable variable)
        {
            this.StringPropertyValue_textBox.Text = variable.ToString() + "  (" + variable.DeviceID + ", " + variable.VariableID + ")";
            this.StringPropertyValue_textBox.Tag = variable.DeviceID + "," + variable.VariableID;
        }

        /// <summary>
        /// Example: for "12,,7", where 12 is a device named Lamp and 7 matches neither a device nor
        /// a room, Text becomes "Lamp (12),  (7)". Empty entries are skipped, unknown IDs keep an
        /// empty name, and a non-numeric entry makes int.Parse throw. Tag keeps the input string
        /// unchanged.
        /// </summary>
        private void SetDisplayPropertyValue(string deviceIds)
        {
            if (deviceIds != null)
            {
                string[] ids = deviceIds.Split(new char[] { ',' });
                string displayText = "";
                bool first = true;
                foreach (string idString in ids)
                {
                    if (!string.IsNullOrEmpty(idString))
                    {
                        Device device = C4System.Instance.ItemManager.DeviceFromID(int.Parse(idString));

                        string deviceName = "";
                        if (device != null)
                        {
                            deviceName = device.Name;
                        }
                        else
                        {
                            Room roomItem = C4System.Instance.ItemManager.RoomFromID(int.Parse(idString));
                            if (roomItem != null)
                            {
                                deviceName = roomItem.Name;
                            }
                        }

                        if (first)
                        {
                            displayText = String.Format("{0} ({1})", deviceName, idString);
                            first = false;
                        }
                        else
                        {
                            displayText += ", " + String.Format("{0} ({1})", deviceName, idString);
                        }
                    }
                }
                this.StringPropertyValue_textBox.Text = displayText;
                this.StringPropertyValue_textBox.Tag = deviceIds;
            }
            else
            {
                // A null value clears both Text and Tag, so a later Set stores an empty string.
                this.StringPropertyValue_textBox.Text = "";
                this.StringPropertyValue_textBox.Tag = "";
            }
        }

        protected override void DisplayPropertyValue()
        {
            // Skips everything while the field is null, which is the case during the base
            // constructor.
            if(m_propertyDeviceSelector != null)
            {
                if (m_propertyDeviceSelector.SelectorType == "VARIABLE_SELECTOR")
                {
                    if(m_propertyDeviceSelector.CurrentValue != null)
                    {
                        string[] ids = m_propertyDeviceSelector.CurrentValue.Split(new char[] { ',' });
                        // Fewer than two parts, or an unknown variable, leaves the box showing
                        // whatever it held before, yet dirty is still cleared below.
                        if (ids.GetLength(0)>=2)
                        {
                            Variable variable = C4System.Instance.VariableManager.GetVariable(int.Parse(ids[0]), int.Parse(ids[1]));
                            if (variable != null)
                            {
                                SetVariableDisplayPropertyValue(variable);
                            }
                        }
                    }
                }
                else
                {
                    SetDisplayPropertyValue(m_propertyDeviceSelector.CurrentValue);
                }
                base.DisplayPropertyValue();
            }
        }

        protected override void UpdatePropertyValue()
        {
            // Stores the Tag, not the displayed Text; a Tag that is not a string becomes null.
            m_propertyDeviceSelector.CurrentValue = StringPropertyValue_textBox.Tag as string;
            base.UpdatePropertyValue();
        }

        /// <summary>
        /// Stores the value at once and redisplays it, which also hides Set and Cancel.
        /// </summary>
        public void SetValue(string value)
        {
            m_propertyDeviceSelector.CurrentValue = value;
            DisplayPropertyValue();
        }

        /// <summary>
        /// Changes only the displayed Text and Tag; the property itself changes when Set is
        /// clicked. For selector types other than the two handled, no dialog is shown.
        /// </summary>
        private void buttonSelectDevices_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm form = new BrowseSystemItemsForm();
            form.MultiSelect = m_propertyDeviceSelector.IsMultiSelect;
            form.ShowClearButton = true;
            if (m_propertyDeviceSelector.SelectorType == "DEVICE_SELECTOR")
            {
                //device or room
                string[] deviceTypes = m_propertyDeviceSelector.C4IList.ToArray();
                // A null CurrentValue is treated as empty.
                string[] ids = (m_propertyDeviceSelector.CurrentValue ?? "").Split(new char[] { ',' });
                // Current IDs are resolved as for display, so the dialog opens with those devices
                // and rooms checked; IDs matching neither are dropped.
                ArrayList checkedItems = new ArrayList();
                foreach (string idString in ids)
                {
                    if (!string.IsNullOrEmpty(idString))
                    {
                        Device device = C4System.Instance.ItemManager.DeviceFromID(int.Parse(idString));
                        if (device != null)
                        {
                            checkedItems.Add(device);
                        }
                        else
                        {
                            Room roomItem = C4System.Instance.ItemManager.RoomFromID(int.Parse(idString));
                            if (roomItem != null)
                            {
                                checkedItems.Add(roomItem);
                            }
                        }
                    }
                }
                form.CheckedItems = checkedItems;
                form.DeviceTypes = deviceTypes;
                form.Description = "Select devices to be used for this property";
                form.Text = "Select devices...";
                string deviceIds = "";
                bool first = true;
                // On OK the checked devices and rooms are joined by commas in dialog order,
                // skipping other item types; for example device 12 and room 3 give "12,3". An OK
                // with nothing checked gives an empty string.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (Object obj in form.CheckedItems)
                    {
                        Device device = obj as Device;
                        if(device != null)
                        {
                            if (first)
                            {
                                deviceIds += device.ID;
                                first = false;
                            }
                            else
                            {
                                deviceIds += "," + device.ID;
                            }
                        }
                        else
                        {
                            Room room = obj as Room;
                            if(room != null)
                            {
                                if (first)
                                {
                                    deviceIds += room.ID;
                                    first = false;
                                }
                                else
                                {
                                    deviceIds += "," + room.ID;
                                }
                            }
                        }
                    }
                    this.SetDisplayPropertyValue(deviceIds);
                    IsDirty = true;
                }
            }
            else if (m_propertyDeviceSelector.SelectorType == "VARIABLE_SELECTOR")
            {
                form.CheckedItems = new ArrayList();
                form.DeviceTypes = null;
                // Starts with nothing checked and no device types, listing variables filtered by
                // the property's VariableType.
                form.VariableTypeFilter = m_propertyDeviceSelector.VariableType;
                form.Description = "Select variable to be used for this property";
                form.Text = "Select variable...";
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the first checked item is used, even if MultiSelect allowed more.
                    if(form.CheckedItems.Count > 0)
                    {
                        Variable variable = form.CheckedItems[0] as Variable;
                        SetVariableDisplayPropertyValue(variable);
                        IsDirty = true;
                    }
                }
            }
            form.Dispose();
        }

        private System.Windows.Forms.TextBox StringPropertyValue_textBox;
        private System.Windows.Forms.Button buttonSelectDevices;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after the base constructor, so it only adds the value box and Select button to the
        /// base's right panel and shifts a few base controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.StringPropertyValue_textBox = new System.Windows.Forms.TextBox();
            this.buttonSelectDevices = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel2.Controls.Add(this.StringPropertyValue_textBox);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSelectDevices);
            this.splitContainer1.TabIndex = 0;
            // 
            // Cancel_button
            // 
            this.Cancel_button.Location = new System.Drawing.Point(533, 4);
            // 
            // PropertyName_textBox
            // 
            this.PropertyName_textBox.Location = new System.Drawing.Point(0, 3);
            // 
            // StringPropertyValue_textBox
            // 
            this.StringPropertyValue_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.StringPropertyValue_textBox.Location = new System.Drawing.Point(3, 3);
            this.StringPropertyValue_textBox.Name = "StringPropertyValue_textBox";
            this.StringPropertyValue_textBox.ReadOnly = true;
            this.StringPropertyValue_textBox.Size = new System.Drawing.Size(259, 20);
            this.StringPropertyValue_textBox.TabIndex = 3;
            this.StringPropertyValue_textBox.TabStop = false;
            // 
            // buttonSelectDevices
            // 
            this.buttonSelectDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectDevices.Location = new System.Drawing.Point(268, 1);
            this.buttonSelectDevices.Name = "buttonSelectDevices";
            this.buttonSelectDevices.Size = new System.Drawing.Size(53, 23);
            this.buttonSelectDevices.TabIndex = 0;
            this.buttonSelectDevices.Text = "Select";
            this.buttonSelectDevices.UseVisualStyleBackColor = true;
            this.buttonSelectDevices.Click += new System.EventHandler(this.buttonSelectDevices_Click);
            // 
            // LuaPropertyDeviceSelectorControl
            // 
            this.Name = "LuaPropertyDeviceSelectorControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
