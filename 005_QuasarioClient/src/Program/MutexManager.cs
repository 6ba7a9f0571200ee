using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The programs that mark themselves running with a named mutex.
	/// </summary>
	public enum C4Application
	{
		C4ComposerPro
	}

	/// <summary>
	/// The named mutexes that tell other programs (installers, updaters) which programs run.
	/// A mutex is held until the program ends.
	/// </summary>
	public static class MutexManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static readonly Dictionary<string, Mutex> s_mutexes = new Dictionary<string, Mutex>();

		/// <summary>
		/// Takes the program's named mutex ("Quasario_" and the program's name, with the suffix
		/// when given). True when no other running program holds it.
		/// </summary>
		public static bool AddMutex(C4Application application, object suffix)
		{
			string name = "Quasario_" + application + (suffix != null ? "_" + suffix : "");
			lock (s_mutexes)
			{
				if (s_mutexes.ContainsKey(name))
				{
					return true;
				}
				try
				{
					bool createdNew;
					Mutex mutex = new Mutex(true, name, out createdNew);
					s_mutexes[name] = mutex;
					if (!createdNew)
					{
						log.InfoFormat("Another running program holds the mutex {0}", name);
					}
					return createdNew;
				}
				catch (Exception ex)
				{
					log.Warn("Unable to take the mutex " + name, ex);
					return false;
				}
			}
		}
	}
}
