// The properties page of a DVD or CD player.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	/// <summary>
	/// Wizard page for single disc players: direct track access as a capability (with its
	/// GO_TO_TRACK macro), and the player's standard command codes.
	/// </summary>
	public class DiscPropertiesPage : PropertiesPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox m_directTrackAccessCheckBox;
		private System.Windows.Forms.Label label1;

		public DiscPropertiesPage() : this(null)
		{
		}

		public DiscPropertiesPage(Driver driver) : base(driver)
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_directTrackAccessCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_directTrackAccessCheckBox
			// 
			this.m_directTrackAccessCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_directTrackAccessCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_directTrackAccessCheckBox.Location = new System.Drawing.Point(32, 104);
			this.m_directTrackAccessCheckBox.Name = "m_directTrackAccessCheckBox";
			this.m_directTrackAccessCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_directTrackAccessCheckBox.TabIndex = 0;
			this.m_directTrackAccessCheckBox.Text = "Direct Track Access";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(56, 132);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(416, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Tracks can be selected by their numbers";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DiscPropertiesPage
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_directTrackAccessCheckBox);
			this.Name = "DiscPropertiesPage";
			this.ResumeLayout(false);
		}
		#endregion

		public override void OnBeforePageDisplayed()
		{
			if ( this.Driver.HasCapability( "has_direct_track_access" ) )
			{
				m_directTrackAccessCheckBox.Checked = bool.Parse( this.Driver.GetCapability( "has_direct_track_access" ) );
			}
			base.OnBeforePageDisplayed();
		}

		/// <summary>
		/// Writes the codes and the capability to the driver on every call and always returns
		/// true.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.UpArrow, "Up" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.DownArrow, "Down" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.LeftArrow, "Left" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.RightArrow, "Right" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Enter, "Enter" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Menu, "Menu" ), false );

			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Play, "Play" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Stop, "Stop" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Pause, "Pause" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.SkipForward, "Skip Forward" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.SkipReverse, "Skip Reverse" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.ScanForward, "Scan Forward" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.ScanReverse, "Scan Reverse" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.IR_EJECT, "Eject" ), false );

			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number0, "Number 0" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number1, "Number 1" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number2, "Number 2" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number3, "Number 3" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number4, "Number 4" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number5, "Number 5" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number6, "Number 6" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number7, "Number 7" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number8, "Number 8" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number9, "Number 9" ), false );

			this.Driver.AddCapability( "has_direct_track_access", m_directTrackAccessCheckBox.Checked.ToString() );
			if ( m_directTrackAccessCheckBox.Checked == true )
			{
				CommandCodeMacro macro = new CommandCodeMacro("GO_TO_TRACK");
				macro.DisplayName = MacroNames.GetDisplayName( macro.Name );
				this.Driver.AddCommandMacro( macro, false );
			}
			else
			{
				this.Driver.RemoveCommandMacro("GO_TO_TRACK");
			}
			return true;
		}
	}
}
