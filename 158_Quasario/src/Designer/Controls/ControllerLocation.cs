// A Director the user has connected to, as kept in ControllerList.
namespace Quasario.Designer.Controls
{
	public class ControllerLocation
	{
		/// <summary>
		/// For the XML serializer.
		/// </summary>
		public ControllerLocation()
		{
		}

		public ControllerLocation(string name, string address)
		{
			Name = name;
			Address = address;
		}

		public string Name { get; set; } = string.Empty;

		/// <summary>Host name or IP address of the Director.</summary>
		public string Address { get; set; } = string.Empty;

		public override string ToString()
		{
			return string.IsNullOrEmpty(Address) ? Name : string.Format("{0} ({1})", Name, Address);
		}
	}
}
