/*
 * Property row for a floating-point value kept between a minimum and maximum and edited as
 * invariant-culture text. Typing marks the row dirty, leaving the box clamps the text into range,
 * and Set parses the text into CurrentValue. Cancel and SetValue rewrite the text from
 * CurrentValue.
 */
using System;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common;
using System.Globalization;

namespace lua_gen
{
    public class LuaPropertyRFloatControl : LuaPropertyControl
    {
	    private PropertyRangedFloat m_MyLuaRFloatProperty;
        /// <summary>
        /// Range bounds copied once in the constructor.
        /// </summary>
        private double m_MaximumValue;
		private double m_MinimumValue;

        public LuaPropertyRFloatControl(PropertyRangedFloat MyLuaProperty) :base(MyLuaProperty)
        {                       
            InitializeComponent();
            m_MyLuaRFloatProperty = MyLuaProperty;
            m_MaximumValue = m_MyLuaRFloatProperty.MaximumValue;
			m_MinimumValue = m_MyLuaRFloatProperty.MinimumValue;
            RFloatPropertyValue_textBox.Enabled = !m_MyLuaRFloatProperty.IsReadOnly;

            DisplayPropertyValue();
        }

        public void SetValue(string value)
        {
            try
            {
                // Unparsable text leaves CurrentValue unchanged; the value is redisplayed either
                // way, and no range check is applied.
                m_MyLuaRFloatProperty.CurrentValue = double.Parse(value, CultureInfo.InvariantCulture.NumberFormat);
            }
            catch
            { }
            DisplayPropertyValue();
        }
        
        protected override void DisplayPropertyValue()
        {
            if(m_MyLuaRFloatProperty != null)
            {            
                // Writing the text fires TextChanged, which sets dirty; the base call after it
                // clears dirty, so this order leaves Set and Cancel hidden.
                RFloatPropertyValue_textBox.Text = m_MyLuaRFloatProperty.CurrentValue.ToString(CultureInfo.InvariantCulture.NumberFormat);                
                base.DisplayPropertyValue();
            }
        }

        protected override void UpdatePropertyValue()
        {
            // With empty or unparsable text nothing is stored and Set and Cancel stay shown.
            double value;
            // Thousands separators are accepted, so "1,234.5" stores 1234.5.
            if(RFloatPropertyValue_textBox.Text.Length>0 && double.TryParse(RFloatPropertyValue_textBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture.NumberFormat, out value))
            {
                m_MyLuaRFloatProperty.CurrentValue =  value;
                base.UpdatePropertyValue();
            }
        }


        private TextBox RFloatPropertyValue_textBox;

        private void RFloatPropertyValue_textBox_TextChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }
        private void RFloatPropertyValue_textBox_Leave(object sender, EventArgs e)
        {
            // Only the text is corrected. For example, with range 0 to 10, "12.5" becomes "10".
            // Unparsable text counts as 0, so it is replaced by the minimum only when the minimum
            // is above 0.
            double rf = 0;
            try
            {
                rf = double.Parse(RFloatPropertyValue_textBox.Text, CultureInfo.InvariantCulture.NumberFormat);
            }
            catch
            { }

            if (rf > m_MaximumValue)
            {
                RFloatPropertyValue_textBox.Text = m_MaximumValue.ToString(CultureInfo.InvariantCulture.NumberFormat);
                IsDirty = true;
            }

			if (rf < m_MinimumValue)
            {
                RFloatPropertyValue_textBox.Text = m_MinimumValue.ToString(CultureInfo.InvariantCulture.NumberFormat);
                IsDirty = true;
            }
        }

		private System.ComponentModel.IContainer components;
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.RFloatPropertyValue_textBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel2.Controls.Add(this.RFloatPropertyValue_textBox);
            this.splitContainer1.TabIndex = 0;
            // 
            // PropertyName_textBox
            // 
            this.PropertyName_textBox.Location = new System.Drawing.Point(0, 3);
            // 
            // RFloatPropertyValue_textBox
            // 
            this.RFloatPropertyValue_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RFloatPropertyValue_textBox.Location = new System.Drawing.Point(3, 5);
            this.RFloatPropertyValue_textBox.Name = "RFloatPropertyValue_textBox";
            this.RFloatPropertyValue_textBox.Size = new System.Drawing.Size(318, 20);
            this.RFloatPropertyValue_textBox.TabIndex = 0;
            this.RFloatPropertyValue_textBox.TextChanged += new System.EventHandler(this.RFloatPropertyValue_textBox_TextChanged);
            this.RFloatPropertyValue_textBox.Leave += new System.EventHandler(this.RFloatPropertyValue_textBox_Leave);
            // 
            // LuaPropertyRFloatControl
            // 
            this.Name = "LuaPropertyRFloatControl";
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
