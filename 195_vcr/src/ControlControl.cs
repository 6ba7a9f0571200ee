/*
 * Renders a VCR remote and turns each button press into a command sent through m_driver. The
 * driver constructor subscribes to the driver's input, input-list, up/down and discrete-input
 * events. On Load the control builds the input list, enables controls from the driver's capability
 * flags, then sends GET_PROPERTIES and reads the XML reply to restore the input selection, channel
 * number and power images. Most buttons send a prebuilt entry of m_driver.Commands at a fixed
 * index, and a few build a DriverCommand by name. m_inputs maps input names to DriverConnection
 * objects and is shared by input loading, input events, Load and the input button.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace vcr
{
    /// <summary>
    /// Summary description for ControlControl.
    /// </summary>
	public partial class ControlControl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Leaves m_driver null and m_inputs unassigned, and subscribes to no driver events.
		/// </summary>
		public ControlControl()
		{
			//
			// Required for Windows Form Designer support
			//
			m_driver = null;
			InitializeComponent();
		}
		/// <summary>
		/// m_inputs is created before the subscriptions, so an input event raised by the driver
		/// finds a list to clear or search.
		/// </summary>
		public ControlControl( vcr.Driver driver )
		{
			//
			// Required for Windows Form Designer support
			//
			m_driver = driver;
			InitializeComponent();
			m_inputs = new System.Collections.SortedList();
			m_driver.InputChanged += new vcr.EventHandlerInputChanged( this.OnInputChanged );
			m_driver.InputListChanged += new vcr.EventHandlerInputListChanged( this.OnInputListChanged );
			m_driver.UpDown += new vcr.EventUpDownChanged(OnUpDown);
			m_driver.DiscreteInput += new vcr.EventDiscreteInputChanged(OnDisceretState);
		}



		/// <summary>
		/// Only ever disables: a true state leaves Go and the channel box as Load set them, and
		/// Load calls this after applying DiscreteChannelSelect, so a false state wins.
		/// </summary>
		private void OnDisceretState(bool m_discret)
		{
			if (!m_discret)
			{
			buttonGo.Enabled = false;
			numericUpDown1.Enabled = false;
			}
		}

		/// <summary>
		/// Like OnDisceretState, this only disables; a true value leaves the channel buttons as
		/// Load set them from ChannelUpDown.
		/// </summary>
		private void OnUpDown (bool m_updown)
		{

			if (!m_updown)
			{
			
				buttonChannelUp.Enabled = false;
				buttonChannelDown.Enabled = false;
			
			}
			}



		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			// Runs first so that m_inputs is filled before the properties reply is matched against
			// it.
			LoadInputs();

			listInputs.Enabled = m_driver.DiscreteInputSelect;
			buttonInput.Enabled = m_driver.DiscreteInputSelect;
			buttonGo.Enabled = m_driver.DiscreteChannelSelect;
			buttonChannelUp.Enabled = m_driver.ChannelUpDown;
			buttonChannelDown.Enabled = m_driver.ChannelUpDown;

			OnDisceretState(m_driver.DiscreteState);
			OnUpDown(m_driver.UpDownState);


			// An empty reply skips all state restoring, but the title is still set from
			// m_driver.Name.
			Quasario.Common.Driver.DriverCommand dcGetProperties = new Quasario.Common.Driver.DriverCommand( 0, "GET_PROPERTIES", "" );
			string sDataFromDriverEx = m_driver.DataToDriverEx( dcGetProperties.Data );
			if( !sDataFromDriverEx.Equals( "" ) )
			{
				XmlDocument xDocReturnEx = new System.Xml.XmlDocument();
				xDocReturnEx.LoadXml( sDataFromDriverEx);
				// The "//" paths take the first element with that name anywhere in the reply.
				XmlNode xPowerState = xDocReturnEx.SelectSingleNode("//powerstate");
				XmlNode xChannelNumber = xDocReturnEx.SelectSingleNode("//channelstate");
				XmlNode xInput = xDocReturnEx.SelectSingleNode("//inputstate");

				// A missing inputstate node or the text "-1" leaves the list selection as it is.
				if( xInput != null && !xInput.InnerText.Equals( "-1" ) )
				{
					// Convert.ToInt16 throws on text that is not a number or lies outside the
					// 16-bit range.
					int iInput = Convert.ToInt16( xInput.InnerText );
					// SortedList enumerates in key order, so if two inputs share an ID, the name
					// that sorts first is selected.
					foreach( System.Collections.DictionaryEntry de in m_inputs )
					{
						if( (de.Value as Quasario.Common.Driver.DriverConnection).ID == iInput )
						{
							listInputs.SelectedItem = de.Key.ToString();
							break;
                        }

                    }

                }

				if(m_driver.DiscreteChannelSelect)
                {
					// A channelstate of "-1" leaves the box showing its current number.
					if (!xChannelNumber.InnerText.Equals("-1"))
					{
						numericUpDown1.Text = Convert.ToString(xChannelNumber.InnerText);
					}
				}


				// Only the exact text "1" takes the on branch; "0" or anything else shows the off
				// images and sets PowerState false.
				if( xPowerState.InnerText == "1" )
				{
                    buttonPowerOn.Normal = buttonPowerOn.Hover;
                    buttonPowerOff.Normal = buttonPowerOff.Selected;
                    m_driver.PowerState = true;
                }
				else
				{
                    buttonPowerOff.Normal = buttonPowerOff.Hover;
                    buttonPowerOn.Normal = buttonPowerOn.Selected;
                    m_driver.PowerState = false;
                }
            }

			lblTitle.Text = m_driver.Name;
			this.Invalidate();
		}


		/// <summary>
		/// Like most handlers here, sends the prebuilt command at a fixed index of
		/// m_driver.Commands, so each button depends on the driver's list keeping that order.
		/// </summary>
		private void buttonSkipReverse_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 6 ].Data );
			
						
			}

		private void buttonScanReverse_Click(object sender, System.EventArgs e)
		{
			
			m_driver.DataToDriver( m_driver.Commands[ 8 ].Data );


		}

		private void buttonPlay_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 2 ].Data );
					
					}

		private void buttonPause_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 4 ].Data );
				
			
			}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 3 ].Data );
		


			}

		private void buttonScanFoward_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 7 ].Data );
			
				
			}

		private void buttonSkipForward_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 5 ].Data );
						
			}

		private void buttonRecord_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver( m_driver.Commands[ 18 ].Data );

		
			
			
				}

		private void buttonRecall_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 26 ].Data );
				
			
			}

		/// <summary>
		/// Press and release send different commands (11 here, 12 on mouse up), so both edges of a
		/// press reach the driver.
		/// </summary>
		private void ChannelUp_mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{


			
			m_driver.DataToDriver( m_driver.Commands[ 11 ].Data );


		}

		private void ChannelUp_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			
			m_driver.DataToDriver( m_driver.Commands[ 12 ].Data );

		}

		/// <summary>
		/// Channel down pairs index 13 on press with 14 on release.
		/// </summary>
		private void ChannelDown_mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{


			
			m_driver.DataToDriver( m_driver.Commands[ 13 ].Data );


		}

		private void ChannelDown_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			
			m_driver.DataToDriver( m_driver.Commands[ 14 ].Data );



		}


		/// <summary>
		/// Reads the box's Text, not its Value, and adds it as the CHANNEL parameter to the shared
		/// command at index 10. The text is then reset to "0" for the next entry.
		/// </summary>
		private void buttonGo_Click(object sender, System.EventArgs e)
		{

			if (numericUpDown1.Text.Length > 0)
			{
				Quasario.Common.Driver.DriverCommand dc = m_driver.Commands[10];
				dc.AddStaticParameter("CHANNEL", "INTEGER", numericUpDown1.Text.ToString());
				m_driver.DataToDriver(dc.Data);
				numericUpDown1.Text = "0";
			}

		}

		/// <summary>
		/// Builds up to three digits, for example "" then 1 gives "1", then 2 gives "12", then 3
		/// gives "123". A fourth digit 4 restarts the entry as "04". A 0 pressed on an empty box is
		/// dropped.
		/// </summary>
		private void SetData(int txtVal)
		{
			if (this.numericUpDown1.Text.Length == 0 && txtVal == 0)
				return;

			// The lone "0" left by Go or Cancel is replaced, so it takes no digit's place.
			else if (this.numericUpDown1.Text.Length < 3)
				this.numericUpDown1.Text = (this.numericUpDown1.Text == "0" ? "" : this.numericUpDown1.Text) + txtVal;

			else
				this.numericUpDown1.Text = "0" + txtVal;
		}

		/// <summary>
		/// Each digit button sends its own driver command and also feeds SetData, so the box tracks
		/// what was keyed; digits 1 to 9 use indices 30 to 38.
		/// </summary>
		private void buttonOne_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 30 ].Data );
			SetData(1);

		}

		private void buttonTwo_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 31 ].Data );
			SetData(2);

		}

		private void buttonThree_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 32 ].Data );
			SetData(3);

		}

		private void buttonFour_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 33 ].Data );
			SetData(4);

		}

		private void buttonFive_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 34 ].Data );
			SetData(5);

		}

		private void buttonSix_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 35 ].Data );
			SetData(6);

		}

		private void buttonSeven_Click(object sender, System.EventArgs e)
		{
 
			m_driver.DataToDriver( m_driver.Commands[ 36 ].Data );
			SetData(7);

		}

		private void buttonEight_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 37 ].Data );
			SetData(8);

		}

		private void buttonNine_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 38 ].Data );
			SetData(9);

		}

		/// <summary>
		/// Zero is the exception: it uses index 29.
		/// </summary>
		private void buttonZero_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 29 ].Data );
			SetData(0);

		}

		/// <summary>
		/// The box is reset before the CANCEL command is sent. That command is built from the
		/// Command enum name rather than taken from m_driver.Commands.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{

			numericUpDown1.Text = "0";

			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand( Command.CANCEL.ToString() );

			m_driver.DataToDriver( dc.Data );

				

			}

		/// <summary>
		/// Star, pound and dash are likewise built from Command enum names instead of fixed
		/// indices.
		/// </summary>
		private void btnStar_Click(object sender, System.EventArgs e)
		{
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand(Command.STAR.ToString() );
			m_driver.DataToDriver( dc.Data );
		}

		private void btnPound_Click(object sender, System.EventArgs e)
		{
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand( Command.POUND.ToString() );
			m_driver.DataToDriver( dc.Data );
		}

		private void btnDash_Click(object sender, System.EventArgs e)
		{
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand( Command.HYPHEN.ToString() );
			m_driver.DataToDriver( dc.Data );
		}

		private void buttonEnter_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 24 ].Data );

			
			}

		private void buttonLeft_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 22 ].Data );


			}

		private void buttonRight_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 23 ].Data );


			}

		private void buttonUp_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 20 ].Data );


			}

		private void buttonDown_Click(object sender, System.EventArgs e)
		{

			
			m_driver.DataToDriver( m_driver.Commands[ 21 ].Data );
			

			}

		/// <summary>
		/// With discrete input selection, the chosen name is looked up in m_inputs and its
		/// connection ID is sent as the INTEGER parameter INPUT. Nothing is sent when no item is
		/// selected.
		/// </summary>
		private void buttonInput_Click(object sender, System.EventArgs e)
		{
			if (m_driver.DiscreteInputSelect)
            {
				if (listInputs.SelectedItem != null)
				{
					Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand("SET_INPUT");
					string selectedInputTest = listInputs.SelectedItem as string;
					Quasario.Common.Driver.DriverConnection connectionTest = (Quasario.Common.Driver.DriverConnection)m_inputs[selectedInputTest];

					dc.AddStaticParameter("INPUT", "INTEGER", connectionTest.ID.ToString());
				

					m_driver.DataToDriver(dc.Data);


				}

			}
            
            else
            {
				// Without discrete selection the list holds only "Toggle", so an INPUT_TOGGLE
				// command is sent. It goes out as ToCommandXml, not Data.
				Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand("INPUT_TOGGLE");
				m_driver.DataToDriver(dc.ToCommandXml() );
            }
				}

		/// <summary>
		/// Selects the first name whose connection ID equals the reported input; an ID with no
		/// match leaves the selection unchanged.
		/// </summary>
		private void OnInputChanged( int input )
		{
			foreach( string key in m_inputs.Keys )
			{
				Quasario.Common.Driver.DriverConnection cnx = m_inputs[ key ] as Quasario.Common.Driver.DriverConnection;
				if( cnx != null && input == cnx.ID )
				{
					listInputs.SelectedItem = key;
					break;
				}
			}
			this.Invalidate();
		}

		/// <summary>
		/// Both collections are cleared again after LoadInputs, so the rebuilt list comes only from
		/// m_driver.Inputs. Each entry becomes an AV connection, added in the key order of that
		/// sorted list.
		/// </summary>
		private void OnInputListChanged()
		{
			LoadInputs();
			listInputs.Items.Clear();
			m_inputs.Clear();
			System.Collections.SortedList sl = m_driver.Inputs;
			for( int i = 0; i < m_driver.Inputs.Count; i++ )
			{
				string key = sl.GetKey( i )  as string;
				// The driver keeps each input's index as text; the map holds a connection with that ID.
				m_inputs[ key ] = new Quasario.Common.Driver.DriverConnection( Convert.ToInt32( sl.GetByIndex( i ) ), key, Quasario.Common.ConnectionType.AV, true );
				listInputs.Items.Add( key );
			}
			this.Invalidate();
		}

		/// <summary>
		/// S-Video inputs are added before AV ones, so when both types report the same name, the
		/// S-Video connection is the one kept. Sorted then orders the combo box alphabetically.
		/// </summary>
		private void LoadInputs()
		{
			listInputs.Items.Clear();
			m_inputs.Clear();
            if (m_driver.DiscreteInputSelect == true)
            {
                System.Collections.ArrayList ccos = m_driver.GetInputs( Quasario.Common.ConnectionType.S_Video );
                ccos.AddRange( m_driver.GetInputs( Quasario.Common.ConnectionType.AV ) );
                foreach( Quasario.Common.Driver.DriverConnection cnx in ccos )
                {
                    if( !m_inputs.ContainsKey( cnx.Name ) )
                    {
                        m_inputs[ cnx.Name ] = cnx;
                        listInputs.Items.Add( cnx.Name );
                    }
                }
                listInputs.Sorted = true;
            }
            else
            {
				listInputs.Items.Add("Toggle");
			}
		}

		private void buttonTVVideo_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 28 ].Data );

		
			}

		private void buttonMenu_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 19 ].Data );
			
		}

		private void buttonEject_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 9 ].Data );
			


			}

		/// <summary>
		/// The images and PowerState change right after sending, without waiting for any reply from
		/// the driver.
		/// </summary>
		private void buttonPowerOn_Click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 0 ].Data );


			
				
			buttonPowerOn.Normal = buttonPowerOn.Hover;
			buttonPowerOff.Normal = buttonPowerOff.Selected;
			m_driver.PowerState = true;
			this.Invalidate();
		}

		/// <summary>
		/// Mirrors power on: the off button shows its Hover image and the on button its Selected
		/// image.
		/// </summary>
		private void buttonPowerOff_click(object sender, System.EventArgs e)
		{

			m_driver.DataToDriver( m_driver.Commands[ 1 ].Data );



			
				
			buttonPowerOff.Normal = buttonPowerOff.Hover;
			buttonPowerOn.Normal = buttonPowerOn.Selected;
			m_driver.PowerState = false;
			this.Invalidate();
		}

		/// <summary>
		/// Rewrites Text from Value whenever the arrows or typing change it, for example Value 12
		/// gives "12". This keeps Text, which SetData and Go read, in step with the number.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			numericUpDown1.Text = string.Format("{0}", numericUpDown1.Value);
		}
	}
}
