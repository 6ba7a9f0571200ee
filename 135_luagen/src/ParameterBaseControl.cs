// The base row of a command or action parameter editor (the parameter's name on the left of a
// splitter, the editor the subclass adds on the right).
using System;
using System.Windows.Forms;

namespace lua_gen
{
    public delegate void PropertyNameSizeChangedHandler(object sender, int offset);

    public class ParameterBaseControl : UserControl
    {
        protected SplitContainer splitContainer;
        private TextBox ParamName_textBox;

        /// <summary>
        /// Raised when the user moves the splitter, with the new name width, so the other rows
        /// can follow (ActionParameterListForm).
        /// </summary>
        public event PropertyNameSizeChangedHandler PropertyNameSizeChanged;

        public ParameterBaseControl()
        {
            InitializeComponent();
        }

        public ParameterBaseControl(ParameterBase param)
            : this()
        {
            ParamName_textBox.Text = param.Name;
        }

        public void SetPropertyNameWidth(int offset)
        {
            try
            {
                splitContainer.SplitterMoved -= splitContainer_SplitterMoved;
                splitContainer.SplitterDistance = offset;
            }
            catch (InvalidOperationException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            finally
            {
                splitContainer.SplitterMoved += splitContainer_SplitterMoved;
            }
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (PropertyNameSizeChanged != null)
                PropertyNameSizeChanged(this, splitContainer.SplitterDistance);
        }

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.ParamName_textBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.ParamName_textBox);
            this.splitContainer.Size = new System.Drawing.Size(420, 30);
            this.splitContainer.SplitterDistance = 140;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // ParamName_textBox
            // 
            this.ParamName_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamName_textBox.Location = new System.Drawing.Point(3, 3);
            this.ParamName_textBox.Name = "ParamName_textBox";
            this.ParamName_textBox.ReadOnly = true;
            this.ParamName_textBox.Size = new System.Drawing.Size(134, 20);
            this.ParamName_textBox.TabIndex = 0;
            this.ParamName_textBox.TabStop = false;
            // 
            // ParameterBaseControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer);
            this.Name = "ParameterBaseControl";
            this.Size = new System.Drawing.Size(420, 30);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
