/*
 * A single shared instance forwards font and controller queries to C4System.Instance and adds a
 * passthrough for creating loggers. Its private constructor means Instance is the only object of
 * this class.
 */
using System;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Common
{
	public class C4SystemHelper
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		public static IConfiguredLogger GetLogger(Type type)
		{
			return LogManager.GetLogger(type);
		}

		public static readonly C4SystemHelper Instance = new C4SystemHelper();

		private C4SystemHelper()
		{
			
		}

		public bool IsCharacterInFont(string fontname, char characterToCheck)
		{
			// The result comes entirely from the system font manager; no check is made here.
			return C4System.Instance.FontManager.IsCharacterInFont(fontname, characterToCheck);
		}

		public string ControllerIPAddress
		{
			get { return C4System.Instance.Controller.IPAddress; }
		}

		public bool IsControllerEmulated
		{
			get { return C4System.Instance.Controller.Emulated; }
		}
	}
}
