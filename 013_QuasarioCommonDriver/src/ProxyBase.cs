// ProxyBase, the base of proxy drivers (TV, light, receiver ...).
using Quasario.Common;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Base of proxy drivers: the device as the installer programs it, independent of the
	/// protocol that talks to the hardware. Adds the display update event that the proxy's pages
	/// listen to.
	/// </summary>
	public class ProxyBase : DriverBase
	{
		/// <summary>
		/// Raised (from any thread) when the proxy's state changed and pages should redraw.
		/// </summary>
		public event UpdateDisplayHandler UpdateDisplay;

		private DriverBase m_protocol;
		private int m_pseudoProxyIndex;

		public ProxyBase(string DriverID, string Control)
			: base(DriverID, Control, Control)
		{
		}

		public ProxyBase(string DriverID, string Control, string ServiceType)
			: base(DriverID, Control, ServiceType)
		{
		}

		/// <summary>
		/// The driver that talks to the hardware for this proxy; the proxy itself unless one was
		/// set.
		/// </summary>
		public DriverBase Protocol
		{
			get { return m_protocol ?? this; }
			set { m_protocol = value; }
		}

		/// <summary>
		/// Position of this proxy among the proxies of its protocol driver, 0 for the first.
		/// </summary>
		public int PseudoProxyIndex
		{
			get { return m_pseudoProxyIndex; }
			set { m_pseudoProxyIndex = value; }
		}

		/// <summary>
		/// Tells the pages to redraw.
		/// </summary>
		protected void DoUpdateDisplay()
		{
			UpdateDisplayHandler handler = UpdateDisplay;
			if (handler != null)
				handler();
		}
	}
}
