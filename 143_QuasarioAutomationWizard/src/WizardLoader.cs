// Finds the wizard plug-ins of a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Quasario.AutomationWizard.Interfaces;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.AutomationWizard
{
	/// <summary>
	/// Loads the wizard plug-ins: every assembly (*.dll) of a folder, and in each one object of
	/// every public, non-abstract IWizardPlugin class with a constructor without parameters.
	/// </summary>
	public static class WizardLoader
	{
		private static readonly IConfiguredLogger logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The plug-ins of the folder, by file name and then by class name; none when the folder
		/// does not exist. An assembly that cannot be loaded, or a plug-in that cannot be made, is
		/// logged and skipped.
		/// </summary>
		public static List<IWizardPlugin> LoadPlugins(string path)
		{
			List<IWizardPlugin> plugins = new List<IWizardPlugin>();
			if (!Directory.Exists(path))
			{
				return plugins;
			}
			string[] files = Directory.GetFiles(path, "*.dll");
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
			{
				Type[] types;
				try
				{
					types = Assembly.LoadFrom(file).GetExportedTypes();
				}
				catch (Exception ex)
				{
					logger.Warn("Unable to load the wizard assembly " + file, ex);
					continue;
				}
				Array.Sort(types, delegate(Type a, Type b) { return string.CompareOrdinal(a.FullName, b.FullName); });
				foreach (Type type in types)
				{
					if (!type.IsClass || type.IsAbstract || !typeof(IWizardPlugin).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
					{
						continue;
					}
					try
					{
						plugins.Add((IWizardPlugin)Activator.CreateInstance(type));
					}
					catch (Exception ex)
					{
						logger.Warn("Unable to make the wizard " + type.FullName, ex);
					}
				}
			}
			return plugins;
		}
	}
}
