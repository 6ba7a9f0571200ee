/*
 * Wizard page for VCR devices. It shows and sets discrete input and discrete channel selection in
 * the same way as TVPropertiesPage. OnBeforePageDisplayed loads both checkboxes from the Driver's
 * capabilities. OnValidateArguments writes them back and adds transport, navigation and number-pad
 * command codes. Unlike the TV page, it neither sets requires_channel_after_input nor touches the
 * driver's connections.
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
	public class VCRPropertiesPage : PropertiesPage
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Loaded from and written back to has_discrete_channel_select; it also controls the
		/// SET_CHANNEL macro.
		/// </summary>
		private System.Windows.Forms.CheckBox m_discreetChannelCheckBox;
		/// <summary>
		/// Loaded from and written back to has_discrete_input_select; unchecking it drops every
		/// SET_INPUT macro.
		/// </summary>
		private System.Windows.Forms.CheckBox m_discreetInputCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Passes a null driver to the base page.
		/// </summary>
		public VCRPropertiesPage() : this(null)
		{
		}

		public VCRPropertiesPage(Driver driver) : base(driver)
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
			// Base disposal follows the designer container on both the dispose and finalizer
			// paths.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_discreetChannelCheckBox = new System.Windows.Forms.CheckBox();
			this.m_discreetInputCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(56, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(416, 23);
			this.label3.TabIndex = 10;
			this.label3.Text = "Device channels can be selected by channel numbers";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(56, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "Device inputs can be individually selected";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_discreetChannelCheckBox
			// 
			this.m_discreetChannelCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetChannelCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_discreetChannelCheckBox.Location = new System.Drawing.Point(24, 176);
			this.m_discreetChannelCheckBox.Name = "m_discreetChannelCheckBox";
			this.m_discreetChannelCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetChannelCheckBox.TabIndex = 8;
			this.m_discreetChannelCheckBox.Text = "Discrete Channel Selection";
			// 
			// m_discreetInputCheckBox
			// 
			this.m_discreetInputCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetInputCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_discreetInputCheckBox.Location = new System.Drawing.Point(24, 104);
			this.m_discreetInputCheckBox.Name = "m_discreetInputCheckBox";
			this.m_discreetInputCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetInputCheckBox.TabIndex = 7;
			this.m_discreetInputCheckBox.Text = "Discrete Input Selection";
			// 
			// VCRPropertiesPage
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_discreetChannelCheckBox);
			this.Controls.Add(this.m_discreetInputCheckBox);
			this.Name = "VCRPropertiesPage";
			this.Controls.SetChildIndex(this.m_discreetInputCheckBox, 0);
			this.Controls.SetChildIndex(this.m_discreetChannelCheckBox, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A missing capability means unchecked. A present value is parsed with bool.Parse, which
		/// throws FormatException on text that is not "True" or "False".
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
			
			// Called last, so the base hook sees the checkboxes already set.
			base.OnBeforePageDisplayed ();
		}

		/// <summary>
		/// Returns true on every path that completes. The whole set of codes is re-added on each
		/// call.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			// Toggle Input is registered whatever the discrete input checkbox says.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_INPUT,"Toggle Input"), false);

			if (m_discreetInputCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_input_select", "True");
			}
			else
			{
				// Unchecked removes the capability and every macro whose name starts with
				// SET_INPUT.
				Driver.RemoveCapability("has_discrete_input_select");
				
				// remove the macros
				ArrayList toRemove = new ArrayList();

				// The matching names are copied into a list first, so the macro collection is not
				// changed while its keys are enumerated.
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

			// Channel up and down are always advertised, whatever the discrete channel choice.
			Driver.AddCapability("has_channel_up_down", "True");
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_CHANNEL_DOWN,"Channel Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_CHANNEL_UP,"Channel Up"), false);

			// Checked adds the capability and a SET_CHANNEL macro with the display name from
			// MacroNames. Unchecked removes both, so the macro exists exactly when the box is
			// checked.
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


			// Transport codes are followed by the same navigation and number-pad codes as the TV
			// page. TV-only codes such as PIP, Info, Cancel and aspect ratio are not added here.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.PLAY,"Play"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.STOP,"Stop"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.PAUSE,"Pause"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.RECORD,"Record"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.SKIP_FWD,"Skip Forward"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.SKIP_REV,"Skip Reverse"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.SCAN_FWD,"Scan Forward"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.SCAN_REV,"Scan Reverse"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_EJECT,"Eject"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_UP,"Up"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_DOWN,"Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_LEFT,"Left"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_RIGHT,"Right"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_ENTER,"Enter"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_MENU,"Menu"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TV_VIDEO,"TV/Video"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.IR_RECALL,"Recall"), false);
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
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_DASH,"-"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_ASTERISK,"*"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUM_HASH,"#"), false);

			return true;
		}
	}
}
