/*
 * Offers a single "Select" choice for inserting a driver command into an app. Clicking the radio
 * button or its label checks the radio, takes the driver's first command, sets its description
 * text and raises CodeItemChanged with it. The host subscribes to CodeItemChanged through
 * ICodeItemControl and receives the command type, description and data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace uibutton
{
    /// <summary>Summary description for CommandsControl.</summary>
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>Required designer variable.</summary>
        private IContainer components;

        private Label shortcutLabel;
        private Label selectLabel;
        private RadioButton selectRadio;
        readonly Driver m_driver;

        #region ICodeItemControl Members

        public event CodeItemChangedEventHandler CodeItemChanged;

        #endregion

        #region Constructors/Destructors

        public CommandsControl(Driver driver)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            m_driver = driver;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.shortcutLabel = new System.Windows.Forms.Label();
            this.selectLabel = new System.Windows.Forms.Label();
            this.selectRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // shortcutLabel
            // 
            this.shortcutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shortcutLabel.Location = new System.Drawing.Point(3, 10);
            this.shortcutLabel.Name = "shortcutLabel";
            this.shortcutLabel.Size = new System.Drawing.Size(117, 14);
            this.shortcutLabel.TabIndex = 5;
            this.shortcutLabel.Text = "Experience:";
            // 
            // selectLabel
            // 
            this.selectLabel.Location = new System.Drawing.Point(46, 37);
            this.selectLabel.Name = "selectLabel";
            this.selectLabel.Size = new System.Drawing.Size(66, 16);
            this.selectLabel.TabIndex = 96;
            this.selectLabel.Text = "Select";
            this.selectLabel.Click += new System.EventHandler(this.selectClick);
            // 
            // selectRadio
            // 
            this.selectRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.selectRadio.Location = new System.Drawing.Point(24, 37);
            this.selectRadio.Name = "selectRadio";
            this.selectRadio.Size = new System.Drawing.Size(16, 16);
            this.selectRadio.TabIndex = 97;
            this.selectRadio.Click += new System.EventHandler(this.selectClick);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.selectRadio);
            this.Controls.Add(this.selectLabel);
            this.Controls.Add(this.shortcutLabel);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(173, 73);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private void Send(DriverCommand command)
        {
            // An event with no subscribers is null, so raising it without this check would throw a
            // NullReferenceException.
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
            }
        }

        private void Send(DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, text, command.Data);
            }
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {

        }

        ProxyCommand CreateProxyCommand(Command InCommand)
        {
            // Pairs the enum's integer value with its name; for example, Command.Select gives (0,
            // "Select").
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }

        private void selectClick(object sender, EventArgs e)
        {
            selectRadio.Checked = true;
            // Index 0 is the Select command, the only one the Driver constructor adds to Commands.
            DriverCommand Select = m_driver.Commands[0];
            // The description is set just before sending, so the host receives this text rather
            // than the one given in the Driver constructor.
            Select.RawDescription = "Select NAME";
            Send(Select);
        }
    }
}
