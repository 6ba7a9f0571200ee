/*
 * Wizard page that shows three radio-button groups (inputs, surround, volume) and maps them to and
 * from the Driver's Surround, Volume and Input values. OnBeforeShow copies the Driver's values
 * into the buttons, and OnCanContinue copies the checked buttons back and always returns true, so
 * the page never blocks navigation. OnSaveData does nothing, so these choices reach the
 * configuration only through the Driver's own save.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver.WizardPages;

namespace receiver_ip_ralralix_avr
{
	/// <summary>
	/// Summary description for ModelPage.
	/// </summary>
	public class ModelPage : WizardPageControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.ComponentModel.Container components = null;

		public RadioButton radioDiscreteAV;
		private RadioButton radioMacroVolume;
		private RadioButton radioDiscreteVolume;
		private RadioButton radioTOADAV;
		private RadioButton radioMacroAV;
		private RadioButton radioVolumeNone;
		private RadioButton radioAVNone;
		private RadioButton radioSurroundNone;
		public RadioButton radioMacroSurround;
		public RadioButton radioDiscreteSurround;

		/// <summary>
		/// The Driver instance passed in by the wizard, modified in place by OnCanContinue.
		/// </summary>
		private readonly Driver	m_driver;

		public ModelPage(Driver driver, string name)
		{
			InitializeComponent();
			PageName	= name;
			m_driver	= driver;
		}

		/// <summary>
		/// Values that have no button in a group land on the default case: has_volume_up_down, for
		/// example, checks "Does not change" in the volume group.
		/// </summary>
		public override void OnBeforeShow()
		{
			switch (m_driver.Surround)
			{
				case Capability.has_discrete_surround_select:
				{
					radioDiscreteSurround.Checked = true;
				}
				break;
				case Capability.has_fixed_surround:
				{
					radioSurroundNone.Checked = true;
				}
				break;
				case Capability.has_macro_surround_select:
				default:
				{
					radioMacroSurround.Checked = true;
				}
				break;
			}

			switch (m_driver.Volume)
			{
				case Capability.has_discrete_volume_select:
					{
						radioDiscreteVolume.Checked = true;
					}
					break;
				case Capability.has_macro_volume_select:
					{
						radioMacroVolume.Checked = true;
					}
					break;
				case Capability.has_fixed_volume:
				default:
					{
						radioVolumeNone.Checked = true;
					}
					break;
			}
			switch (m_driver.Input)
			{
				case Capability.has_macro_input_select:
				{
					radioMacroAV.Checked = true;
				}
				break;
				case Capability.has_toad_input_select:
				{
				  radioTOADAV.Checked = true;
				}
				break;
				case Capability.has_fixed_input:
				{
				  radioAVNone.Checked = true;
				}
				break;
				case Capability.has_discrete_input_select:
				default:
				{
					radioDiscreteAV.Checked = true;
				}
				break;
			}
		}

		/// <summary>
		/// Buttons sharing a GroupBox are mutually exclusive, so exactly one branch applies per
		/// group. Because of the default in OnBeforeShow, a Volume of has_volume_up_down comes back
		/// here as has_fixed_volume.
		/// </summary>
		public override bool OnCanContinue()
		{
			if (radioDiscreteSurround.Checked)
			{
				m_driver.Surround = Capability.has_discrete_surround_select;
			}
			else if (radioSurroundNone.Checked)
			{
				m_driver.Surround = Capability.has_fixed_surround;
			}
			else
			{
				m_driver.Surround = Capability.has_macro_surround_select;
			}

			if (radioDiscreteVolume.Checked)
			{
				m_driver.Volume = Capability.has_discrete_volume_select;
			}
			else if (radioMacroVolume.Checked)
			{
				m_driver.Volume = Capability.has_macro_volume_select;
			}
			else
			{
				m_driver.Volume = Capability.has_fixed_volume;
			}

			if (radioAVNone.Checked)
			{
				m_driver.Input = Capability.has_fixed_input;
			}
			else if (radioMacroAV.Checked)
			{
				m_driver.Input = Capability.has_macro_input_select;
			}
			else if (radioTOADAV.Checked)
			{
				m_driver.Input = Capability.has_toad_input_select;
			}
			else 
			{
				m_driver.Input = Capability.has_discrete_input_select;
			}
			return true;
		}

		/// <summary>
		/// Left empty; the Driver has already been updated in OnCanContinue.
		/// </summary>
		public override void OnSaveData()
		{
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only when disposing is true; components is never
			// assigned in InitializeComponent, so the null check skips it.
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioSurroundNone = new System.Windows.Forms.RadioButton();
			this.radioMacroSurround = new System.Windows.Forms.RadioButton();
			this.radioDiscreteSurround = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioMacroVolume = new System.Windows.Forms.RadioButton();
			this.radioDiscreteVolume = new System.Windows.Forms.RadioButton();
			this.radioVolumeNone = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioTOADAV = new System.Windows.Forms.RadioButton();
			this.radioMacroAV = new System.Windows.Forms.RadioButton();
			this.radioDiscreteAV = new System.Windows.Forms.RadioButton();
			this.radioAVNone = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioSurroundNone,
																					this.radioMacroSurround,
																					this.radioDiscreteSurround});
			this.groupBox1.Location = new System.Drawing.Point(16, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Surround";
			// 
			// radioSurroundNone
			// 
			this.radioSurroundNone.Location = new System.Drawing.Point(16, 72);
			this.radioSurroundNone.Name = "radioSurroundNone";
			this.radioSurroundNone.Size = new System.Drawing.Size(200, 24);
			this.radioSurroundNone.TabIndex = 2;
			this.radioSurroundNone.Text = "Does not change";
			// 
			// radioMacroSurround
			// 
			this.radioMacroSurround.Checked = true;
			this.radioMacroSurround.Location = new System.Drawing.Point(16, 24);
			this.radioMacroSurround.Name = "radioMacroSurround";
			this.radioMacroSurround.Size = new System.Drawing.Size(200, 24);
			this.radioMacroSurround.TabIndex = 1;
			this.radioMacroSurround.TabStop = true;
			this.radioMacroSurround.Text = "IR code sequence";
			// 
			// radioDiscreteSurround
			// 
			this.radioDiscreteSurround.Location = new System.Drawing.Point(16, 48);
			this.radioDiscreteSurround.Name = "radioDiscreteSurround";
			this.radioDiscreteSurround.Size = new System.Drawing.Size(200, 24);
			this.radioDiscreteSurround.TabIndex = 0;
			this.radioDiscreteSurround.Text = "Discrete (single IR code)";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioMacroVolume,
																					this.radioDiscreteVolume,
																					this.radioVolumeNone});
			this.groupBox2.Location = new System.Drawing.Point(16, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 104);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Volume";
			// 
			// radioMacroVolume
			// 
			this.radioMacroVolume.Location = new System.Drawing.Point(16, 24);
			this.radioMacroVolume.Name = "radioMacroVolume";
			this.radioMacroVolume.Size = new System.Drawing.Size(200, 24);
			this.radioMacroVolume.TabIndex = 1;
			this.radioMacroVolume.Text = "IR code sequence";
			// 
			// radioDiscreteVolume
			// 
			this.radioDiscreteVolume.Location = new System.Drawing.Point(16, 48);
			this.radioDiscreteVolume.Name = "radioDiscreteVolume";
			this.radioDiscreteVolume.Size = new System.Drawing.Size(200, 24);
			this.radioDiscreteVolume.TabIndex = 0;
			this.radioDiscreteVolume.Text = "Discrete (single IR code)";
			// 
			// radioVolumeNone
			// 
			this.radioVolumeNone.Checked = true;
			this.radioVolumeNone.Location = new System.Drawing.Point(16, 72);
			this.radioVolumeNone.Name = "radioVolumeNone";
			this.radioVolumeNone.Size = new System.Drawing.Size(200, 24);
			this.radioVolumeNone.TabIndex = 3;
			this.radioVolumeNone.TabStop = true;
			this.radioVolumeNone.Text = "Does not change";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioTOADAV,
																					this.radioMacroAV,
																					this.radioDiscreteAV,
																					this.radioAVNone});
			this.groupBox3.Location = new System.Drawing.Point(16, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 128);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Audio/Video Inputs";
			// 
			// radioTOADAV
			// 
			this.radioTOADAV.Location = new System.Drawing.Point(16, 72);
			this.radioTOADAV.Name = "radioTOADAV";
			this.radioTOADAV.Size = new System.Drawing.Size(200, 24);
			this.radioTOADAV.TabIndex = 2;
			this.radioTOADAV.Text = "Toggle only (single IR code)";
			// 
			// radioMacroAV
			// 
			this.radioMacroAV.Location = new System.Drawing.Point(16, 24);
			this.radioMacroAV.Name = "radioMacroAV";
			this.radioMacroAV.Size = new System.Drawing.Size(200, 24);
			this.radioMacroAV.TabIndex = 1;
			this.radioMacroAV.Text = "IR code sequence";
			// 
			// radioDiscreteAV
			// 
			this.radioDiscreteAV.Checked = true;
			this.radioDiscreteAV.Location = new System.Drawing.Point(16, 48);
			this.radioDiscreteAV.Name = "radioDiscreteAV";
			this.radioDiscreteAV.Size = new System.Drawing.Size(200, 24);
			this.radioDiscreteAV.TabIndex = 0;
			this.radioDiscreteAV.TabStop = true;
			this.radioDiscreteAV.Text = "Discrete (single IR code)";
			// 
			// radioAVNone
			// 
			this.radioAVNone.Location = new System.Drawing.Point(16, 96);
			this.radioAVNone.Name = "radioAVNone";
			this.radioAVNone.Size = new System.Drawing.Size(200, 24);
			this.radioAVNone.TabIndex = 3;
			this.radioAVNone.Text = "Does not change";
			// 
			// ModelPage
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.groupBox1});
			this.Name = "ModelPage";
			this.Size = new System.Drawing.Size(256, 400);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
