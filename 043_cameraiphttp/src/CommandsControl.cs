/*
 * Builds one driver command for the designer, either an HTTP GET of a typed URL or a named command
 * picked from a list the driver supplies. On load the control subscribes to driver events and asks
 * the driver for its command list, and the reply arrives later through OnEvent, which fills the
 * combo box. Each text edit, list selection or radio click calls buildCommand, which raises
 * CodeItemChanged with a description and the command data. Dispose removes the driver
 * subscription.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace camera_ip_http
{
	public partial class CommandsControl: UserControl, ICodeItemControl
	{
	    private readonly Driver m_driver;

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            this.m_driver = driver;
        }


        /// <summary>
        /// Driver events may arrive on another thread, so BeginInvoke re-posts the call to the UI
        /// thread without waiting for it.
        /// </summary>
        private void OnEvent(Event e, string val)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
            }
            else
            {
                // Only a CommandList event with a non-blank value is handled; other events are
                // ignored.
                if((e == Event.CommandList) && (val.Trim() != ""))
                {
                    this.rb_TextCommand.Select();
                    this.cb_CommandList.Items.Clear();

                    XmlDocument dom = new XmlDocument();
                    // With a null resolver, LoadXml does not fetch external entities or DTDs.
                    dom.XmlResolver = null;
                    dom.LoadXml(val);

                    // Walks the children of the first commands element; for example
                    // <commands><c>ON</c><c/></commands> adds only "ON", and the list is sorted.
                    for (XmlNode item = dom.SelectSingleNode("//commands").FirstChild; item != null; item = item.NextSibling)
                    {
                        if (item.InnerXml != "")
                        {
                            this.cb_CommandList.Items.Add(item.InnerXml);
                        }
                    }
                }
            }
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            m_driver.OnEvent += OnEvent;

            // The request goes out on each load; the answer comes back through OnEvent.
            DriverCommand DriverCommandMsg = new DriverCommand(0, "GET_COMMANDLIST", "", false);

            if (m_driver != null)
            {
                m_driver.DataToDriver(DriverCommandMsg.Data);
            }
            
        }

        public event CodeItemChangedEventHandler CodeItemChanged;

          private void TextCommand_TextChanged(object sender, EventArgs e)
        {
            this.rb_TextCommand.Select();
            this.buildCommand();
        }

        private void cb_CommandList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.rb_SendCommand.Select();
            this.buildCommand();
        }

        private void rb_TextCommand_Click(object sender, EventArgs e)
        {
            this.buildCommand();
        }

        private void rb_SendCommand_Click(object sender, EventArgs e)
        {
            this.buildCommand();
        }

        /// <summary>
        /// The checked radio button picks the mode; an empty URL or no selection raises nothing.
        /// </summary>
        private void buildCommand()
        {
            if (this.rb_TextCommand.Checked)
            {
                if (this.TextCommand.Text != "")
                {
                    DriverCommand DriverCommandMsg = new DriverCommand("HTTP_GET");
                    DriverCommandMsg.AddStaticParameter("URL", "STRING", this.TextCommand.Text);

                    // Only the description is escaped; for example "a=1&b=2" shows as
                    // "a=1&amp;b=2", while the URL parameter keeps the raw text.
                    String safeCommand = TextCommand.Text.Replace("&", "&amp;").Replace("<", "&lt;");
                    this.CodeItemChanged(CodeItemType.Internal, "Send HTTP GET to NAME: " + safeCommand, DriverCommandMsg.Data);
                    this.TextCommand.Focus();
                }
            }
            else if (this.rb_SendCommand.Checked)
            {
                if(this.cb_CommandList.SelectedIndex > -1)
                {
                    // The selected item's text is used as the command name.
                    DriverCommand DriverCommandMsg = new DriverCommand(this.cb_CommandList.Items[this.cb_CommandList.SelectedIndex].ToString());

                    this.CodeItemChanged(CodeItemType.Internal, "Send " + this.cb_CommandList.Items[this.cb_CommandList.SelectedIndex] + " Command to NAME", DriverCommandMsg.Data);
                }
            }
        }
    }
}
