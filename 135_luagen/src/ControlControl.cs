using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace lua_gen
{
	/// <summary>
	/// Summary description for ControlControl.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Null when built through the parameterless constructor; Load and ControlRemoved then do
		/// nothing.
		/// </summary>
		private readonly Driver m_driver;
		
		public ControlControl()
		{
			m_driver = null;

			InitializeComponent();
		}

        public ControlControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		    m_driver = driver;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(900, 900);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ControlControl_ControlRemoved);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Asks the driver for its properties. An empty reply is skipped; any other reply must be
        /// well-formed XML, or LoadXml throws XmlException.
        /// </summary>
        private void ControlControl_Load(object sender, EventArgs e)
		{
		    if (m_driver == null)
		        return;

		    Quasario.Common.Driver.DriverCommand drivercommand = new Quasario.Common.Driver.DriverCommand(0, "GET_PROPERTIES", "");

		    string xml = m_driver.DataToDriverEx(drivercommand.Data);

		    if (!xml.Equals(""))
		    {
		        XmlDocument doc = new XmlDocument();
		        doc.LoadXml(xml);
		    }
		}

		/// <summary>
		/// Raised for every child control removed, and each removal calls ControlClosed on the
		/// driver.
		/// </summary>
		private void ControlControl_ControlRemoved(object sender, ControlEventArgs e)
		{
		    if (m_driver != null)
		        m_driver.ControlClosed();
		}
	}
}
