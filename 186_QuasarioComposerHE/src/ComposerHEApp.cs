/*
 * Starts the designer desktop process. It initializes the client system and feature flags,
 * registers a mutex, configures logging, and hooks the thread-exception and exit handlers. It then
 * puts the install folder read from the registry at the front of the process PATH. The main form
 * runs only if the subscription check passes. Remote access and both discovery services are
 * stopped whether or not the form ran.
 */
#region Using Directives
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Managers;
using Quasario.Designer;
using Quasario.SubscriptionServices;
#endregion

namespace Quasario.ComposerHE
{
    public class ComposerHEApp : Quasario.Designer.DesignerApp
    {
        [STAThread]
        private static void Main()
        {
            Quasario.Client.C4System.Instance.PreInitialize();
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureFlag(LogManager.GetLogger(typeof(ComposerHEApp))));

            MutexManager.AddMutex(C4Application.C4ComposerPro, null);

            LogManager.Configure();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_Exit);

            FileVersionInfo appInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            // The version parts are joined with no separators, so product 2.10.3 gives "2103" as
            // part of the registry key name.
            string appVer = String.Format("{0}{1}{2}", appInfo.ProductMajorPart, appInfo.ProductMinorPart, appInfo.ProductBuildPart);

            // Looks in the 32-bit-on-64-bit registry view first and falls back to the native path
            // only when that key is missing.
            RegistryKey ro = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Quasario\" + "ComposerPro" + appVer);
            if (ro == null)
                ro = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quasario\" + "ComposerPro" + appVer);
            if (ro != null)
            {
                String installPath = (String)ro.GetValue("AppPath");
                if (installPath != null)
                {
                    String path = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                    // The install path goes first in PATH, so its folder is searched before any
                    // earlier entries.
                    path = installPath + ";" + path;
                    Environment.SetEnvironmentVariable("PATH", path, EnvironmentVariableTarget.Process);
                }
            }

            if (Subscription.VerifySubscription(ActivationService.ProductType.Pro))
            {
                m_mainForm = new MainForm();
                Application.Run(m_mainForm);
            }

            // Reached after Application.Run returns, or right away when verification fails.
            RemoteAccess.RemoteAccess.Instance.Disconnect();
            SSDP.Stop();
            SDDP.Stop();
        }
    }
}
