/*
 * Describes a serial-controlled receiver driver whose configuration is three independent choices:
 * how surround, volume and audio/video input are selected. Each choice is held as one Capability
 * value. The wizard's ModelPage reads and writes those values through the Surround, Volume and
 * Input properties. OnSaveConfigData stores each value as a capability flag named after it, and
 * OnLoadConfigData rebuilds the values by testing which flags are present.
 */
using System.Windows.Forms;
using System.Xml;
using Quasario;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace receiver_ip_ralralix_avr
{
	/// <summary>
	/// Member names double as configuration keys, because ToString on an enum value yields its
	/// name, e.g. Capability.has_fixed_volume becomes "has_fixed_volume"; renaming a member changes
	/// the key that save writes and load looks for.
	/// </summary>
	public enum Capability
	{
		power_management_method,
		power_command_delay,
		power_delay,
		power_control,
		power_macro,

		has_discrete_surround_select,
		has_macro_surround_select,
		has_fixed_surround,

		has_discrete_volume_select,
		has_macro_volume_select,
		has_volume_up_down,
		has_fixed_volume,

		has_discrete_input_select,
		has_macro_input_select,
		has_toad_input_select,
		has_fixed_input
	}

	enum ProxyConnection
	{
		RECEIVER = 5001
	}

	enum ControlConnection
	{
		RS_232 = 1
	}

	enum IR
	{
		INPUT_TOGGLE    = 30, 

        POWER_ON        = 101,
        POWER_OFF       = 102,
        POWER_TOGGLE    = 103,

        VOLUME_UP       = 106,
        VOLUME_DOWN     = 107,

        PULSE_SUR_UP    = 125,
        PULSE_SUR_DOWN  = 126
	};

	enum Macro
	{
		SET_INPUT = 1,
		SET_VOLUME = 2,
		SET_SURROUND = 3,
		POWER_ON = 4,
		POWER_OFF = 5
	};

	public class Driver : Quasario.Common.Driver.ProtocolBase
	{
		/// <summary>
		/// Starting values, kept until OnLoadConfigData or the ModelPage overwrites them.
		/// </summary>
		private Capability m_surround	 = Capability.has_macro_surround_select;
		private Capability m_volume		 = Capability.has_fixed_volume;
		private Capability m_input	 = Capability.has_discrete_input_select;

		/// <summary>
		/// Registers two connections whose ids are the enum values cast to int, 5001 for the
		/// receiver and 1 for the serial port.
		/// </summary>
		public Driver() : base( "id_receiver_ip_ralralix_avr", "receiver_ip_ralralix_avr", "receiver" )
		{
			Connections.Add( new DriverConnection( (int) ProxyConnection.RECEIVER, "Receiver", 2, false, "RECEIVER") );
			Connections.Add( new DriverConnection( (int) ControlConnection.RS_232, "Serial 232", 1, true, "RS_232") );
		}
		#region Wizard
		/// <summary>
		/// Pages are added in display order; ModelPage is the page that edits Surround, Volume and
		/// Input.
		/// </summary>
		protected override Form OnGetWizardForm() 
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled Home Theater Receiver");
			wizard.AddPage( new InfoWizardPage(this, "Information") );
			wizard.AddPage( new ModelPage(this, "Model Options") );
			wizard.AddPage( new PMMethodWizardPage(this, "PowerManagement") );
			wizard.AddPage( new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true) );
			wizard.AddPage( new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false) );
			return wizard;
		}

		#endregion

		/// <summary>
		/// Writes exactly one flag per group, named after the current value, e.g. Surround =
		/// has_fixed_surround writes "has_fixed_surround" = "True", then lets the base class write
		/// the rest.
		/// </summary>
		protected override void OnSaveConfigData( XmlWriter writer )
		{
			base.AddCapability( Surround.ToString(), bool.TrueString);
			base.AddCapability( Volume.ToString(), bool.TrueString);
			base.AddCapability( Input.ToString(), bool.TrueString);
			base.OnSaveConfigData(writer);
		}


		/// <summary>
		/// A group's value is chosen by whether its key is present (non-null), tested in a fixed
		/// order so that the first present key wins.
		/// </summary>
		protected override void OnLoadConfigData( XmlNode node )
		{
			if (this[Capability.has_macro_surround_select.ToString()] != null)
			{
				Surround = Capability.has_macro_surround_select;
			}
			else if (this[Capability.has_fixed_surround.ToString()] != null)
			{
				Surround = Capability.has_fixed_surround;
			}
			else
			{
				Surround = Capability.has_discrete_surround_select;
			}

      // Volume has no final else: if none of the four volume keys is present, Volume keeps its
      // current value. has_volume_up_down is tested in a separate if, so it overrides any earlier
      // volume match.
      if (this[Capability.has_discrete_volume_select.ToString()] != null)
      {
          Volume = Capability.has_discrete_volume_select;
      }
      else if (this[Capability.has_macro_volume_select.ToString()] != null)
			{
				Volume = Capability.has_macro_volume_select;
			}
			else if (this[Capability.has_fixed_volume.ToString()] != null)
			{
				Volume = Capability.has_fixed_volume;
			}
      if (this[Capability.has_volume_up_down.ToString()] != null)
      {
          Volume = Capability.has_volume_up_down;
      }

      // Precedence is macro, then toad, then fixed, with discrete as the fallback; if both macro
      // and fixed keys exist, macro is chosen.
      if (this[Capability.has_macro_input_select.ToString()] != null)
      {
          Input = Capability.has_macro_input_select;
      }
      else if (this[Capability.has_toad_input_select.ToString()] != null)
      {
          Input = Capability.has_toad_input_select;
      }
      else if (this[Capability.has_fixed_input.ToString()] != null)
      {
          Input = Capability.has_fixed_input;
      }
      else
      {
          Input = Capability.has_discrete_input_select;
      }

			// The base load runs only after the three groups have been resolved.
			base.OnLoadConfigData(node);
		}

		/// <summary>
		/// Plain accessors, shared with ModelPage, which sets them directly.
		/// </summary>
		public Capability Surround
		{
			get { return m_surround;}
			set { m_surround = value;}
		}

		public Capability Volume
		{
			get { return m_volume;}
			set { m_volume = value;}
		}

		public Capability Input
		{
			get { return m_input;}
			set { m_input = value;}
		}
	}
}
