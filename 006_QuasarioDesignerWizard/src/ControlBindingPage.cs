/*
 * Shows the chosen controller's image and connects one of its connection points to a consumer
 * binding. Radio buttons among the page controls carry ConnectionInfo tags. Checking one moves an
 * LED marker to its point, sends blink commands to the controller, and binds that connection to
 * the consumer using the binding's first class. After the page animates in, the binding is
 * reloaded and the radio for the current provider connection is checked. Leaving the page turns
 * off the blinking LED through OnValidateArguments.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class ControlBindingPage : WizardPage
	{
		/// <summary>
		/// Tag for connection radio buttons. BindingID is the controller's provider binding ID.
		/// LedPoint is where the LED marker goes, with Point.Empty meaning there is none.
		/// </summary>
		protected class ConnectionInfo
		{
			public Point LedPoint;
			public int BindingID;

			public ConnectionInfo(int bindingID)
			:this (Point.Empty, bindingID)
			{}

			public ConnectionInfo(Point ledPoint, int bindingID)
			{
				LedPoint = ledPoint;
				BindingID = bindingID;
			}
		}

		private ConsumerBinding m_binding = null;

		private System.Windows.Forms.PictureBox m_ledPictureBox;
		private System.Windows.Forms.PictureBox m_controllerImageBox;
		private System.Windows.Forms.PictureBox m_connectionsImageBox;

		private System.ComponentModel.IContainer components = null;
		private Quasario.Client.Device m_controller = null;
		/// <summary>
		/// ID of the connection whose LED was last told to blink; -1 means none yet.
		/// </summary>
		private int m_lastID = -1;

		/// <summary>
		/// With null arguments the heading and controller image are skipped.
		/// </summary>
		public ControlBindingPage()
			: this(null, null)
		{

		}

		public ControlBindingPage(ConsumerBinding binding, Device controller)
		{
			InitializeComponent();
			// The LED marker image is loaded from an embedded resource and stays hidden until a
			// connection is chosen.
			m_ledPictureBox.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.media_controller_led.gif"));

			m_ledPictureBox.Hide();

			m_binding = binding;
			m_controller = controller;

			if (m_binding != null)
			{
				Heading = string.Format("How does the {0} {1} {2} connect to the {3} {4}?", 
					binding.Device.Parent.Name, 
					binding.Device.Name,
					binding.Name,
					m_controller.Room.Name,
					m_controller.Name);

                // The controller's image is chosen from its Model.
                ControllerImages images = new ControllerImages(controller.Model);
                ControllerImage = images.ControllerImage;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.m_ledPictureBox = new System.Windows.Forms.PictureBox();
            this.m_controllerImageBox = new System.Windows.Forms.PictureBox();
            this.m_connectionsImageBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // m_ledPictureBox
            // 
            this.m_ledPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.m_ledPictureBox.Location = new System.Drawing.Point(192, 312);
            this.m_ledPictureBox.Name = "m_ledPictureBox";
            this.m_ledPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ledPictureBox.TabIndex = 2;
            this.m_ledPictureBox.TabStop = false;
            // 
            // m_controllerImagebox
            //
            this.m_controllerImageBox.BackColor = System.Drawing.Color.Transparent;
            this.m_controllerImageBox.Dock = DockStyle.Bottom;
            this.m_controllerImageBox.Location = new System.Drawing.Point(0, 243);
            this.m_controllerImageBox.Name = "m_controllerImageBox";
            this.m_controllerImageBox.Size = new System.Drawing.Size(530, 180);
            this.m_controllerImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.m_controllerImageBox.TabIndex = 3;
            this.m_controllerImageBox.TabStop = false;
            // 
            // m_connectionsImagebox
            //
            this.m_connectionsImageBox.BackColor = System.Drawing.Color.Transparent;
            this.m_connectionsImageBox.Dock = DockStyle.Bottom;
            this.m_connectionsImageBox.Location = new System.Drawing.Point(0, 79);
            this.m_connectionsImageBox.Name = "m_connectionsImageBox";
            this.m_connectionsImageBox.Size = new System.Drawing.Size(530, 164);
            this.m_connectionsImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.m_connectionsImageBox.TabIndex = 4;
            this.m_connectionsImageBox.TabStop = false;
            // 
            // ControlBindingPage
            //
            this.Controls.Add(this.m_ledPictureBox);
            this.Controls.Add(this.m_connectionsImageBox);
            this.Controls.Add(this.m_controllerImageBox);
            this.Name = "ControlBindingPage";
            this.Controls.SetChildIndex(m_controllerImageBox, 0);
            this.Controls.SetChildIndex(m_connectionsImageBox, 0);
            this.Controls.SetChildIndex(m_ledPictureBox, 0);
            this.ResumeLayout(false);
		}
		#endregion

        public Image ControllerImage
        {
            get 
            {
                return this.m_controllerImageBox.Image;
            }
            // Setting either image invalidates the page so it repaints.
            set
            {
                this.m_controllerImageBox.Image = value;
                Invalidate();
            }
        }
        public Image ConnectionsImage
        {
            get 
            {
               return this.m_connectionsImageBox.Image;
            }
            set
            {
                this.m_connectionsImageBox.Image = value;
                Invalidate();
            }        
        }
		private void BlinkLED(bool blink)
		{
			// Reuses m_lastID, so BlinkLED(false) only stops the current LED and leaves the ID
			// recorded.
			BlinkLED(m_lastID, blink);
		}

		/// <summary>
		/// Turns off the previous LED, optionally starts the new one, then records bindingID.
		/// Example: last ID 2, select 5 → BLINK_OFF 2, BLINK_ON 5, last ID becomes 5.
		/// </summary>
		private void BlinkLED(int bindingID, bool blink)
		{
			if (m_controller != null)
			{
				// The XML command template: {0} is the command name and {1} is the LED value.
				string ledCommand = @"<devicecommand><command>{0}</command><params><param><name>LED</name><value type=""STRING""><static>{1}</static></value></param></params></devicecommand>";

				if (m_lastID != -1)
				{
					m_controller.SendToDevice(String.Format(ledCommand, "BLINK_OFF", m_lastID));
				}

				if (blink)
				{
					m_controller.SendToDevice(String.Format(ledCommand, "BLINK_ON", bindingID));
				}
			}

			m_lastID = bindingID;
		}

		public override bool OnValidateArguments(bool exiting)
		{
			// Stops the blinking LED whenever the wizard checks this page.
			BlinkLED(false);

			return base.OnValidateArguments (exiting);
		}

		protected override void OnAfterAnimationComplete ()
		{
			m_ledPictureBox.Hide();

			// The binding is reloaded so the pre-selection reflects the current provider, not a
			// copy taken when the page was built.
			ConsumerBinding binding = 
				C4System.Instance.BindingManager.GetBinding(m_binding.DeviceID, m_binding.ID) as ConsumerBinding;

			if (binding != null)
			{
				m_binding = binding;
			}

			// A radio is pre-checked only when the binding is already provided by this controller
			// and a radio's BindingID equals the provider's ID.
			if (m_binding.Provider != null && m_controller != null && m_binding.Provider.DeviceID == m_controller.ID)
			{
				foreach (Control ctrl in this.Controls)
				{
					RadioButton radio = ctrl as RadioButton;

					if (radio != null)
					{
						ConnectionInfo info = radio.Tag as ConnectionInfo;

						if (info != null && info.BindingID == m_binding.Provider.ID)
						{
							radio.Checked = true;
							break;
						}
					}
				}
			}

			Invalidate();
		}

		protected void OnCheckChanged(object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;

			if (radio != null && radio.Checked)
			{
				ConnectionInfo info = radio.Tag as ConnectionInfo;

				if (info != null)
				{
					if (info.LedPoint != Point.Empty)
					{
						m_ledPictureBox.Show();
						// LedPoint.Y is relative to the controller image box. Example: LedPoint
						// (40, 20) with box Top 243 places the LED at (40, 263).
						m_ledPictureBox.Location = new Point(info.LedPoint.X, info.LedPoint.Y + m_controllerImageBox.Top);
                       
                        BlinkLED(info.BindingID, true);
					}
					// The Bind runs even when there is no LED point, using only the binding's
					// first class.
					if (m_controller != null)
					{
						C4System.Instance.BindingManager.Bind(m_controller.ID, info.BindingID,
							m_binding.DeviceID, m_binding.ID, m_binding.Classes[0]);
					}
				}
			}

		}
	}
}
