/*
 * Wizard page for TV devices: two checkboxes show and set whether the device has discrete input
 * selection and discrete channel selection. OnBeforePageDisplayed loads the checkboxes from the
 * Driver's capabilities. OnValidateArguments writes them back and adds TV command codes and
 * macros. It then merges the driver's AudioVideo outputs into a single connection named "Room
 * Control" that carries the video class and, when the has_audio capability is true, both audio
 * classes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	public class TVPropertiesPage : PropertiesPage
	{
		/// <summary>
		/// Loaded from and written back to the has_discrete_input_select capability; clearing it
		/// also drops every SET_INPUT macro.
		/// </summary>
		private System.Windows.Forms.CheckBox m_discreetInputCheckBox;
		/// <summary>
		/// Loaded from and written back to the has_discrete_channel_select capability; it also
		/// decides whether the SET_CHANNEL macro exists.
		/// </summary>
		private System.Windows.Forms.CheckBox m_discreetChannelCheckBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Chains to the driver constructor with a null driver, so the base page gets no driver.
		/// </summary>
		public TVPropertiesPage()  : this(null)
		{
		}

		public TVPropertiesPage(Driver driver) : base(driver)
		{
			//
			// Required for Windows Form Designer support
			//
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
			// Base disposal runs on both the dispose and finalizer paths, after the designer
			// container is released.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_discreetInputCheckBox = new System.Windows.Forms.CheckBox();
			this.m_discreetChannelCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_discreetInputCheckBox
			// 
			this.m_discreetInputCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetInputCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_discreetInputCheckBox.Location = new System.Drawing.Point(24, 88);
			this.m_discreetInputCheckBox.Name = "m_discreetInputCheckBox";
			this.m_discreetInputCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetInputCheckBox.TabIndex = 2;
			this.m_discreetInputCheckBox.Text = "Discrete Input Selection";
			// 
			// m_discreetChannelCheckBox
			// 
			this.m_discreetChannelCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetChannelCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_discreetChannelCheckBox.Location = new System.Drawing.Point(24, 144);
			this.m_discreetChannelCheckBox.Name = "m_discreetChannelCheckBox";
			this.m_discreetChannelCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetChannelCheckBox.TabIndex = 3;
			this.m_discreetChannelCheckBox.Text = "Discrete Channel Selection";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(56, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Device inputs can be individually selected";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(56, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(432, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Device channels can be selected by channel numbers";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TVPropertiesPage
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_discreetChannelCheckBox);
			this.Controls.Add(this.m_discreetInputCheckBox);
			this.Name = "TVPropertiesPage";
			this.Controls.SetChildIndex(this.m_discreetInputCheckBox, 0);
			this.Controls.SetChildIndex(this.m_discreetChannelCheckBox, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A missing capability leaves its box unchecked. A present value goes through bool.Parse,
		/// so stored text other than "True" or "False" (case-insensitive) throws FormatException.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			if (Driver.HasCapability("has_discrete_channel_select"))
			{
				m_discreetChannelCheckBox.Checked	= bool.Parse(Driver.GetCapability("has_discrete_channel_select"));
			}
			else
			{
				m_discreetChannelCheckBox.Checked	= false;
			}

			if (Driver.HasCapability("has_discrete_input_select"))
			{
				m_discreetInputCheckBox.Checked	= bool.Parse(Driver.GetCapability("has_discrete_input_select"));
			}
			else
			{
				m_discreetInputCheckBox.Checked	= false;
			}
			
			// The base hook runs only after both boxes reflect the driver.
			base.OnBeforePageDisplayed ();
		}

		/// <summary>
		/// Returns true on every path that completes, so this page never blocks leaving it. Each
		/// call re-adds the same fixed codes, so running it twice must be tolerated by the Driver's
		/// add methods.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			// Toggle Input is added whether or not discrete input selection is checked.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_INPUT, "Toggle Input"), false);

			if (m_discreetInputCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_input_select", "True");
			}
			else
			{
				Driver.RemoveCapability("has_discrete_input_select");
				
				// remove the macros
				ArrayList toRemove = new ArrayList();

				// Names are gathered first and removed in a second pass, so the macro collection
				// is not changed while its Keys are being enumerated.
				foreach (string macroName in Driver.CommandCodeMacros.Keys)
				{
					if (macroName.StartsWith("SET_INPUT"))
					{
						toRemove.Add(macroName);
					}
				}
				
				foreach ( string macroName in toRemove )
				{
					Driver.RemoveCommandMacro(macroName);
				}
				
			}

			// Added only when absent, so an existing value such as "False" is left as it is.
			if (!Driver.HasCapability("requires_channel_after_input"))
			{
				Driver.AddCapability("requires_channel_after_input", "True");
			}

			Driver.AddCapability("has_channel_up_down", "True");
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_CHANNEL_DOWN,"Channel Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_CHANNEL_UP,"Channel Up"), false);

			// Checked adds the capability and a SET_CHANNEL macro whose display name comes from
			// MacroNames. Unchecked removes both.
			if (m_discreetChannelCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_channel_select", "True");
				CommandCodeMacro macro;
				macro = new CommandCodeMacro("SET_CHANNEL");
				macro.DisplayName = MacroNames.GetDisplayName(macro.Name);
				Driver.AddCommandMacro(macro, false);
			}
			else
			{
				Driver.RemoveCapability("has_discrete_channel_select");
				Driver.RemoveCommandMacro("SET_CHANNEL");
			}


			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_AR,"Pulse Aspect Ratio"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_UP,"Up"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_DOWN,"Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_LEFT,"Left"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_RIGHT,"Right"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_ENTER,"Enter"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_MENU,"Menu"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_DASH,"-"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_ASTERISK,"*"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_HASH,"#"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TV_VIDEO,"TV/Video"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_RECALL,"Recall"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_INFO,"Info"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_CANCEL,"Cancel"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_0,"Number 0"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_1,"Number 1"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_2,"Number 2"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_3,"Number 3"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_4,"Number 4"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_5,"Number 5"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_6,"Number 6"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_7,"Number 7"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_8,"Number 8"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_9,"Number 9"), false);

			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_PIP,"PIP"), false);
			// hasAudio, hasVideo and hasVolume record whether any AudioVideo output already
			// carried that class; hasAudioCap is false when has_audio is missing.
			ArrayList outputAudio = Driver.GetOutputs( ConnectionType.AudioVideo );
			bool hasVolume = false;
			bool hasAudio = false;
			bool hasVideo = false;
			bool hasAudioCap = false;
			if ( Driver.HasCapability( "has_audio" ) )
			{
				hasAudioCap = bool.Parse( Driver.GetCapability( "has_audio" ) );
			}
			DriverConnection avConnection = null;
			// The first output carrying any of the three classes becomes avConnection, and each
			// later match copies its class onto it. Example: with has_audio true, output A has
			// VIDEO_SELECTION and output B has AUDIO_SELECTION and AUDIO_VOLUME. A is taken, then
			// both audio classes are added to A, and all three flags end true.
			foreach( DriverConnection connection in outputAudio )
			{
				if ( connection.HasClass( "AUDIO_SELECTION" ) )
				{
					if ( hasAudioCap )
					{
						if ( avConnection == null )
						{
							avConnection = connection;
						}
						else if ( !avConnection.HasClass( "AUDIO_SELECTION" ) )
						{
							avConnection.AddClass( "AUDIO_SELECTION" );
						}
                        
                        
						hasAudio = true;
					}
					else
					{
						// otherwise remove and maybe delete the connection
						connection.RemoveClass( "AUDIO_SELECTION" );
						// Without the audio capability the audio classes are stripped, and a
						// connection left with no classes is removed from the driver.
						if ( connection.Classes.Count == 0 )
						{
							Driver.RemoveConnection( connection );
						}
					}
				}
                
				// Video is consolidated whatever the audio capability says.
				if ( connection.HasClass( "VIDEO_SELECTION" ) )
				{
					if ( avConnection == null )
					{
						avConnection = connection;
					}
					else if ( !avConnection.HasClass( "VIDEO_SELECTION" ) )
					{
						avConnection.AddClass( "VIDEO_SELECTION" );
					}
                    
                    
					hasVideo = true;
				}
                
				if ( connection.HasClass( "AUDIO_VOLUME" ) )
				{
					if ( hasAudioCap )
					{
						if ( avConnection == null )
						{
							avConnection = connection;
						}
						else if ( !avConnection.HasClass( "AUDIO_VOLUME" ) )
						{
							avConnection.AddClass( "AUDIO_VOLUME" );
						}
                        
                        
						hasVolume = true;
					}
					else
					{
						// otherwise remove and maybe delete the connection
						connection.RemoveClass( "AUDIO_VOLUME" );
						if ( connection.Classes.Count == 0 )
						{
							Driver.RemoveConnection( connection );
						}
					}
				}
			}
			// With no matching outputs, a new connection is built with 7000 and the name "Room
			// Control". A reused connection is renamed instead.
			if ( avConnection == null )
			{
				avConnection = new DriverConnection( 7000, "Room Control", ConnectionType.AudioVideo, false, "Room Control" );
			}
			else
			{
				avConnection.Name = "Room Control";
			}
            
			// Fills in any class no existing output supplied. With no outputs and has_audio true,
			// the new connection gets all three classes.
			if ( hasAudioCap && !hasAudio )
			{
				avConnection.AddClass( "AUDIO_SELECTION" );
			}
            
			if ( !hasVideo )
			{
				avConnection.AddClass( "VIDEO_SELECTION" );
			}
            
			if ( hasAudioCap && !hasVolume )
			{
				avConnection.AddClass( "AUDIO_VOLUME" );
			}
            
			// Adds the connection only when its ID is not already registered, which covers the
			// newly built case.
			if ( !Driver.Connections.Contains( avConnection.ID ) )
			{
				Driver.AddConnection( avConnection );
			}


			return true;
		}
	}
}
