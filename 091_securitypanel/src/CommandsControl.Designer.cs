namespace securitypanel
{
    using System;
    using System.Windows.Forms;

    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class CommandsControl : UserControl, ICodeItemControl
    {
        private System.ComponentModel.IContainer components;

        public event CodeItemChangedEventHandler CodeItemChanged;

        private readonly Driver m_driver;

        public CommandsControl()
        {
            this.InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            this.InitializeComponent();

            this.m_driver = driver;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
            this.SuspendLayout();
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 222);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Interfaces


        private void Send(DriverCommand command)
        {
            if (this.CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Action, command.RawDescription, command.Data);
        }

        private void Send(DriverCommand command, string text)
        {
            if (this.CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Action, text, command.Data);
        }

        #endregion

        #region Local Methods

        #endregion

        #region Event Handlers

        private void CommandsControl_Load(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
