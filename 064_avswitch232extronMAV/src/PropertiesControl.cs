/*
 * A properties-pane panel for sending a raw string to the switcher. Clicking Send wraps the text
 * box contents in a SENDSTRING DriverCommand and passes its Data straight to the driver's
 * DataToDriver, rather than raising an event as CommandsControl does. On Load the control
 * subscribes to the driver's OnUpdateUI and then calls GetProperties, which requests
 * REFRESH_BINDINGS. The driver raises OnUpdateUI only for replies that contain a bindingcategories
 * node.
 */
namespace avswitch_232_extronMAV
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Common.Driver;

    /// <summary>
    /// This is the user control that controls the properties window.
    /// </summary>
    public class PropertiesControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.TextBox textBoxSend;
        /// <summary>
        /// The parameterless constructor leaves this null. Load and SendButton_Click dereference
        /// it, so runtime use needs the Driver constructor.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// InitializeComponent never assigns this, so the check in Dispose finds null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                else
                {
                }
            }
            else
            {
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.textBoxSend = new System.Windows.Forms.TextBox();
            this.SendButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            //
            // textBoxSend
            //
            this.textBoxSend.Location = new System.Drawing.Point(16, 32);
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.Size = new System.Drawing.Size(328, 20);
            this.textBoxSend.TabIndex = 0;
            this.textBoxSend.Text = "";
            //
            // SendButton
            //
            this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SendButton.Location = new System.Drawing.Point(360, 32);
            this.SendButton.Name = "SendButton";
            this.SendButton.TabIndex = 1;
            this.SendButton.Text = "Send";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.textBoxSend);
            this.groupBox3.Controls.Add(this.SendButton);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 64);
            this.groupBox3.TabIndex = 32;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Send Switcher Command";
            //


            // PropertiesControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox3);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(480, 88);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each click sends whatever the box holds, including an empty string. The box is not
        /// cleared afterwards, so repeated clicks resend the same text.
        /// </summary>
        private void SendButton_Click(object sender, System.EventArgs e)
        {
            DriverCommand command = new DriverCommand(0, "SENDSTRING", "", false);
            command.AddStaticParameter("Command", "STRING", textBoxSend.Text);
            m_driver.DataToDriver(command.Data);
        }

        private void PropertiesControl_Load(object sender, System.EventArgs e)
        {
            // The handler is subscribed first so that a reply raised while GetProperties runs
            // already reaches it.
            m_driver.OnUpdateUI += new EventHandlerEvent(this.OnUpdateUI);
            m_driver.GetProperties();
        }


        private void CheckAddEnabled()
        {
        }

        /// <summary>
        /// This is the update when an event is sent.
        /// </summary>
        /// <param name="xml">XML to process</param>
        private void OnUpdateUI(string xml)
        {
        }

        private void InputOutputComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }


        private void AddButton_Click(object sender, System.EventArgs e)
        {
        }

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
        }

        private void DeleteAllButton_Click(object sender, System.EventArgs e)
        {
        }

        private void InputOutputsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }


        private void ClassComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void CountTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void LevelTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }
    }

}
