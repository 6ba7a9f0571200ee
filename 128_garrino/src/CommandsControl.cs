/*
 * Code-item editor that, when the agent is in Client communication server mode, offers the agent's
 * events in a combo box and turns each choice into a SEND_REMOTE_EVENT driver command. The agent
 * comes from the constructor, the combo box is filled on Load, and CodeItemChanged reports the
 * command's description and data to listeners.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace garrino
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        // Reference to the agent that contains us.
        private Agent m_agent;

        public CommandsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
        }

        /// <summary>
        /// Raised on each event choice with the item type, description text and command data.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Label and combo box start hidden and are shown only in Client mode, so other modes leave
        /// the control blank. If reading the events throws, the combo box stays empty.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            switch (m_agent.CommServerMode)
            {
                case CommServerMode.Client:
                    eventNameLabel.Visible = true;
                    eventNameComboBox.Visible = true;

                    try
                    {
                        foreach (CommServerEvent commEvent in m_agent.CommServerEvents)
                            eventNameComboBox.Items.Add(commEvent);
                    }
                    catch
                    {
                        eventNameComboBox.Items.Clear();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Example: choosing the event with Id 3 named Doorbell reports "Send event Doorbell to the
        /// Communication Server" with owner id 3 and parameters id 3 and name Doorbell.
        /// </summary>
        private void eventNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CommServerEvent selectedEvent = (CommServerEvent)eventNameComboBox.SelectedItem;
            string s               = "Send event " + selectedEvent.Name + " to the Communication Server";
            DriverCommand command  = new DriverCommand("SEND_REMOTE_EVENT");
            command.OwnerId        = selectedEvent.Id;
            command.OwnerType      = "agent";
            command.AddStaticParameter("id", selectedEvent.Id);
            command.AddStaticParameter("name", selectedEvent.Name);

            CodeItemChanged?.Invoke(CodeItemType.Command, s, command.Data);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.eventNameComboBox = new System.Windows.Forms.ComboBox();
            this.eventNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // eventNameComboBox
            // 
            this.eventNameComboBox.FormattingEnabled = true;
            this.eventNameComboBox.Location = new System.Drawing.Point(98, 3);
            this.eventNameComboBox.Name = "eventNameComboBox";
            this.eventNameComboBox.Size = new System.Drawing.Size(121, 21);
            this.eventNameComboBox.TabIndex = 0;
            this.eventNameComboBox.Visible = false;
            this.eventNameComboBox.SelectedIndexChanged += new System.EventHandler(this.eventNameComboBox_SelectedIndexChanged);
            // 
            // eventNameLabel
            // 
            this.eventNameLabel.AutoSize = true;
            this.eventNameLabel.Location = new System.Drawing.Point(26, 6);
            this.eventNameLabel.Name = "eventNameLabel";
            this.eventNameLabel.Size = new System.Drawing.Size(66, 13);
            this.eventNameLabel.TabIndex = 2;
            this.eventNameLabel.Text = "Event Name";
            this.eventNameLabel.Visible = false;
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.eventNameLabel);
            this.Controls.Add(this.eventNameComboBox);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(227, 29);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private ComboBox eventNameComboBox;
        private Label eventNameLabel;
    }
}
