// The Properties page's rows for ranged integer, string, link, list and label properties.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lua_gen
{
    public class LuaPropertyRIntegerControl : LuaPropertyControl
    {
        private readonly PropertyRangedInteger m_MyLuaRIntegerProperty;
        private NumericUpDown RIntegerPropertyValue_numericUpDown;

        public LuaPropertyRIntegerControl(PropertyRangedInteger MyLuaProperty) : base(MyLuaProperty)
        {
            InitializeValueControl();
            m_MyLuaRIntegerProperty = MyLuaProperty;
            // Maximum first, so a range wholly above the default one is accepted.
            RIntegerPropertyValue_numericUpDown.Maximum = MyLuaProperty.MaximumValue;
            RIntegerPropertyValue_numericUpDown.Minimum = MyLuaProperty.MinimumValue;
            RIntegerPropertyValue_numericUpDown.Enabled = !MyLuaProperty.IsReadOnly;
            DisplayPropertyValue();
        }

        public void SetValue(string value)
        {
            m_MyLuaRIntegerProperty.PropertyValue = value;
            DisplayPropertyValue();
        }

        protected override void DisplayPropertyValue()
        {
            if (m_MyLuaRIntegerProperty != null)
            {
                RIntegerPropertyValue_numericUpDown.Value = m_MyLuaRIntegerProperty.CurrentValue;
                base.DisplayPropertyValue();
            }
        }

        protected override void UpdatePropertyValue()
        {
            m_MyLuaRIntegerProperty.CurrentValue = (int)RIntegerPropertyValue_numericUpDown.Value;
            base.UpdatePropertyValue();
        }

        private void InitializeValueControl()
        {
            RIntegerPropertyValue_numericUpDown = new NumericUpDown();
            RIntegerPropertyValue_numericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            RIntegerPropertyValue_numericUpDown.Location = new System.Drawing.Point(3, 5);
            RIntegerPropertyValue_numericUpDown.Name = "RIntegerPropertyValue_numericUpDown";
            RIntegerPropertyValue_numericUpDown.Size = new System.Drawing.Size(318, 20);
            RIntegerPropertyValue_numericUpDown.ValueChanged += (sender, e) => IsDirty = true;
            splitContainer1.Panel2.Controls.Add(RIntegerPropertyValue_numericUpDown);
            Name = "LuaPropertyRIntegerControl";
        }
    }

    public class LuaPropertyStringControl : LuaPropertyControl
    {
        private readonly PropertyLuaString m_MyLuaStringProperty;
        private TextBox StringPropertyValue_textBox;

        public LuaPropertyStringControl(PropertyLuaString MyLuaProperty) : base(MyLuaProperty)
        {
            InitializeValueControl();
            m_MyLuaStringProperty = MyLuaProperty;
            StringPropertyValue_textBox.ReadOnly = MyLuaProperty.IsReadOnly;
            if (MyLuaProperty.IsPassword)
                StringPropertyValue_textBox.PasswordChar = '*';
            DisplayPropertyValue();
        }

        public void SetValue(string value)
        {
            m_MyLuaStringProperty.CurrentValue = value;
            DisplayPropertyValue();
        }

        protected override void DisplayPropertyValue()
        {
            if (m_MyLuaStringProperty != null)
            {
                StringPropertyValue_textBox.Text = m_MyLuaStringProperty.CurrentValue;
                base.DisplayPropertyValue();
            }
        }

        protected override void UpdatePropertyValue()
        {
            m_MyLuaStringProperty.CurrentValue = StringPropertyValue_textBox.Text;
            base.UpdatePropertyValue();
        }

        private void InitializeValueControl()
        {
            StringPropertyValue_textBox = new TextBox();
            StringPropertyValue_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            StringPropertyValue_textBox.Location = new System.Drawing.Point(3, 5);
            StringPropertyValue_textBox.Name = "StringPropertyValue_textBox";
            StringPropertyValue_textBox.Size = new System.Drawing.Size(318, 20);
            StringPropertyValue_textBox.TextChanged += (sender, e) => IsDirty = true;
            splitContainer1.Panel2.Controls.Add(StringPropertyValue_textBox);
            Name = "LuaPropertyStringControl";
        }
    }

    public class LuaPropertyLinkControl : LuaPropertyControl
    {
        private readonly PropertyLuaLink m_MyLuaLinkProperty;
        private LinkLabel LinkPropertyValue_linkLabel;

        public LuaPropertyLinkControl(PropertyLuaLink MyLuaProperty) : base(MyLuaProperty)
        {
            InitializeValueControl();
            m_MyLuaLinkProperty = MyLuaProperty;
            DisplayPropertyValue();
        }

        public void SetValue(string value)
        {
            m_MyLuaLinkProperty.CurrentValue = value;
            DisplayPropertyValue();
        }

        protected override void DisplayPropertyValue()
        {
            if (m_MyLuaLinkProperty != null)
            {
                LinkPropertyValue_linkLabel.Text = m_MyLuaLinkProperty.CurrentValue;
                base.DisplayPropertyValue();
            }
        }

        private void LinkPropertyValue_linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link opens in the system's browser; a link that cannot be opened is ignored.
            try
            {
                System.Diagnostics.Process.Start(m_MyLuaLinkProperty.CurrentValue);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeValueControl()
        {
            LinkPropertyValue_linkLabel = new LinkLabel();
            LinkPropertyValue_linkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LinkPropertyValue_linkLabel.Location = new System.Drawing.Point(3, 8);
            LinkPropertyValue_linkLabel.Name = "LinkPropertyValue_linkLabel";
            LinkPropertyValue_linkLabel.Size = new System.Drawing.Size(318, 16);
            LinkPropertyValue_linkLabel.LinkClicked += LinkPropertyValue_linkLabel_LinkClicked;
            splitContainer1.Panel2.Controls.Add(LinkPropertyValue_linkLabel);
            Name = "LuaPropertyLinkControl";
        }
    }

    public class LuaPropertyListControl : LuaPropertyControl
    {
        private readonly PropertyList m_MyLuaListProperty;
        private ComboBox ListPropertyValue_comboBox;

        public LuaPropertyListControl(PropertyList MyLuaProperty) : base(MyLuaProperty)
        {
            InitializeValueControl();
            m_MyLuaListProperty = MyLuaProperty;
            ListPropertyValue_comboBox.Enabled = !MyLuaProperty.IsReadOnly;
            UpdatePropertyList(MyLuaProperty.PossibleValues);
        }

        public void SetValue(string value)
        {
            m_MyLuaListProperty.CurrentValue = value;
            DisplayPropertyValue();
        }

        /// <summary>
        /// Shows a new set of choices (the driver's UPDATE_PROPERTY_LIST), keeping the current value
        /// when it is still one of them.
        /// </summary>
        public void UpdatePropertyList(List<string> values)
        {
            ListPropertyValue_comboBox.Items.Clear();
            foreach (string value in values)
                ListPropertyValue_comboBox.Items.Add(value);
            DisplayPropertyValue();
        }

        protected override void DisplayPropertyValue()
        {
            if (m_MyLuaListProperty != null)
            {
                ListPropertyValue_comboBox.SelectedItem = m_MyLuaListProperty.CurrentValue;
                base.DisplayPropertyValue();
            }
        }

        protected override void UpdatePropertyValue()
        {
            if (ListPropertyValue_comboBox.SelectedItem != null)
                m_MyLuaListProperty.CurrentValue = ListPropertyValue_comboBox.SelectedItem.ToString();
            base.UpdatePropertyValue();
        }

        private void InitializeValueControl()
        {
            ListPropertyValue_comboBox = new ComboBox();
            ListPropertyValue_comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ListPropertyValue_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ListPropertyValue_comboBox.Location = new System.Drawing.Point(3, 5);
            ListPropertyValue_comboBox.Name = "ListPropertyValue_comboBox";
            ListPropertyValue_comboBox.Size = new System.Drawing.Size(318, 21);
            ListPropertyValue_comboBox.SelectionChangeCommitted += (sender, e) => IsDirty = true;
            splitContainer1.Panel2.Controls.Add(ListPropertyValue_comboBox);
            Name = "LuaPropertyListControl";
        }
    }

    public class LuaPropertyLabelControl : LuaPropertyControl
    {
        private readonly PropertyLuaLabel m_MyLuaLabelProperty;
        private Label LabelPropertyValue_label;

        public LuaPropertyLabelControl(PropertyLuaLabel MyLuaProperty) : base(MyLuaProperty)
        {
            InitializeValueControl();
            m_MyLuaLabelProperty = MyLuaProperty;
            DisplayPropertyValue();
        }

        public void SetValue(string value)
        {
            m_MyLuaLabelProperty.CurrentValue = value;
            DisplayPropertyValue();
        }

        protected override void DisplayPropertyValue()
        {
            if (m_MyLuaLabelProperty != null)
            {
                LabelPropertyValue_label.Text = m_MyLuaLabelProperty.CurrentValue;
                base.DisplayPropertyValue();
            }
        }

        private void InitializeValueControl()
        {
            LabelPropertyValue_label = new Label();
            LabelPropertyValue_label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LabelPropertyValue_label.Location = new System.Drawing.Point(3, 8);
            LabelPropertyValue_label.Name = "LabelPropertyValue_label";
            LabelPropertyValue_label.Size = new System.Drawing.Size(318, 16);
            splitContainer1.Panel2.Controls.Add(LabelPropertyValue_label);
            Name = "LuaPropertyLabelControl";
        }
    }
}
