/*
 * Starts the wizard host by reading command-line settings into static fields and loading plugins
 * from the Wizards folder. A loading form runs on a background task during this work. The
 * controller system is initialized and optionally connected, then either the selection form opens
 * or the named wizard runs directly. ProcessCommandLine must run first, because the loading form
 * reads WizardName and Connect reads Host and Password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.AutomationWizard.Interfaces;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Broker;

namespace Quasario.AutomationWizard
{
	static class Program
	{
		public static IConfiguredLogger logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		public static string WizardName = string.Empty;
		public static string Host = string.Empty;
		public static string Password = string.Empty;
		/// <summary>
		/// Keyed by each plugin's Name; filled by RefreshWizards and looked up by Main with the
		/// command-line wizard name.
		/// </summary>
		public static Dictionary<string, IWizardPlugin> Wizards = new Dictionary<string, IWizardPlugin>();

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Count() > 0)
			{
				// Parsed before anything reads WizardName, Host or Password.
				ProcessCommandLine(args);
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
			CancellationToken cancelToken = cancelTokenSource.Token;
			// The loading form pumps its own messages every 50 ms until the token is cancelled,
			// then closes and disposes itself.
			Task.Run(() =>
			{
				LoadingForm loadingForm = new LoadingForm(WizardName);
				loadingForm.Show();
				Application.DoEvents();
				while (!cancelToken.IsCancellationRequested)
				{
					Thread.Sleep(50);
					Application.DoEvents();
				}
				loadingForm.Close();
				loadingForm.Dispose();
			}, cancelTokenSource.Token);

			RefreshWizards();


			// Initialization runs only when no controller exists yet.
			if (C4System.Instance.Controller == null)
			{
				C4System.Instance.PreInitialize();
				C4System.Instance.Initialize();
				C4System.Instance.ApplicationVersion = new ControllerVersion(Application.ProductVersion);
				SetSystemDriversPath();
				Broker.Broker.Instance.Initialize();
				Broker.Broker.Instance.Certificate = FileManager.ComposerCert;
			}

			if (!C4System.Instance.Connected)
			{
				// A connection is attempted only when an ipaddress argument supplied a host.
				if (!string.IsNullOrEmpty(Host))
				{
					Connect(Host);
				}
			}

			// Ends the loading form's loop before any real UI appears.
			cancelTokenSource.Cancel();

			// Not connected or no wizard named falls back to the selection form; otherwise the
			// named wizard runs without a main form.
			if (!C4System.Instance.Connected || string.IsNullOrEmpty(WizardName))
			{
				Application.Run(new AutomationWizardForm());
			}
			else
			{
				try
				{
					// An unknown name throws KeyNotFoundException, shown as "not found"; anything
					// RunWizard itself throws gets the same message.
					Wizards[WizardName].RunWizard();
				}
				catch
				{
					MessageBox.Show(string.Format("The Wizard, {0}, is not found.", WizardName), "Wizard not found!",
						MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}

			cancelTokenSource.Dispose();
		}

		private static void SetSystemDriversPath()
		{
			foreach (C4DriversEntry driverpackage in C4System.Instance.InstalledComposerApplications.DriverPackages)
			{
				// Takes the first package whose major, minor and revision match the application
				// version; with no match SystemDriversPath keeps its prior value.
				if (driverpackage.DisplayVersion.CompareMajorMinorRevisionTo(C4System.Instance.ApplicationVersion) == 0)
				{
					FileManager.SystemDriversPath = driverpackage.InstallLocation;
					return;
				}
			}
		}

		public static void RefreshWizards()
		{
			Wizards.Clear();

			var wizards = WizardLoader.LoadPlugins(Path.Combine(Application.StartupPath, "Wizards"));

			// A duplicate Name makes Add throw, which ends the loop, so plugins after the first
			// duplicate are left out.
			try
			{
				foreach (var pluginObject in wizards)
				{
					Wizards.Add(pluginObject.Name, pluginObject);
				}
			}
			catch { };
		}

		private static void ProcessCommandLine(string[] args)
		{
			foreach (string arg in args)
			{
				// For example "ipaddress=host,pw" gives Host "host" and Password "pw";
				// "wizard=Name" sets WizardName. Keys ignore case, and unknown keys are skipped.
				var pair = arg.Split('=');
				switch (pair[0].ToLower())
				{
					case "ipaddress":
						{
							var hostPassword = pair[1].Split(',');
							Host = hostPassword[0];
							Password = hostPassword.Length > 1 ? hostPassword[1] : string.Empty;
						}
						break;
					case "wizard":
						WizardName = pair[1];
						break;
					default:
						break;
				}
			}
		}

		public static void Connect(string host)
		{
			if (C4System.Instance.Controller == null || !C4System.Instance.Connected)
			{
				ControllerQueryResult cqr = C4System.Instance.QueryAddress(host);
				// Uses the queried controller's version so SetSystemDriversPath picks the matching
				// driver package.
				C4System.Instance.ApplicationVersion = cqr.Version;
				SetSystemDriversPath();
				string defaultPassword = null;
				// The first try uses no password. Each SecurityException retries, first with the
				// command-line password, which is cleared so it is used once. After that it
				// prompts in a dialog until success or cancel.
				while (true)
				{
					try
					{
						if (!C4System.Instance.ConnectToController(host, 5021, string.Empty, true, defaultPassword))
						{
							MessageBox.Show(string.Format("Could not connect to a Director at {0}.", host), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						}

						C4System.Instance.IsRemoteController = Quasario.Client.Network.TapAdapter.IsOnNetwork(host);
						C4System.Instance.Controller.EnableEvents(true);
					}
					catch (System.Security.SecurityException)
					{
						// "Incorrect password" appears only once a password was actually tried.
						if (defaultPassword != null)
						{
							MessageBox.Show(string.Format("Incorrect password for {0}.", host), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}

						if (!string.IsNullOrEmpty(Program.Password))
						{
							defaultPassword = Password;
							Program.Password = string.Empty;
							continue;
						}

						var dlg = new EnterPasswordDialog();
						dlg.Text = "Enter System Password";
						dlg.LabelText = string.Format("Enter the system password for {0}", host);

						if (dlg.ShowDialog() == DialogResult.OK)
						{
							defaultPassword = dlg.Password;
						}
						else
						{
							break;
						}
						continue;
					}
					// Reached only after a successful connection.
					break;
				}
			}
		}
	}
}
