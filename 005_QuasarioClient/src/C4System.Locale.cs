// Stand-in for the online locale service (the language packages a controller can install): an online service that this build never reaches, so it answers as an unreachable service does, with no packages.
using System.Collections.Generic;
using System.Reflection;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client.LocaleWebService
{
	/// <summary>
	/// A language package for controllers, as the locale service lists it.
	/// </summary>
	public class LanguagePackage
	{
		/// <summary>
		/// The locale's name (e.g. en-us).
		/// </summary>
		public string Name = "";
		public string EnglishName = "";
		/// <summary>
		/// The package file (a .deb for controllers).
		/// </summary>
		public string FileName = "";
		/// <summary>
		/// How far the smaller touch screens support the language (lower is better).
		/// </summary>
		public int SR250SupportLevel;
	}
}

namespace Quasario.Client
{
	/// <summary>
	/// The language packages the online locale service offers for controllers.
	/// </summary>
	public partial class C4System
	{
		private static readonly IConfiguredLogger localeLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private List<LocaleWebService.LanguagePackage> m_controllerLanguages = new List<LocaleWebService.LanguagePackage>();

		/// <summary>
		/// The packages GetControllerLanguages read; empty before and when the service cannot be
		/// reached.
		/// </summary>
		public List<LocaleWebService.LanguagePackage> ControllerLanguages
		{
			get { return m_controllerLanguages; }
		}

		/// <summary>
		/// Asks the locale service for the controller language packages (ControllerLanguages).
		/// The service cannot be reached: the list stays empty.
		/// </summary>
		public void GetControllerLanguages()
		{
			localeLog.Warn("The locale service cannot be reached: no controller language packages");
			m_controllerLanguages = new List<LocaleWebService.LanguagePackage>();
		}
	}
}
