/*
 * A WinForms user control shows the driver's SDARS id and signal strength in two read-only text
 * boxes. When the control loads, it asks the driver to check initialization and copies both
 * current values. After that it follows the driver's change events and moves each update onto the
 * control's own thread with BeginInvoke. Dispose removes the handlers that the constructor
 * attached.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace tunerXM
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label SDARS_Id_label;
		private System.Windows.Forms.TextBox SDARS_Id_textbox;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label SignalStrength_label;
		private System.Windows.Forms.TextBox SignalStrength_textbox;
		private readonly Driver m_driver;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
			// The driver holds these handlers until Dispose removes them, so each update reaches
			// this control for as long as it lives.
			m_driver.SDARSidChanged += new EventHandlerSDARSidChanged(OnSDARSidChanged);
			m_driver.SignalStrengthChanged += new EventHandlerSignalStrengthChanged(OnSignalStrengthChanged);			
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate still removes the handler, because delegates compare equal when
				// their target and method match.
				m_driver.SDARSidChanged -= new EventHandlerSDARSidChanged(OnSDARSidChanged);
				m_driver.SignalStrengthChanged -= new EventHandlerSignalStrengthChanged (OnSignalStrengthChanged);				
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SDARS_Id_label = new System.Windows.Forms.Label();
			this.SDARS_Id_textbox = new System.Windows.Forms.TextBox();
			this.SignalStrength_label = new System.Windows.Forms.Label();
			this.SignalStrength_textbox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// SDARS_Id_label
			// 
			this.SDARS_Id_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SDARS_Id_label.Location = new System.Drawing.Point(32, 24);
			this.SDARS_Id_label.Name = "SDARS_Id_label";
			this.SDARS_Id_label.Size = new System.Drawing.Size(100, 16);
			this.SDARS_Id_label.TabIndex = 0;
			this.SDARS_Id_label.Text = "SDARS Id";
			// 
			// SDARS_Id_textbox
			// 
			this.SDARS_Id_textbox.Location = new System.Drawing.Point(32, 40);
			this.SDARS_Id_textbox.Name = "SDARS_Id_textbox";
			this.SDARS_Id_textbox.ReadOnly = true;
			this.SDARS_Id_textbox.Size = new System.Drawing.Size(120, 20);
			this.SDARS_Id_textbox.TabIndex = 1;
			this.SDARS_Id_textbox.Text = "-";
			// 
			// SignalStrength_label
			// 
			this.SignalStrength_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SignalStrength_label.Location = new System.Drawing.Point(32, 80);
			this.SignalStrength_label.Name = "SignalStrength_label";
			this.SignalStrength_label.Size = new System.Drawing.Size(100, 16);
			this.SignalStrength_label.TabIndex = 2;
			this.SignalStrength_label.Text = "Signal Strength";
			// 
			// SignalStrength_textbox
			// 
			this.SignalStrength_textbox.Location = new System.Drawing.Point(32, 96);
			this.SignalStrength_textbox.Name = "SignalStrength_textbox";
			this.SignalStrength_textbox.ReadOnly = true;
			this.SignalStrength_textbox.Size = new System.Drawing.Size(120, 20);
			this.SignalStrength_textbox.TabIndex = 3;
			this.SignalStrength_textbox.Text = "-";
			// 
			// PropertiesControl
			// 
			this.Controls.Add(this.SignalStrength_textbox);
			this.Controls.Add(this.SignalStrength_label);
			this.Controls.Add(this.SDARS_Id_textbox);
			this.Controls.Add(this.SDARS_Id_label);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(320, 150);
			this.Load += new System.EventHandler(this.PropertiesControl_load);
			this.ResumeLayout(false);
		}

		void PropertiesControl_load(object sender, System.EventArgs e)
		{
			m_driver.CheckInitialization();			
			SDARS_Id_textbox.Text = m_driver.SDARS_id;
			SignalStrength_textbox.Text = m_driver.SignalStrengthString;			
		}

		void OnSDARSidChanged(string NewID)
		{
			if (InvokeRequired)
			{
				// This queues the same handler on the UI thread without blocking the driver's
				// thread, and the early return stops the text box being touched from the wrong
				// thread.
				BeginInvoke (new EventHandlerSDARSidChanged(OnSDARSidChanged), new object[1] { NewID });
				return;
			}			
			SDARS_Id_textbox.Text = NewID;
		}

		void OnSignalStrengthChanged (int nNewLevel)
		{
			if (InvokeRequired)
			{
				BeginInvoke (new EventHandlerSignalStrengthChanged(OnSignalStrengthChanged), new object[1] { nNewLevel});
				return;
			}	
			// The new level passed in is ignored, and the text is read back from the driver's
			// formatted string.
			SignalStrength_textbox.Text = m_driver.SignalStrengthString;
		}
	}
}
