/*
 * Lets the user declare which audio controls a device supports, and writes those choices into a
 * Driver as capability keys, command codes and command macros. When the page is shown,
 * OnBeforePageDisplayed first moves older capability keys to their current names through
 * UpdateDriver, then sets the Audio box from the stored has_audio value or from a default based on
 * the driver's proxies. Each CheckedChanged handler enables the boxes that depend on it and seeds
 * them from the driver's current capabilities, so the checkbox tree starts out matching the stored
 * driver. OnValidateArguments works in the other direction: it adds entries for each checked
 * control and removes the capabilities, codes and macros of each unchecked one.
 */
namespace av_gen.Wizard
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Quasario.Common.Driver;

	public class VolumePropertiesPage : DriverWizardPage
	{
		/// <summary>
		/// Volume has no separate on/off box; up/down volume is implied by the Audio box, so this
		/// discrete box is enabled and seeded straight from the Audio handler.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_volumeDescrete;
		private System.Windows.Forms.CheckBox checkBox_Bass;
		/// <summary>
		/// Each of the five Descrete boxes is enabled only by its parent's CheckedChanged handler,
		/// and is cleared and disabled when the parent is unchecked.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_BassDescrete;
		private System.Windows.Forms.CheckBox checkBox_Treble;
		private System.Windows.Forms.CheckBox checkBox_Balance;
		private System.Windows.Forms.CheckBox checkBox_TrebleDescrete;
		private System.Windows.Forms.CheckBox checkBox_BalanceDescrete;
		private System.Windows.Forms.CheckBox checkBox_Loudness;
		private System.Windows.Forms.CheckBox checkBox_LoudnessDescrete;
		private System.Windows.Forms.CheckBox checkBox_Mute;
		private System.Windows.Forms.CheckBox checkBox_MuteDescrete;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Master switch for the page and the only box the designer leaves enabled. Its handler
		/// turns the other top-level boxes on or off.
		/// </summary>
		private CheckBox checkBox_Audio;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Chains to the other constructor with a null driver. The overrides and handlers below
		/// read Driver without a null check.
		/// </summary>
		public VolumePropertiesPage() : this(null)
		{
		}

		public VolumePropertiesPage(Driver driver) : base(driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set after InitializeComponent, so the heading is in place once the designer layout
			// has been built.
			this.Heading = "Volume Properties";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on the disposing path. It owns the ToolTip, which was
			// constructed with this.components.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.checkBox_volumeDescrete = new System.Windows.Forms.CheckBox();
			this.checkBox_Bass = new System.Windows.Forms.CheckBox();
			this.checkBox_BassDescrete = new System.Windows.Forms.CheckBox();
			this.checkBox_Treble = new System.Windows.Forms.CheckBox();
			this.checkBox_Balance = new System.Windows.Forms.CheckBox();
			this.checkBox_TrebleDescrete = new System.Windows.Forms.CheckBox();
			this.checkBox_BalanceDescrete = new System.Windows.Forms.CheckBox();
			this.checkBox_Loudness = new System.Windows.Forms.CheckBox();
			this.checkBox_LoudnessDescrete = new System.Windows.Forms.CheckBox();
			this.checkBox_Mute = new System.Windows.Forms.CheckBox();
			this.checkBox_MuteDescrete = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox_Audio = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox_volumeDescrete
			// 
			this.checkBox_volumeDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_volumeDescrete.Enabled = false;
			this.checkBox_volumeDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_volumeDescrete.Location = new System.Drawing.Point(104, 136);
			this.checkBox_volumeDescrete.Name = "checkBox_volumeDescrete";
			this.checkBox_volumeDescrete.Size = new System.Drawing.Size(224, 24);
			this.checkBox_volumeDescrete.TabIndex = 0;
			this.checkBox_volumeDescrete.Text = "Volume Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_volumeDescrete, "Check this box if the device supports setting the volume to specific levels.");
			// 
			// checkBox_Bass
			// 
			this.checkBox_Bass.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Bass.Enabled = false;
			this.checkBox_Bass.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Bass.Location = new System.Drawing.Point(104, 168);
			this.checkBox_Bass.Name = "checkBox_Bass";
			this.checkBox_Bass.Size = new System.Drawing.Size(128, 24);
			this.checkBox_Bass.TabIndex = 1;
			this.checkBox_Bass.Text = "Bass";
			this.toolTip.SetToolTip(this.checkBox_Bass, "Check this box if the device supports bass control.");
			this.checkBox_Bass.CheckedChanged += new System.EventHandler(this.checkBox_Bass_CheckedChanged);
			// 
			// checkBox_BassDescrete
			// 
			this.checkBox_BassDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_BassDescrete.Enabled = false;
			this.checkBox_BassDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_BassDescrete.Location = new System.Drawing.Point(256, 168);
			this.checkBox_BassDescrete.Name = "checkBox_BassDescrete";
			this.checkBox_BassDescrete.Size = new System.Drawing.Size(208, 24);
			this.checkBox_BassDescrete.TabIndex = 2;
			this.checkBox_BassDescrete.Text = "Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_BassDescrete, "Check this box if the bass can be set to specific levels.");
			// 
			// checkBox_Treble
			// 
			this.checkBox_Treble.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Treble.Enabled = false;
			this.checkBox_Treble.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Treble.Location = new System.Drawing.Point(104, 200);
			this.checkBox_Treble.Name = "checkBox_Treble";
			this.checkBox_Treble.Size = new System.Drawing.Size(128, 24);
			this.checkBox_Treble.TabIndex = 3;
			this.checkBox_Treble.Text = "Treble";
			this.toolTip.SetToolTip(this.checkBox_Treble, "Check this box if the device supports treble control.");
			this.checkBox_Treble.CheckedChanged += new System.EventHandler(this.checkBox_Treble_CheckedChanged);
			// 
			// checkBox_Balance
			// 
			this.checkBox_Balance.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Balance.Enabled = false;
			this.checkBox_Balance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Balance.Location = new System.Drawing.Point(104, 232);
			this.checkBox_Balance.Name = "checkBox_Balance";
			this.checkBox_Balance.Size = new System.Drawing.Size(128, 24);
			this.checkBox_Balance.TabIndex = 5;
			this.checkBox_Balance.Text = "Balance";
			this.toolTip.SetToolTip(this.checkBox_Balance, "Check this box if the device supports balance control.");
			this.checkBox_Balance.CheckedChanged += new System.EventHandler(this.checkBox_Balance_CheckedChanged);
			// 
			// checkBox_TrebleDescrete
			// 
			this.checkBox_TrebleDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_TrebleDescrete.Enabled = false;
			this.checkBox_TrebleDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_TrebleDescrete.Location = new System.Drawing.Point(256, 200);
			this.checkBox_TrebleDescrete.Name = "checkBox_TrebleDescrete";
			this.checkBox_TrebleDescrete.Size = new System.Drawing.Size(208, 24);
			this.checkBox_TrebleDescrete.TabIndex = 4;
			this.checkBox_TrebleDescrete.Text = "Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_TrebleDescrete, "Check this box if the treble can be set to specific levels.");
			// 
			// checkBox_BalanceDescrete
			// 
			this.checkBox_BalanceDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_BalanceDescrete.Enabled = false;
			this.checkBox_BalanceDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_BalanceDescrete.Location = new System.Drawing.Point(256, 232);
			this.checkBox_BalanceDescrete.Name = "checkBox_BalanceDescrete";
			this.checkBox_BalanceDescrete.Size = new System.Drawing.Size(208, 24);
			this.checkBox_BalanceDescrete.TabIndex = 6;
			this.checkBox_BalanceDescrete.Text = "Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_BalanceDescrete, "Check this box if the balance can be set to specific levels.");
			// 
			// checkBox_Loudness
			// 
			this.checkBox_Loudness.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Loudness.Enabled = false;
			this.checkBox_Loudness.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Loudness.Location = new System.Drawing.Point(104, 264);
			this.checkBox_Loudness.Name = "checkBox_Loudness";
			this.checkBox_Loudness.Size = new System.Drawing.Size(128, 24);
			this.checkBox_Loudness.TabIndex = 7;
			this.checkBox_Loudness.Text = "Loudness";
			this.toolTip.SetToolTip(this.checkBox_Loudness, "Check this box if the device supports loudness control.");
			this.checkBox_Loudness.CheckedChanged += new System.EventHandler(this.checkBox_Loudness_CheckedChanged);
			// 
			// checkBox_LoudnessDescrete
			// 
			this.checkBox_LoudnessDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_LoudnessDescrete.Enabled = false;
			this.checkBox_LoudnessDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_LoudnessDescrete.Location = new System.Drawing.Point(256, 264);
			this.checkBox_LoudnessDescrete.Name = "checkBox_LoudnessDescrete";
			this.checkBox_LoudnessDescrete.Size = new System.Drawing.Size(208, 24);
			this.checkBox_LoudnessDescrete.TabIndex = 8;
			this.checkBox_LoudnessDescrete.Text = "Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_LoudnessDescrete, "Check this box if the loudness can be set to specific levels.");
			// 
			// checkBox_Mute
			// 
			this.checkBox_Mute.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Mute.Enabled = false;
			this.checkBox_Mute.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_Mute.Location = new System.Drawing.Point(104, 296);
			this.checkBox_Mute.Name = "checkBox_Mute";
			this.checkBox_Mute.Size = new System.Drawing.Size(128, 24);
			this.checkBox_Mute.TabIndex = 9;
			this.checkBox_Mute.Text = "Mute";
			this.toolTip.SetToolTip(this.checkBox_Mute, "Check this box if the device supports mute control");
			this.checkBox_Mute.CheckedChanged += new System.EventHandler(this.checkBox_Mute_CheckedChanged);
			// 
			// checkBox_MuteDescrete
			// 
			this.checkBox_MuteDescrete.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_MuteDescrete.Enabled = false;
			this.checkBox_MuteDescrete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_MuteDescrete.Location = new System.Drawing.Point(256, 296);
			this.checkBox_MuteDescrete.Name = "checkBox_MuteDescrete";
			this.checkBox_MuteDescrete.Size = new System.Drawing.Size(208, 24);
			this.checkBox_MuteDescrete.TabIndex = 10;
			this.checkBox_MuteDescrete.Text = "Discrete Control";
			this.toolTip.SetToolTip(this.checkBox_MuteDescrete, "Check this box if the mute can be set to specific levels.");
			// 
			// checkBox_Audio
			// 
			this.checkBox_Audio.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Audio.Location = new System.Drawing.Point(80, 104);
			this.checkBox_Audio.Name = "checkBox_Audio";
			this.checkBox_Audio.TabIndex = 1;
			this.checkBox_Audio.Text = "Audio";
			this.toolTip.SetToolTip(this.checkBox_Audio, "Check this box if the device supports audio commands.");
			this.checkBox_Audio.CheckedChanged += new System.EventHandler(this.checkBox_Audio_CheckedChanged);
			// 
			// VolumePropertiesPage
			// 
			this.Controls.Add(this.checkBox_Audio);
			this.Controls.Add(this.checkBox_MuteDescrete);
			this.Controls.Add(this.checkBox_Mute);
			this.Controls.Add(this.checkBox_LoudnessDescrete);
			this.Controls.Add(this.checkBox_Loudness);
			this.Controls.Add(this.checkBox_BalanceDescrete);
			this.Controls.Add(this.checkBox_TrebleDescrete);
			this.Controls.Add(this.checkBox_volumeDescrete);
			this.Controls.Add(this.checkBox_Balance);
			this.Controls.Add(this.checkBox_Treble);
			this.Controls.Add(this.checkBox_Bass);
			this.Controls.Add(this.checkBox_BassDescrete);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "VolumePropertiesPage";
			this.Size = new System.Drawing.Size(530, 384);
			this.Controls.SetChildIndex(this.checkBox_BassDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_Bass, 0);
			this.Controls.SetChildIndex(this.checkBox_Treble, 0);
			this.Controls.SetChildIndex(this.checkBox_Balance, 0);
			this.Controls.SetChildIndex(this.checkBox_volumeDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_TrebleDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_BalanceDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_Loudness, 0);
			this.Controls.SetChildIndex(this.checkBox_LoudnessDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_Mute, 0);
			this.Controls.SetChildIndex(this.checkBox_MuteDescrete, 0);
			this.Controls.SetChildIndex(this.checkBox_Audio, 0);
			this.ResumeLayout(false);

		}

		#region Framework Overridden Methods
		/// <summary>
		/// Runs each time the page is about to be shown. The legacy keys are migrated before
		/// has_audio is read, so an old has_audio_control value decides the Audio box.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			//Update the driver to have new dev caps.  This occurs when
			//someone begins editing a driver that was initially created
			//in a version prior to this.
			UpdateDriver();


			//If the driver already has the has_audio key set, set the checkbox
			if(Driver.HasCapability("has_audio"))
			{
				// Boolean.Parse accepts only "True" or "False" (any case, surrounding whitespace
				// allowed) and throws FormatException on any other stored value. Assigning Checked
				// raises CheckedChanged only when the value actually changes. If the box is
				// already checked on a repeat visit, the child boxes keep their current state
				// instead of being reseeded.
				checkBox_Audio.Checked = Boolean.Parse(Driver.GetCapability("has_audio"));
			}
			else
			{
				//Check if a tv, plasma or projector is included and if so default to false
				if(Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("plasma") || Driver.Proxies.Contains("projector"))
				{
					// With no stored key, a driver whose proxies include tv, plasma or projector
					// defaults to no audio. Because a new checkbox is already unchecked, this
					// assignment fires no handler and the child boxes stay disabled.
					checkBox_Audio.Checked = false;
				}
				else
				{
					// For any other proxy set, for example a driver whose only proxy is
					// "receiver", audio defaults to on. The change from unchecked fires
					// checkBox_Audio_CheckedChanged, which enables and seeds the six control
					// boxes.
					checkBox_Audio.Checked = true;
				}
			}

			// The base handler runs only after the Audio box, and through it the rest of the tree,
			// has been set.
			base.OnBeforePageDisplayed();
		}

	    /// <summary>
		/// Set driver properties based on checkbox selection.
		/// </summary>
		/// <param name="exiting">True if the user is exiting the wizard, false otherwise.</param>
		/// <returns>true if the driver successfully updated.</returns>
		public override bool OnValidateArguments(bool exiting)
		{
			// Each control is handled with the same pattern: when checked, add its capability and
			// codes; when unchecked, remove its capability, codes and macros, including every
			// macro whose key starts with that control's prefixes.
			if(checkBox_Audio.Checked)
			{
				Driver.AddCapability("has_audio","True");
				// Up/down volume is registered every time audio is on; there is no separate
				// checkbox that could turn it off.
				Driver.AddCapability("has_up_down_volume_control", "True");
				Driver.AddCommandCode(new CommandCode(CommandCodeId.VOLUME_DOWN_ON, "Volume Down"), false);
				Driver.AddCommandCode(new CommandCode(CommandCodeId.VOLUME_UP_ON, "Volume Up"), false);
		
				if (checkBox_volumeDescrete.Checked)
				{
					Driver.AddCapability("has_discrete_volume_control", "True");

					// The SET_VOLUME macro is added only for tv, plasma or projector drivers.
					// Other drivers get the discrete capability without this macro.
					if (Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("plasma") || Driver.Proxies.Contains("projector"))
					{
						CommandCodeMacro setVolumeMacro = new CommandCodeMacro("SET_VOLUME");
						// The macro's display name is looked up from its name, here "SET_VOLUME".
						setVolumeMacro.DisplayName = MacroNames.GetDisplayName(setVolumeMacro.Name);
						Driver.AddCommandMacro(setVolumeMacro, false);
					}
				}
				else
				{
					// Unchecking the discrete box removes the capability and the SET_VOLUME macro
					// whatever the proxies are, so a macro added on an earlier pass is cleaned up.
					Driver.RemoveCapability("has_discrete_volume_control");				
					Driver.RemoveCommandMacro("SET_VOLUME");

					// Matching keys are gathered first and removed in a second loop, so the
					// enumeration of CommandCodeMacros.Keys is never running while macros are
					// being removed.
					ArrayList discreteList = new ArrayList();
					//remove all discrete volume commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// Prefix match: a key such as SET_OUTPUT_VOLUME_2 is collected, as is any
						// other key that begins with SET_OUTPUT_VOLUME.
						if (key.StartsWith("SET_OUTPUT_VOLUME"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}		
				}

				if(checkBox_Bass.Checked)
				{
					Driver.AddCapability("has_up_down_bass_control", "True");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.BASS_UP_ON, "Bass Up"), false);
					Driver.AddCommandCode(new CommandCode(CommandCodeId.BASS_DOWN_ON, "Bass Down"), false);

					if(checkBox_BassDescrete.Checked)
					{
						Driver.AddCapability("has_discrete_bass_control", "True");

						if (Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("plasma") || Driver.Proxies.Contains("projector"))
						{
							CommandCodeMacro setBassMacro = new CommandCodeMacro("SET_BASS");
							setBassMacro.DisplayName = MacroNames.GetDisplayName(setBassMacro.Name);
							Driver.AddCommandMacro(setBassMacro, false);
						}
					}
					else
					{
						// Bass stays on with up/down commands kept. Only the discrete parts go:
						// the capability, SET_BASS, and keys starting with SET_OUTPUT_BASS. Keys
						// starting with OUTPUT_BASS_ are removed only when bass itself is
						// unchecked.
						Driver.RemoveCapability("has_discrete_bass_control");				
						Driver.RemoveCommandMacro("SET_BASS");

						ArrayList discreteList = new ArrayList();
						//remove all discrete bass commands for audio if they exist
						foreach (String key in Driver.CommandCodeMacros.Keys)
						{
							if (key.StartsWith("SET_OUTPUT_BASS"))
							{
								discreteList.Add(key);
							}
						}

						foreach (String keyToDelete in discreteList)
						{
							Driver.RemoveCommandMacro(keyToDelete);
						}
					}
				}
				else
				{
					Driver.RemoveCapability("has_up_down_bass_control");
					Driver.RemoveCapability("has_discrete_bass_control");
					Driver.RemoveCommandMacro("SET_BASS");
					// Command codes are removed by their integer id, so the enum value is cast to
					// int.
					Driver.RemoveCommandCode((int)CommandCodeId.BASS_UP_ON);
					Driver.RemoveCommandCode((int)CommandCodeId.BASS_DOWN_ON);

					ArrayList discreteList = new ArrayList();
					//remove all discrete bass commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// With bass off, both macro prefix families for bass are cleared, unlike
						// the discrete-only branch above.
						if (key.StartsWith("SET_OUTPUT_BASS") || key.StartsWith("OUTPUT_BASS_"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}
				}

				if(checkBox_Treble.Checked)
				{
					Driver.AddCapability("has_up_down_treble_control", "True");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.TREBLE_UP_ON, "Treble Up"), false);
					Driver.AddCommandCode(new CommandCode(CommandCodeId.TREBLE_DOWN_ON, "Treble Down"), false);

					// Treble follows the bass pattern: the SET_TREBLE macro is added only for tv,
					// plasma or projector drivers.
					if(checkBox_TrebleDescrete.Checked)
					{
						Driver.AddCapability("has_discrete_treble_control", "True");

						if (Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("plasma") || Driver.Proxies.Contains("projector"))
						{
							CommandCodeMacro setTrebleMacro = new CommandCodeMacro("SET_TREBLE");
							setTrebleMacro.DisplayName = MacroNames.GetDisplayName(setTrebleMacro.Name);
							Driver.AddCommandMacro(setTrebleMacro, false);
						}
					}
					else
					{
						Driver.RemoveCapability("has_discrete_treble_control");				
						Driver.RemoveCommandMacro("SET_TREBLE");

						ArrayList discreteList = new ArrayList();
						//remove all discrete treble commands for audio if they exist
						foreach (String key in Driver.CommandCodeMacros.Keys)
						{
							if (key.StartsWith("SET_OUTPUT_TREBLE"))
							{
								discreteList.Add(key);
							}
						}

						foreach (String keyToDelete in discreteList)
						{
							Driver.RemoveCommandMacro(keyToDelete);
						}
					}
				}
				else
				{
                    Driver.RemoveCapability("has_up_down_treble_control");
                    Driver.RemoveCapability("has_discrete_treble_control");
					Driver.RemoveCommandCode((int)CommandCodeId.TREBLE_UP_ON);
					Driver.RemoveCommandCode((int)CommandCodeId.TREBLE_DOWN_ON);
					// The order of removals differs from the bass branch, but each removal stands
					// alone, so the end state is the same.
					Driver.RemoveCommandMacro("SET_TREBLE");

					ArrayList discreteList = new ArrayList();
					//remove all discrete treble commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// Clears both SET_OUTPUT_TREBLE* and OUTPUT_TREBLE_* macros, mirroring the
						// bass branch.
						if (key.StartsWith("SET_OUTPUT_TREBLE") || key.StartsWith("OUTPUT_TREBLE_"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}
				}

				if(checkBox_Balance.Checked)
				{
					Driver.AddCapability("has_up_down_balance_control", "True");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.BALANCE_UP_ON, "Balance Up"), false);
					Driver.AddCommandCode(new CommandCode(CommandCodeId.BALANCE_DOWN_ON, "Balance Down"), false);

					if(checkBox_BalanceDescrete.Checked)
					{
						Driver.AddCapability("has_discrete_balance_control", "True");

						// The same proxy test as volume, bass and treble decides whether
						// SET_BALANCE is added.
						if (Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("plasma") || Driver.Proxies.Contains("projector"))
						{
							CommandCodeMacro setBalanceMacro = new CommandCodeMacro("SET_BALANCE");
							setBalanceMacro.DisplayName = MacroNames.GetDisplayName(setBalanceMacro.Name);
							Driver.AddCommandMacro(setBalanceMacro, false);
						}
					}
					else
					{
						Driver.RemoveCapability("has_discrete_balance_control");				
						Driver.RemoveCommandMacro("SET_BALANCE");

						ArrayList discreteList = new ArrayList();
						//remove all discrete balance commands for audio if they exist
						foreach (String key in Driver.CommandCodeMacros.Keys)
						{
							if (key.StartsWith("SET_OUTPUT_BALANCE"))
							{
								discreteList.Add(key);
							}
						}

						foreach (String keyToDelete in discreteList)
						{
							Driver.RemoveCommandMacro(keyToDelete);
						}
					}
				}
				else
				{
					Driver.RemoveCapability("has_up_down_balance_control");
					Driver.RemoveCapability("has_discrete_balance_control");
					Driver.RemoveCommandCode((int)CommandCodeId.BALANCE_UP_ON);
					Driver.RemoveCommandCode((int)CommandCodeId.BALANCE_DOWN_ON);
					Driver.RemoveCommandMacro("SET_BALANCE");

					ArrayList discreteList = new ArrayList();
					//remove all discrete balance commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// Balance-off clears both balance prefixes, as bass and treble do.
						if (key.StartsWith("SET_OUTPUT_BALANCE") || key.StartsWith("OUTPUT_BALANCE_"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}
				}

				if(checkBox_Loudness.Checked)
				{
                    // Loudness is a toggle rather than up/down, and it has no SET_ macro or proxy
                    // check. Its discrete form is a pair of explicit On and Off command codes.
                    Driver.AddCapability("has_toggle_loudness_control", "True");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.LOUDNESS_ON_OFF, "Loudness Toggle"), false);
		
					if (checkBox_LoudnessDescrete.Checked)
					{
                        Driver.AddCapability("has_discrete_loudness_control", "True");
						// Discrete loudness adds the On and Off codes alongside the toggle code,
						// which stays registered.
						Driver.AddCommandCode(new CommandCode(CommandCodeId.LOUDNESS_ON, "Loudness On"), false);
						Driver.AddCommandCode(new CommandCode(CommandCodeId.LOUDNESS_OFF, "Loudness Off"), false);
					}
					else
					{
                        Driver.RemoveCapability("has_discrete_loudness_control");				
						Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_ON);
						Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_OFF);

						ArrayList discreteList = new ArrayList();
						//remove all discrete Loudness commands for audio if they exist
						foreach (String key in Driver.CommandCodeMacros.Keys)
						{
							// Only the OUTPUT_LOUDNESS_ON and OUTPUT_LOUDNESS_OFF prefixes are
							// cleared here. Loudness-off below uses the wider OUTPUT_LOUDNESS_
							// prefix.
							if (key.StartsWith("OUTPUT_LOUDNESS_ON") || key.StartsWith("OUTPUT_LOUDNESS_OFF"))
							{
								discreteList.Add(key);
							}
						}

						foreach (String keyToDelete in discreteList)
						{
							Driver.RemoveCommandMacro(keyToDelete);
						}
					}
				}
				else
				{
					Driver.RemoveCapability("has_toggle_loudness_control");
					Driver.RemoveCapability("has_discrete_loudness_control");
					Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_ON_OFF);
					Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_ON);
					Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_OFF);

					ArrayList discreteList = new ArrayList();
					//remove all discrete Loudness commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// Any macro starting with OUTPUT_LOUDNESS_ is removed when loudness is
						// off.
						if (key.StartsWith("OUTPUT_LOUDNESS_"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}
				}

				if(checkBox_Mute.Checked)
				{
					// Mute mirrors loudness: a toggle code, plus separate On and Off codes when
					// the discrete box is checked.
					Driver.AddCapability("has_toggle_mute_control", "True");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.MUTE_ON_OFF, "Mute Toggle"), false);
		
					if (checkBox_MuteDescrete.Checked)
					{
						Driver.AddCapability("has_discrete_mute_control", "True");
						Driver.AddCommandCode(new CommandCode(CommandCodeId.MUTE_ON, "Mute On"), false);
						Driver.AddCommandCode(new CommandCode(CommandCodeId.MUTE_OFF, "Mute Off"), false);
					}
					else
					{
						Driver.RemoveCapability("has_discrete_mute_control");				
						Driver.RemoveCommandCode((int)CommandCodeId.MUTE_ON);
						Driver.RemoveCommandCode((int)CommandCodeId.MUTE_OFF);

						ArrayList discreteList = new ArrayList();
						//remove all discrete Mute commands for audio if they exist
						foreach (String key in Driver.CommandCodeMacros.Keys)
						{
							// With mute on but not discrete, only the OUTPUT_MUTE_ON and
							// OUTPUT_MUTE_OFF prefixes are cleared.
							if (key.StartsWith("OUTPUT_MUTE_ON") || key.StartsWith("OUTPUT_MUTE_OFF"))
							{
								discreteList.Add(key);
							}
						}

						foreach (String keyToDelete in discreteList)
						{
							Driver.RemoveCommandMacro(keyToDelete);
						}
					}
				}
				else
				{
					Driver.RemoveCapability("has_toggle_mute_control");
					Driver.RemoveCapability("has_discrete_mute_control");
					Driver.RemoveCommandCode((int)CommandCodeId.MUTE_ON);
					Driver.RemoveCommandCode((int)CommandCodeId.MUTE_OFF);
					Driver.RemoveCommandCode((int)CommandCodeId.MUTE_ON_OFF);

					ArrayList discreteList = new ArrayList();
					//remove all discrete Mute commands for audio if they exist
					foreach (String key in Driver.CommandCodeMacros.Keys)
					{
						// Has no trailing underscore, so every key beginning with OUTPUT_MUTE
						// matches, including both of the prefixes above.
						if (key.StartsWith("OUTPUT_MUTE"))
						{
							discreteList.Add(key);
						}
					}

					foreach (String keyToDelete in discreteList)
					{
						Driver.RemoveCommandMacro(keyToDelete);
					}
				}
			}
			else
			{
				// has_audio is written as "False" rather than removed. On the next display
				// OnBeforePageDisplayed finds the key and keeps the box unchecked, instead of
				// falling back to the proxy-based default.
				Driver.AddCapability("has_audio","False");
				Driver.RemoveCapability("has_up_down_volume_control");
				Driver.RemoveCapability("has_discrete_volume_control");
				Driver.RemoveCapability("has_up_down_bass_control");
				Driver.RemoveCapability("has_discrete_bass_control");
				Driver.RemoveCapability("has_up_down_treble_control");
				Driver.RemoveCapability("has_discrete_treble_control");
				Driver.RemoveCapability("has_up_down_balance_control");
				Driver.RemoveCapability("has_discrete_balance_control");
				Driver.RemoveCapability("has_toggle_loudness_control");
				Driver.RemoveCapability("has_discrete_loudness_control");
				Driver.RemoveCapability("has_toggle_mute_control");
				Driver.RemoveCapability("has_discrete_mute_control");
				// Removes every command code that any branch above can add, for all six controls.
				Driver.RemoveCommandCode((int)CommandCodeId.VOLUME_UP_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.VOLUME_DOWN_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.BASS_UP_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.BASS_DOWN_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.TREBLE_UP_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.TREBLE_DOWN_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.BALANCE_UP_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.BALANCE_DOWN_ON);
                Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_ON_OFF);
				Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.LOUDNESS_OFF);
				Driver.RemoveCommandCode((int)CommandCodeId.MUTE_ON);
				Driver.RemoveCommandCode((int)CommandCodeId.MUTE_OFF);
				Driver.RemoveCommandCode((int)CommandCodeId.MUTE_ON_OFF);
				// Only volume, bass, treble and balance have a SET_ macro; loudness and mute have
				// none.
				Driver.RemoveCommandMacro("SET_VOLUME");
				Driver.RemoveCommandMacro("SET_BASS");
				Driver.RemoveCommandMacro("SET_TREBLE");
				Driver.RemoveCommandMacro("SET_BALANCE");

				ArrayList discreteList = new ArrayList();
				//remove discrete audio commands for audio if they exist
				foreach (String key in Driver.CommandCodeMacros.Keys)
				{
					// The union of all prefixes used in the per-control branches, so turning audio
					// off leaves no audio macro behind.
					if (key.StartsWith("SET_OUTPUT_VOLUME") || key.StartsWith("SET_OUTPUT_BASS") || key.StartsWith("OUTPUT_BASS_") || key.StartsWith("SET_OUTPUT_TREBLE") || key.StartsWith("OUTPUT_TREBLE_") || key.StartsWith("SET_OUTPUT_BALANCE") || key.StartsWith("OUTPUT_BALANCE_") || key.StartsWith("OUTPUT_LOUDNESS_") || key.StartsWith("OUTPUT_MUTE"))
					{
						discreteList.Add(key);
					}
				}

				foreach (String keyToDelete in discreteList)
				{
					Driver.RemoveCommandMacro(keyToDelete);
				}			
			}
			// Returns true on every path; no selection on this page is rejected.
			return true;
		}
		#endregion
		
		#region checkbox events
		/// <summary>
		/// Sets Enabled before Checked on each box. Making a box true fires that box's own handler,
		/// which then enables and seeds its discrete box.
		/// </summary>
		private void checkBox_Audio_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox_Audio.Checked)
			{
				checkBox_volumeDescrete.Enabled = true;
				// A missing key means unchecked. Unlike the child handlers, this handler always
				// sets the value, so a stale state from an earlier visit is overwritten.
				if (Driver.HasCapability("has_discrete_volume_control"))
					checkBox_volumeDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_volume_control"));
				else
					checkBox_volumeDescrete.Checked = false;

				// If the stored value is "True", the change fires checkBox_Bass_CheckedChanged,
				// which enables BassDescrete and loads has_discrete_bass_control.
				checkBox_Bass.Enabled = true;
				if (Driver.HasCapability("has_up_down_bass_control"))
					checkBox_Bass.Checked = Boolean.Parse(Driver.GetCapability("has_up_down_bass_control"));
				else
					checkBox_Bass.Checked = false;

				checkBox_Treble.Enabled = true;
				if (Driver.HasCapability("has_up_down_treble_control"))
					checkBox_Treble.Checked = Boolean.Parse(Driver.GetCapability("has_up_down_treble_control"));
				else
					checkBox_Treble.Checked = false;
				
				checkBox_Balance.Enabled = true;
				if (Driver.HasCapability("has_up_down_balance_control"))
					checkBox_Balance.Checked = Boolean.Parse(Driver.GetCapability("has_up_down_balance_control"));
				else
					checkBox_Balance.Checked = false;

				checkBox_Loudness.Enabled = true;
				if (Driver.HasCapability("has_toggle_loudness_control"))
					checkBox_Loudness.Checked = Boolean.Parse(Driver.GetCapability("has_toggle_loudness_control"));
				else
					checkBox_Loudness.Checked = false;

				checkBox_Mute.Enabled = true;
				if (Driver.HasCapability("has_toggle_mute_control"))
					checkBox_Mute.Checked = Boolean.Parse(Driver.GetCapability("has_toggle_mute_control"));
				else
					checkBox_Mute.Checked = false;
			}
			else
			{
				// Unchecking each top-level box fires its handler, which also clears and disables
				// the matching discrete box. Turning Audio off therefore empties the whole tree.
				checkBox_volumeDescrete.Enabled = false;
				checkBox_volumeDescrete.Checked = false;

				checkBox_Bass.Enabled = false;
				checkBox_Bass.Checked = false;

				checkBox_Treble.Enabled = false;
				checkBox_Treble.Checked = false;

				checkBox_Balance.Enabled = false;
				checkBox_Balance.Checked = false;

				checkBox_Loudness.Enabled = false;
				checkBox_Loudness.Checked = false;

				checkBox_Mute.Enabled = false;
				checkBox_Mute.Checked = false;
			}
		}
		
		/// <summary>
		/// Runs both on user clicks and when the Audio handler sets Checked.
		/// </summary>
		private void checkBox_Bass_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_Bass.Checked)
			{
				checkBox_BassDescrete.Enabled = true;
				// If the driver has no discrete key, the box is left as it is. That is unchecked,
				// because the designer starts it unchecked and every uncheck path clears it.
				if (Driver.HasCapability("has_discrete_bass_control"))
				{
					checkBox_BassDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_bass_control"));
				}
			}
			else
			{
				// Cleared before being disabled, so a disabled box never carries a checked value
				// into OnValidateArguments.
				checkBox_BassDescrete.Checked = false;
				checkBox_BassDescrete.Enabled = false;
			}
		}
		
		private void checkBox_Treble_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_Treble.Checked)
			{
				// Same pattern as bass, using has_discrete_treble_control.
				checkBox_TrebleDescrete.Enabled = true;
				if (Driver.HasCapability("has_discrete_treble_control"))
				{
					checkBox_TrebleDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_treble_control"));
				}
			}
			else
			{
				checkBox_TrebleDescrete.Checked = false;
				checkBox_TrebleDescrete.Enabled = false;
			}
		}
		
		private void checkBox_Balance_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_Balance.Checked)
			{
				// Same pattern as bass, using has_discrete_balance_control.
				checkBox_BalanceDescrete.Enabled = true;
				if (Driver.HasCapability("has_discrete_balance_control"))
				{
					checkBox_BalanceDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_balance_control"));
				}
			}
			else
			{
				checkBox_BalanceDescrete.Checked = false;
				checkBox_BalanceDescrete.Enabled = false;
			}
		}
		
		private void checkBox_Loudness_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_Loudness.Checked)
			{
				checkBox_LoudnessDescrete.Enabled = true;
                // Seeds the discrete loudness box from has_discrete_loudness_control, the key name
                // that UpdateDriver writes for older drivers.
                if (Driver.HasCapability("has_discrete_loudness_control"))
				{
                    checkBox_LoudnessDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_loudness_control"));
				}
			}
			else
			{
				checkBox_LoudnessDescrete.Checked = false;
				checkBox_LoudnessDescrete.Enabled = false;
			}
		}
		
		private void checkBox_Mute_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_Mute.Checked)
			{
				checkBox_MuteDescrete.Enabled = true;
                // Same pattern, using has_discrete_mute_control.
                if (Driver.HasCapability("has_discrete_mute_control"))
				{
                    checkBox_MuteDescrete.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_mute_control"));
				}
			}
			else
			{
				checkBox_MuteDescrete.Checked = false;
				checkBox_MuteDescrete.Enabled = false;
			}
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Renames audio capabilities from older driver versions to their current keys.
		/// </summary>
		private void UpdateDriver()
		{
			// Each block migrates one legacy key: parse its value, remove it, and write it under
			// the current name. The value is normalised by Boolean.ToString, for example "true"
			// becomes "True". Because the parse comes before the remove, a value that is not a
			// boolean throws and leaves the old key in place.
			if(Driver.HasCapability("has_audio_control"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_audio_control"));
				Driver.RemoveCapability("has_audio_control");
				Driver.AddCapability("has_audio", val.ToString());
			}

			// After a successful run none of the old keys remain, so running this again on every
			// display changes nothing.
			if(Driver.HasCapability("has_discrete_volume"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_volume"));
				Driver.RemoveCapability("has_discrete_volume");
				Driver.AddCapability("has_discrete_volume_control", val.ToString());
			}
			if(Driver.HasCapability("has_up_down_volume"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_up_down_volume"));
				Driver.RemoveCapability("has_up_down_volume");
				Driver.AddCapability("has_up_down_volume_control", val.ToString());
			}
			if(Driver.HasCapability("has_discrete_bass"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_bass"));
				Driver.RemoveCapability("has_discrete_bass");
				Driver.AddCapability("has_discrete_bass_control", val.ToString());
			}
			if(Driver.HasCapability("has_up_down_bass"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_up_down_bass"));
				Driver.RemoveCapability("has_up_down_bass");
				Driver.AddCapability("has_up_down_bass_control", val.ToString());
			}
			if(Driver.HasCapability("has_discrete_treble"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_treble"));
				Driver.RemoveCapability("has_discrete_treble");
				Driver.AddCapability("has_discrete_treble_control", val.ToString());
			}
			if(Driver.HasCapability("has_up_down_treble"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_up_down_treble"));
				Driver.RemoveCapability("has_up_down_treble");
				Driver.AddCapability("has_up_down_treble_control", val.ToString());
			}
			if(Driver.HasCapability("has_discrete_balance"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_balance"));
				Driver.RemoveCapability("has_discrete_balance");
				Driver.AddCapability("has_discrete_balance_control", val.ToString());
			}
			if(Driver.HasCapability("has_up_down_balance"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_up_down_balance"));
				Driver.RemoveCapability("has_up_down_balance");
				Driver.AddCapability("has_up_down_balance_control", val.ToString());
			}
			// The loudness and mute keys move to the same _control names that the checkbox
			// handlers and OnValidateArguments read.
			if(Driver.HasCapability("has_discrete_loudness"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_loudness"));
				Driver.RemoveCapability("has_discrete_loudness");
                Driver.AddCapability("has_discrete_loudness_control", val.ToString());
			}
			if(Driver.HasCapability("has_toggle_loudness"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_toggle_loudness"));
				Driver.RemoveCapability("has_toggle_loudness");
				Driver.AddCapability("has_toggle_loudness_control", val.ToString());
			}
			if(Driver.HasCapability("has_toggle_mute"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_toggle_mute"));
				Driver.RemoveCapability("has_toggle_mute");
				Driver.AddCapability("has_toggle_mute_control", val.ToString());
			}
			// The last migration. Each block is independent, so the order of the blocks does not
			// affect the result.
			if(Driver.HasCapability("has_discrete_mute"))
			{
				Boolean val = Boolean.Parse(Driver.GetCapability("has_discrete_mute"));
				Driver.RemoveCapability("has_discrete_mute");
				Driver.AddCapability("has_discrete_mute_control", val.ToString());
			}
		}

		#endregion
	}
}
