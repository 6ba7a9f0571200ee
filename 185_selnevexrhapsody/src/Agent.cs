/*
 * Acts as the agent for the Rhapsody account driver: it builds the Navigation and View controls,
 * raises account events for them, and handles replies that the driver pushes back. A thirty-second
 * WinForms timer doubles as a "waiting for reply" flag. OnDataFromDriver only acts on a reply
 * while the timer is enabled, and turns it off before handling, so a reply after the timeout tick
 * is ignored. A successful SET_ACTIVE_ACCOUNT reply may open CobrandSelection and send the chosen
 * cobrand back. CREATE_TRIAL_ACCOUNT and LOGOUT replies drive a check sequence that queries the
 * active account.
 */
using System;
using System.Collections.Generic;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using System.Collections;
using System.Xml;

namespace selnevex_rhapsody
{
	public delegate void AccountSelectionChangedHandler(object item);
	public delegate void AccountPropertyChangedHandler(object item);
	public delegate void AccountChangedHandler();

	public delegate void AccountListChangedHandler();

	public class Agent : AgentBase
	{
		// C4 Command response timeout is probably not going to work here, and will leave our app silently 
		// waiting for a magical response for which it has already stopped listening
		public System.Windows.Forms.Timer timer_ActivateAccountTimeout;


		// account property changed events
		internal event AccountPropertyChangedHandler OnAccountPropertyChanged;

		// account selection changed events
		internal event AccountSelectionChangedHandler OnAccountChanged;

		internal event AccountChangedHandler OnAccountListChanged;

		internal event AccountListChangedHandler OnListEmpty;


		public Agent()
			: base("119", "Rhapsody", "selnevex_rhapsody")
		{
			// The timer starts disabled, so whoever sends a request whose reply is handled here
			// must enable it.
			timer_ActivateAccountTimeout = new System.Windows.Forms.Timer();
			timer_ActivateAccountTimeout.Tick += new EventHandler(timer_ActivateAccountTimeout_Tick);
			timer_ActivateAccountTimeout.Interval = 30000;  // thirty seconds
		}

		/// <summary>
		/// Instantiate any events that you want your driver to output from this method. 
		/// **You are required to implement this method.**
		/// </summary>
		/// <returns>an EventList containing the events for this driver</returns>
		public override DriverEventList GetEvents()
		{
			// The returned list is empty, so the driver declares no events.
			DriverEventList eList = new DriverEventList();

			return eList;
		}

		/** Allow the user to add agents */
		public override bool AllowUserToAdd
		{
			get { return false; }
		}
		/** Allow the user to delete agents */
		public override bool AllowUserToDelete
		{
			get { return false; }
		}

		/// <summary>
		/// Runs only if no handled reply has disabled the timer within the interval. Disabling it
		/// first stops the tick from repeating, so the message appears once per request.
		/// </summary>
		private void timer_ActivateAccountTimeout_Tick(object sender, EventArgs e)
		{
			timer_ActivateAccountTimeout.Enabled = false;
			System.Windows.Forms.MessageBox.Show("Unable to activate account. Error:  Timeout waiting for response from C4Rhapsody server.  Try the request later.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public override void OnDataFromDriver(string xml)
		{
			// Matching is by substring, so any reply containing SET_ACTIVE_ACCOUNT lands here,
			// including a SET_ACTIVE_ACCOUNT_COBRAND reply. The Enabled check means that follow-up
			// reply is ignored, since the timer was already turned off before it was sent.
			if (xml.Contains("SET_ACTIVE_ACCOUNT") && timer_ActivateAccountTimeout.Enabled)
			{
				timer_ActivateAccountTimeout.Enabled = false;
				// Success is detected as the text ">Success<" anywhere in the reply, that is, an
				// element whose whole text is Success.
				if (xml.Contains(">Success<"))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(xml);

					XmlNode docNode = doc.DocumentElement;
					IEnumerator ienum = docNode.GetEnumerator();
					ArrayList cobrands = new ArrayList();
					ArrayList cobrandNames = new ArrayList();
					// Only direct children of the root are scanned. COBRAND and COBRANDNAME values
					// go into two lists in document order, so the dialog can pair them by index.
					while (ienum.MoveNext())
					{
						XmlNode newNode = (XmlNode)ienum.Current;
						if (newNode.Name == "COBRAND")
						{
							cobrands.Add(newNode.InnerText);
						}
						else if (newNode.Name == "COBRANDNAME")
						{
							cobrandNames.Add(newNode.InnerText);
						}
					}
					// multiple cobrands returned - display form to ask user for preferred type.
					if (cobrands.Count > 1)
					{
						CobrandSelection cobrandSelForm = new CobrandSelection(cobrands, cobrandNames);
						// ShowDialog blocks until the form closes, so the chosen cobrand is read
						// only after the user clicks OK.
						cobrandSelForm.ShowDialog();
						// send user selection back to driver.
						DriverCommand dcSetActiveCobrand = new DriverCommand("SET_ACTIVE_ACCOUNT_COBRAND");
						dcSetActiveCobrand.AddStaticParameter("Cobrand", "STRING", cobrandSelForm.GetSelectedCobrand());
						DataToDriverEx(dcSetActiveCobrand.Data);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("The account has been activated.", "Account Activated", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					string strErr = "Unknown error";

					XmlDocument doc = new XmlDocument();
					doc.LoadXml(xml);
					XmlNode e;
					// The error text is the inner text of the first SET_ACTIVE_ACCOUNT element;
					// without one, the message says "Unknown error".
					e = doc.SelectSingleNode("//SET_ACTIVE_ACCOUNT");
					if (e != null)
					{
						strErr = e.InnerText;
					}
					System.Windows.Forms.MessageBox.Show("Unable to activate account. Error: " + strErr, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			#region unit testing
			else if (xml.Contains("CREATE_TRIAL_ACCOUNT") && timer_ActivateAccountTimeout.Enabled)
			{
				ProcessUnitTestReturn("CREATE_TRIAL_ACCOUNT");
			}
			else if (xml.Contains("LOGOUT") && timer_ActivateAccountTimeout.Enabled)
			{
				ProcessUnitTestReturn("LOGOUT");
			}
			#endregion
		}


		/// <summary>
		/// Turns off the timer, then branches on the request. For CREATE_TRIAL_ACCOUNT it checks
		/// that the active account's DisplayName is "Rhapsody Trial Account", sends LOGOUT, and
		/// re-enables the timer so the LOGOUT reply is handled. For LOGOUT it reports an error if
		/// the GET_ACTIVE_ACCOUNT result, taken from DataToDriverEx's return value, still holds an
		/// RAAccount node.
		/// </summary>
		private void ProcessUnitTestReturn(string funcName)
		{
			timer_ActivateAccountTimeout.Enabled = false;
			string strActive;
			XmlDocument tmpDoc;
			DriverCommand cmd;
			XmlNode RAAccountNode;
			if (funcName == "CREATE_TRIAL_ACCOUNT")
			{
				cmd = new DriverCommand("GET_ACTIVE_ACCOUNT");
				strActive = DataToDriverEx(cmd.Data);
				tmpDoc = new XmlDocument();
				tmpDoc.LoadXml(strActive);
				RAAccountNode = tmpDoc.SelectSingleNode("//RAAccount");
				if (RAAccountNode != null)
				{
					if (RAAccountNode.SelectSingleNode("DisplayName").InnerText != "Rhapsody Trial Account")
					{
						// validate that the current account is the trial account
						MessageBox.Show("Error - account trial account not the active account");
					}
				}
				cmd = new DriverCommand("LOGOUT");
				DataToDriverEx(cmd.Data);
				timer_ActivateAccountTimeout.Enabled = true;
			}
			else if (funcName == "LOGOUT")
			{
				cmd = new DriverCommand("GET_ACTIVE_ACCOUNT");
				strActive = DataToDriverEx(cmd.Data);
				tmpDoc = new XmlDocument();
				tmpDoc.LoadXml(strActive);
				RAAccountNode = tmpDoc.SelectSingleNode("//RAAccount");
				if (RAAccountNode != null)
				{
					MessageBox.Show("Error - active account after logout");
				}
			}
		}

		public override string SmallImage
		{
			get
			{
				return @"devices_sm\c4.gif";
			}
		}

		public override string LargeImage
		{
			get
			{
				return @"devices_sm\c4.gif";
			}
		}

		/// <summary>
		/// Each Fire method checks for subscribers first, since raising an event with none would
		/// throw a NullReferenceException.
		/// </summary>
		internal void FireAccountSelectionChanged(object item)
		{
			if (this.OnAccountChanged != null)
			{
				this.OnAccountChanged(item);
			}
		}

		internal void FireAccountPropertyChanged(object item)
		{
			if (this.OnAccountPropertyChanged != null)
			{
				this.OnAccountPropertyChanged(item);
			}
		}

		internal void FireListisEmpty()
		{
			if (this.OnListEmpty != null)
			{
				this.OnListEmpty();
			}
		}

		internal void FireAccountListChanged()
		{
			if (this.OnAccountListChanged != null)
			{
				this.OnAccountListChanged();
			}
		}

		// the bool returned is false if control type is not supported
		public override bool HasControl(DriverControlType controlType)
		{
			bool control;
			switch (controlType)
			{
				case DriverControlType.Navigation:
					control = true;
					break;
				case DriverControlType.View:
					control = true;
					break;
				case DriverControlType.Commands:
					control = false;
					break;
				case DriverControlType.Events:
					control = false;
					break;
				default:
					control = false;
					break;
			}
			return control;
		}

		// creates the user control for the driver
		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
		{
			Control controlCreated = null;
			switch (controlType)
			{
				case DriverControlType.Navigation:
					controlCreated = new NavigationControl(this);
					break;
				case DriverControlType.View:
					controlCreated = new ViewControl(this);
					break;
				case DriverControlType.Commands:
					controlCreated = new CommandsControl(this);
					break;
				case DriverControlType.Events:
					controlCreated = new EventsControl(this);
					break;
				default:
					controlCreated = null;
					break;
			}
			return controlCreated;
		}

	}
}
