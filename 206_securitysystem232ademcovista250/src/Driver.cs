// The security panel's driver as its properties page sees it, a Lua driver (luagen's Driver) whose
// page is this assembly. What the device reports for the page arrives as a command named after the
// Event, with a Value parameter.
using System;
using Quasario.Common.Driver;

namespace securitysystem_232_ademco_vista250
{
	public class Driver : lua_gen.Driver
	{
		/// <summary>
		/// The page's decoded and raw debug texts, kept so that reopening the page shows them.
		/// </summary>
		public string m_decodedtext = "";
		public string m_propDebugText = "";

		public event EventHandlerEvent OnEvent;

		public Driver()
		{
			OnCustomDataFromDriver += Driver_OnCustomDataFromDriver;
		}

		public int NumZones { get; private set; }

		public string DebugText
		{
			get { return m_propDebugText; }
		}

		public bool DebugOn { get; private set; }

		private void Driver_OnCustomDataFromDriver(DriverCommand command)
		{
			Event e;
			if (!Enum.TryParse(command.Name, out e))
				return;
			DriverParameter value = command.GetParameter("Value");
			string val = value != null ? value.Value : "";
			switch (e)
			{
				case Event.NumZones:
					int zones;
					if (int.TryParse(val, out zones))
						NumZones = zones;
					break;
				case Event.DebugText:
					m_propDebugText = val;
					DebugOn = true;
					break;
				case Event.SerialDebug:
					DebugOn = val != "0";
					break;
			}
			if (OnEvent != null)
				OnEvent(e, val);
		}
	}
}
