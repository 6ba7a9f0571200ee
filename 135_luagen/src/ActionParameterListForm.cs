/*
 * Dialog that shows a caller-supplied list of parameter controls in a scrolling panel, with OK and
 * Cancel buttons that close it with the matching DialogResult. ActionParameterList must be set
 * before the form loads, because Load adds each control to the panel and subscribes to its
 * PropertyNameSizeChanged event. Closing removes those subscriptions. When one control reports a
 * property-name width change, the other controls receive the same offset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lua_gen
{
    public class ActionParameterListForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel actionParameterListPanel;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_okButton;
        private List<lua_gen.ParameterBaseControl> m_actionParameterList;

        public ActionParameterListForm()
        {
            InitializeComponent();
            this.Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();
        }

        public List<lua_gen.ParameterBaseControl> ActionParameterList
        {
            set { m_actionParameterList = value; }
        }

        private void ActionParameterListForm_Load(object sender, System.EventArgs e)
        {
            // Tab indexes count down from the list size, so three controls get 3, 2 and 1 in list
            // order.
            int tabIndex = m_actionParameterList.Count;

            m_actionParameterList.ForEach(param =>
            {
                actionParameterListPanel.Controls.Add(param);
                param.PropertyNameSizeChanged += HandlePropertyNameSizeChanged;
                param.TabIndex = tabIndex--;
            });
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            m_actionParameterList.ForEach(param =>
            {
                // The controls come from the caller, so the handler is removed to stop them
                // holding a reference back to this form after it closes.
                param.PropertyNameSizeChanged -= HandlePropertyNameSizeChanged;
            });

            base.OnClosing(e);
        }

        private void HandlePropertyNameSizeChanged(object sender, int offset)
        {
            // This is brute force.  Just update all the parameters.
            m_actionParameterList.ForEach(param =>
            {
                // The control that raised the event is skipped; each other control gets
                // SetPropertyNameWidth with the same offset.
                if (param != sender)
                {
                    param.SetPropertyNameWidth(offset);
                }
            });

            // Repaints the panel once after all the widths have changed.
            actionParameterListPanel.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionParameterListForm));
            this.actionParameterListPanel = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // actionParameterListPanel
            // 
            this.actionParameterListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.actionParameterListPanel.AutoScroll = true;
            this.actionParameterListPanel.BackColor = System.Drawing.Color.White;
            this.actionParameterListPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.actionParameterListPanel.Location = new System.Drawing.Point(12, 12);
            this.actionParameterListPanel.Name = "actionParameterListPanel";
            this.actionParameterListPanel.Size = new System.Drawing.Size(457, 273);
            this.actionParameterListPanel.TabIndex = 0;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(394, 302);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 4;
            this.m_cancelButton.Text = "Cancel";
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(306, 302);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 3;
            this.m_okButton.Text = "OK";
            // 
            // ActionParameterListForm
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(481, 337);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.actionParameterListPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionParameterListForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Action Parameter List";
            this.Load += new System.EventHandler(this.ActionParameterListForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
