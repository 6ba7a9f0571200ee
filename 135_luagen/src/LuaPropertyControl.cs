/*
 * Base row control for editing one property. It shows a read-only name box and a description on a
 * split container, plus Set and Cancel buttons that appear only while the row holds unsaved edits.
 * Derived controls override DisplayPropertyValue to copy the property's value into their editors,
 * and UpdatePropertyValue to copy edits back. The base version of each only clears the dirty flag,
 * which hides the buttons. Set calls UpdatePropertyValue, then sends the property through the
 * driver given via DriverHook; Cancel redisplays the stored value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace lua_gen
{
    public class LuaPropertyControl : System.Windows.Forms.UserControl
    {
	    protected PropertyLua m_MyLuaProperty;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private ToolTip toolTip1;
        private bool m_IsDirty = false;
        protected internal SplitContainer splitContainer1;
        private Driver m_Driver;
        /// <summary>
        /// Set by SplitterMoving and cleared once SplitterMoved is forwarded, so only a move
        /// preceded by a SplitterMoving in this control reaches PropertySplitterMoved.
        /// </summary>
        public bool IMoved = false;

        public event PropertySplitterMovedHandler PropertySplitterMoved;

        /// <summary>
        /// Listeners receive the split container's current SplitterDistance as the offset.
        /// </summary>
        protected virtual void OnPropertySplitterMoved(int offset, LuaPropertyControl sender)
        {
            if (PropertySplitterMoved != null)
                PropertySplitterMoved(this.splitContainer1.SplitterDistance, sender);
        }

        public LuaPropertyControl()
        {
            InitializeComponent();
        }

        public string GetName()
        {
            return m_MyLuaProperty.PropertyName;
        }

        public int GetAttribs()
        {
            return m_MyLuaProperty.Attribs;
        }

        public void SetAttribs(int attribs)
        {
            m_MyLuaProperty.Attribs = attribs;
            this.Visible = m_MyLuaProperty.IsVisible;
        }

        /// <summary>
        /// With a null property the row keeps only its designer defaults; otherwise it fills the
        /// name, tooltips and description and sizes itself.
        /// </summary>
        public LuaPropertyControl( PropertyLua MyLuaProperty)
        {                       
            InitializeComponent();
            m_MyLuaProperty = MyLuaProperty;
            if (m_MyLuaProperty!=null)
            {
                PropertyName_textBox.Text = m_MyLuaProperty.PropertyName;
                toolTip1.ToolTipTitle = PropertyName_textBox.Text;
                toolTip1.SetToolTip(this.PropertyName_textBox,m_MyLuaProperty.PropertyToolTip);
                toolTip1.SetToolTip(this.descriptionTextBox, m_MyLuaProperty.PropertyToolTip);
                // Without a description the text box is removed and the row shrinks to 35 pixels,
                // holding just the name line.
                if (String.IsNullOrEmpty(m_MyLuaProperty.PropertyDescription))
                {
                    splitContainer1.Panel2.Controls.Remove(this.descriptionTextBox);
                    this.Height = 35;
                }
                else
                {
                    descriptionTextBox.Text = m_MyLuaProperty.PropertyDescription;
                    // If the rendered description is at least as wide as the box, it becomes a
                    // wrapped multiline box with a vertical scroll bar; otherwise it stays a
                    // single line moved to y = 32 and the row is 60 pixels high.
                    if ((descriptionTextBox.Width) <= TextRenderer.MeasureText(this.descriptionTextBox.Text, descriptionTextBox.Font).Width)
                    {
                        descriptionTextBox.ScrollBars = ScrollBars.Vertical;
                        descriptionTextBox.Multiline = true;
                        descriptionTextBox.WordWrap = true;
                    }
                    else
                    {
                        this.Height = 60;
                        descriptionTextBox.ScrollBars = ScrollBars.None;
                        descriptionTextBox.Multiline = false;
                        descriptionTextBox.WordWrap = false;
                        descriptionTextBox.Location = new System.Drawing.Point(3, 32);

                    }
                }
                // DisplayPropertyValue is virtual, so this reaches a derived override before that
                // class has set its own fields; overrides that check their field for null simply
                // skip this call.
                CheckUpdateButtons();
                DisplayPropertyValue();
            }
        }

        public  Driver DriverHook
        {
            set
            {
                m_Driver = value;
            }
        }

        protected bool IsDirty
        {
            get{return m_IsDirty;}

            // Every assignment, even of the same value, re-evaluates whether Set and Cancel are
            // shown.
            set{
                m_IsDirty = value;
                CheckUpdateButtons();
            }
        }

        private void CheckUpdateButtons()
        {
            Set_button.Visible = IsDirty;
            Cancel_button.Visible = IsDirty;
            this.Refresh();
        }

        protected virtual void DisplayPropertyValue()
        {
            IsDirty = false;
        }

        protected virtual void UpdatePropertyValue()
        {
            IsDirty = false;
        }


        /// <summary>
        /// UpdatePropertyValue runs first so the edited value is in the property before it is sent;
        /// m_Driver must already be assigned through DriverHook.
        /// </summary>
        private void Set_button_Click(object sender, System.EventArgs e)
        {
            UpdatePropertyValue();
            m_Driver.SendUpdateProperty(m_MyLuaProperty);
        }

        private void Cancel_button_Click(object sender, System.EventArgs e)
        {
            // Redisplaying the stored value overwrites the edits and hides the buttons.
            DisplayPropertyValue();
        }

   
        protected System.Windows.Forms.Button Cancel_button;
        protected System.Windows.Forms.Button Set_button;
        protected System.Windows.Forms.TextBox PropertyName_textBox;

        private void LuaPropertyControl_Load(object sender, System.EventArgs e)
        {
            if (m_MyLuaProperty != null)
                this.Visible = m_MyLuaProperty.IsVisible; 
        }

        private void AttribChanged(object sender, System.EventArgs e)
        {
            this.Visible = m_MyLuaProperty.IsVisible; 
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.IMoved)
            {
                OnPropertySplitterMoved(this.splitContainer1.SplitterDistance, this);
                this.IMoved = false;
            }
        }

        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            this.IMoved = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PropertyName_textBox = new System.Windows.Forms.TextBox();
            this.Set_button = new System.Windows.Forms.Button();
            this.Cancel_button = new System.Windows.Forms.Button();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropertyName_textBox
            // 
            this.PropertyName_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertyName_textBox.Location = new System.Drawing.Point(3, 3);
            this.PropertyName_textBox.Name = "PropertyName_textBox";
            this.PropertyName_textBox.ReadOnly = true;
            this.PropertyName_textBox.Size = new System.Drawing.Size(126, 20);
            this.PropertyName_textBox.TabIndex = 0;
            this.PropertyName_textBox.TabStop = false;
            // 
            // Set_button
            // 
            this.Set_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Set_button.Location = new System.Drawing.Point(472, 4);
            this.Set_button.Name = "Set_button";
            this.Set_button.Size = new System.Drawing.Size(53, 22);
            this.Set_button.TabIndex = 1;
            this.Set_button.Text = "Set";
            this.Set_button.UseVisualStyleBackColor = true;
            this.Set_button.Click += new System.EventHandler(this.Set_button_Click);
            // 
            // Cancel_button
            // 
            this.Cancel_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel_button.Location = new System.Drawing.Point(531, 4);
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.Size = new System.Drawing.Size(53, 22);
            this.Cancel_button.TabIndex = 2;
            this.Cancel_button.Text = "Cancel";
            this.Cancel_button.UseVisualStyleBackColor = true;
            this.Cancel_button.Click += new System.EventHandler(this.Cancel_button_Click);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.descriptionTextBox.Location = new System.Drawing.Point(3, 25);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.ReadOnly = true;
            this.descriptionTextBox.ShortcutsEnabled = false;
            this.descriptionTextBox.Size = new System.Drawing.Size(318, 28);
            this.descriptionTextBox.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.PropertyName_textBox);
            this.splitContainer1.Panel1MinSize = 132;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.descriptionTextBox);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(459, 54);
            this.splitContainer1.SplitterDistance = 132;
            this.splitContainer1.TabIndex = 4;
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // LuaPropertyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.Cancel_button);
            this.Controls.Add(this.Set_button);
            this.Name = "LuaPropertyControl";
            this.Size = new System.Drawing.Size(590, 60);
            this.Load += new System.EventHandler(this.LuaPropertyControl_Load);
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
