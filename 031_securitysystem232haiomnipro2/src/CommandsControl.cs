/*
 * Shows a single macro-button command for a security panel driver and reports the chosen button as
 * a programming command. On load it subscribes to the driver's COnEvent and asks the driver for
 * names; the macro list that comes back fills the drop-down. Picking an entry, or clicking the
 * radio button, raises CodeItemChanged with a description and the command data that carries the
 * button's ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace securitysystem_232_hai_omnipro2
{
	// EventHandlerEvent is declared once, in DriverTypes.cs.

	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonPress;
		/// <summary>
		/// Null when built with the parameterless constructor; the Load handler dereferences it.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.ComboBox comboBoxButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised with the item type, a readable description and the command's data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl()
		{
			this.m_driver = null;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public CommandsControl(Driver driver)
		{
			this.m_driver = driver;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonPress = new System.Windows.Forms.RadioButton();
			this.comboBoxButton = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonPress);
			this.groupBox1.Controls.Add(this.comboBoxButton);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 192);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "HAI Omni Pro II";
			// 
			// radioButtonPress
			// 
			this.radioButtonPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPress.Location = new System.Drawing.Point(32, 32);
			this.radioButtonPress.Name = "radioButtonPress";
			this.radioButtonPress.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radioButtonPress.Size = new System.Drawing.Size(328, 24);
			this.radioButtonPress.TabIndex = 9;
			this.radioButtonPress.Text = "Press Macro Button";
			this.radioButtonPress.Click += new System.EventHandler(this.mButtonPressClick);
			// 
			// comboBoxButton
			// 
			this.comboBoxButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxButton.Location = new System.Drawing.Point(24, 64);
			this.comboBoxButton.Name = "comboBoxButton";
			this.comboBoxButton.Size = new System.Drawing.Size(240, 21);
			this.comboBoxButton.TabIndex = 10;
			this.comboBoxButton.SelectedValueChanged += new System.EventHandler(this.mButtonChanged);
			this.comboBoxButton.SelectedIndexChanged += new System.EventHandler(this.mButtonChanged);
			// 
			// CommandsControl
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(350, 200);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Send(DriverCommand command)
		{
			if (this.CodeItemChanged != null)
			{
				this.CodeItemChanged(CodeItemType.ProgrammingCommand, 
					command.RawDescription, command.Data);
			}
		}


		private void mButtonPressClick(object sender, System.EventArgs e)
		{
			if(comboBoxButton.Items.Count == 0)
				return;

			// Items are MyList objects, so the cast yields the entry's name and numeric ID.
			MyList id = (MyList)comboBoxButton.SelectedItem;
			if(id == null)
				return;

			string Description = "";
			DriverCommand commandOption = new DriverCommand(0, "MACRO_BUTTON_PRESS", "", false );
			Description = "Press the BUTTON macro button on the NAME";
			string name = id.ToString();
			// Only BUTTON is substituted, so choosing "Garage" gives "Press the Garage macro
			// button on the NAME".
			Description = Description.Replace("BUTTON", name);
			commandOption.AddStaticParameter("ButtonID", "INTEGER", id.ID);
			
			this.CodeItemChanged(CodeItemType.ProgrammingCommand, 
					Description, commandOption.Data);
		}

		private void mButtonChanged(object sender, System.EventArgs e)
		{
			// Selecting an entry simulates a click, so the command is emitted without a separate
			// click on the radio button.
			radioButtonPress.PerformClick();
		}

		// **********************************************
		// Fetch Button Names List
		// **********************************************
		void COnEvent(Event e, string val)
		{
			// The driver may raise this off the UI thread; BeginInvoke re-queues the call on the
			// control's thread before the combo box is touched.
			if(this.InvokeRequired)
			{
				EventHandlerEvent delEvent = new EventHandlerEvent(this.COnEvent);
				this.BeginInvoke(delEvent, new object[] {e, val});
				return;
			}

			switch(e)
			{
				case Event.MacroList:
				{
					int i;

					if(val != "")
					{
						System.Xml.XmlDocument x = new System.Xml.XmlDocument();
						// "001Garage;012Lights;" splits into three parts, the last one empty,
						// which the loop skips by stopping at Length - 1.
						string[] world = val.Split(';');

						for(i = 0; i < world.Length - 1; i++)
						{
							// Each entry needs a three-digit prefix: "012Lights" gives ID "12" and
							// name "Lights"; shorter or non-numeric prefixes throw.
							int offset = int.Parse(world[i].Substring(0, 3));
							comboBoxButton.Items.Add(new MyList( world[i].Remove(0, 3), offset.ToString() ));
						}
			 
						comboBoxButton.Items.Remove("");
					}


					break;
				}
			}
		}

		// **********************************************
		// Load
		// **********************************************
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			// Subscribing before sending GETNAMES ensures the macro list reply is caught.
			m_driver.COnEvent += new EventHandlerEvent(COnEvent);
			DriverCommand refresh = new DriverCommand(0, "GETNAMES", "", false);
			m_driver.DataToDriver(refresh.Data);
		}
	}

	#region MyList

	public class MyList
	{
		private string m_Name;
		private string m_ID;
 
		public MyList(string Name, string ID)
		{
			this.m_Name = Name;
			this.m_ID = ID;
		}
 
		/// <summary>
		/// The combo box displays an item through ToString, so only the name is shown.
		/// </summary>
		public override string ToString()
		{
			return m_Name;
		}
 
		public string ID
		{
			get
			{
				return m_ID;
			}
		}
	}

	#endregion
}
