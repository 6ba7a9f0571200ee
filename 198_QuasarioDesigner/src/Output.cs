using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Quasario.Designer
{
    //This class exists solely to expose the controller window
    //  so it can determine which port it opened.
    internal class PortWindow : NativeWindow
    {
        /// <summary>
        /// The emulated controller sends this message to the handle passed in /EMULATE, with its
        /// chosen port in LParam.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1025)
            {
                DesignerApp.m_controllerPort = m.LParam.ToInt32();
                // Destroying the handle makes IsWindow return 0, which is what ends the wait loop
                // in StartController.
                DestroyHandle();                
            }
            base.WndProc(ref m);
        }
    }

    public class DesignerApp
    {
        private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = Quasario.Client.Logger.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected static DesignerForm m_mainForm = null;
        private static Process m_controllerProcess = null;
        private static Process m_brokerProcess = null;
        private static PortWindow m_window = null;
        private static System.IO.StreamWriter m_brokerLogStream = null;
        public static int m_controllerPort = 0;
        private static bool m_Cancel = false;

        static DesignerApp()
        {
            Divelements.WizardFramework.Wizard.ActivateProduct("<WIZARD_ACTIVATION_CODE>");
        }

        protected static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Shuts down the browser factory before the exception is reported or the application
            // exits.
            Application_Exit(sender, new System.EventArgs());
            if (m_mainForm != null)
            {
                m_mainForm.OnUnhandledException(e.Exception);
            }
            else
            {
                Quasario.Telemetry.Collector.RecordCrash(e.Exception);
                MessageBox.Show(e.Exception.Message);
                Application.Exit();
            }
        }

        protected static void Application_Exit(object sender, System.EventArgs args)
        {
            Quasario.Designer.Controls.BrowserFactory.Shutdown();
        }
        protected static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            System.Exception ex = e.ExceptionObject as System.Exception;

            // When the main form exists and the runtime is terminating, the exception goes to
            // OnUnhandledException instead of the collector here. Every other case is recorded.
            if (ex == null || m_mainForm == null || !e.IsTerminating)
            {
                Quasario.Telemetry.Collector.RecordCrash(ex);
            }

            if (ex != null)
            {
                if (m_mainForm != null)
                {
                    if (e.IsTerminating)
                    {
                        m_mainForm.OnUnhandledException(ex);
                    }
                    else
                    {
                        log.Error("A thread terminated due to a non-fatal unhandled exception.", ex);
                    }
                }
                else
                {
                    MessageBox.Show(ex.Message);
                    Application.Exit();
                }
            }
            else
            {
                //while all of the above works for exceptions that inherit from .Exception
                //  it seems odd that many of our requirements are throwing objects that
                //  don't inherit from .Exception.
                //The following was added as a catch-all to catch and report what throws unhandled
                //  exceptions, so they can be eliminated.  Although with analysis, one may decide
                //  not to do this for objects like System.String, System.Int, etc.
                log.Fatal("Composer caught an unhandled exception that didn't inherit from Exception.\nObject = " + e.ExceptionObject.ToString());
                Application.Exit();
            }
        }

        /// <summary>
        /// Kills every process with this name whose module named name.exe has no .pdb file beside
        /// it and, when a folder is given, lies in that folder. Processes with a .pdb next to the
        /// executable are left running.
        /// </summary>
        public static void KillProcess(string name, string folder = null)
        {
            System.Diagnostics.FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);

            foreach (Process proc in Process.GetProcessesByName(name))
            {
                try
                {
                    foreach (ProcessModule module in proc.Modules)
                    {
                        string pdb = System.IO.Path.ChangeExtension(module.FileName, "pdb");
                        if (module.ModuleName == name + ".exe" && !System.IO.File.Exists(pdb)
                            && (folder == null || string.Equals(System.IO.Path.GetDirectoryName(module.FileName), folder, StringComparison.OrdinalIgnoreCase)))
                        {
                            proc.Kill();
                            break;
                        }
                    }
                }
                catch (OutOfMemoryException oex)
                {
                    Process proc2 = Process.GetCurrentProcess();
                    log.ErrorFormat("Private Memory size: {0}", proc2.PrivateMemorySize64.ToString());
                    log.ErrorFormat("Virtual Memory size: {0}", proc2.VirtualMemorySize64.ToString());
                    log.ErrorFormat("Working Set size: {0}", proc2.WorkingSet64.ToString());
                    log.ErrorFormat("Peak Working Set size: {0}", proc2.PeakWorkingSet64.ToString());
                    log.ErrorFormat("Peak Virtual Working Set size: {0}", proc2.PeakVirtualMemorySize64.ToString());
                    log.ErrorFormat("Nonpaged System Memory size: {0}", proc2.NonpagedSystemMemorySize64.ToString());
                    log.ErrorFormat("Max Handle Count: {0}", proc2.HandleCount.ToString());
                    log.Error(oex);
                }
                catch (System.ComponentModel.Win32Exception w32ex)
                {
                    log.ErrorFormat("{0}", w32ex.Message);
                }
            }
        }

        public static bool CancelLoading
        {
            get { return m_Cancel; }
            // Setting true stops the controller and broker and disconnects the client. Setting
            // false only clears the flag.
            set
            {
                m_Cancel = value;
                if (value == true)
                {
                    StopController();
                    StopBrokerServer();
                    Quasario.Client.C4System.Instance.Disconnect();
                }
            }
        }
        public static int StartController()
        {
            //The controller system has been having problems restarting
            //"without error", so let's kill it off if it exists, and then
            //start it back up.
            if (m_controllerProcess != null)
            {
                // The one-second pause gives the killed process time to go away before a new one
                // starts.
                StopController();
                System.Threading.Thread.Sleep(1000);
            }

            int ret;
            try
            {
                log.Info("Starting emulated controller.");
                m_window = new PortWindow();

                //Let the controller know what window (handle) to report its port to.

                //Need to setup a control class to sink the message, and then
                //we will find out what port the controller has chosen.
                CreateParams cp = new CreateParams();
                // With no parent and no style bits, this is a hidden top-level window used only to
                // receive the port message.
                cp.Parent = System.IntPtr.Zero;
                m_window.CreateHandle(cp);

                string str_handle = m_window.Handle.ToString();

                KillProcess("Director"); //Kill any director processes we may have accidentally left behind.

                ProcessStartInfo startInfo = new ProcessStartInfo(System.IO.Path.Combine(Quasario.Client.FileManager.ControllerLocation, "Director.exe"));
                // The handle goes to the controller as a decimal number, the form IntPtr.ToString
                // produces.
                startInfo.Arguments = string.Format("/EMULATE:{0}", str_handle);
                startInfo.WorkingDirectory = Quasario.Client.FileManager.ControllerLocation;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;


                Process p = new Process();
                p.StartInfo = startInfo;
                p.EnableRaisingEvents = true;

                p.Exited += new EventHandler(m_controllerProcess_Exited);
                p.Start();

                m_controllerProcess = p;

                // Polls once a second until the port message destroys the window, loading is
                // cancelled, or the controller exits. DoEvents is what lets PortWindow receive the
                // message on this thread while it waits.
                while (IsWindow(m_window.Handle) != 0)
                {
                    if (m_Cancel == true)
                        break;
                    System.Threading.Thread.Sleep(1000);
                    if (m_controllerProcess.HasExited)
                    {
                        // If the controller died before reporting, the caller gets 0 instead of a
                        // port.
                        m_controllerPort = 0;
                        break;
                    }
                    Application.DoEvents();
                }
                ret = m_controllerPort;
            }
            catch (System.Exception ex)
            {
                log.Error("Unable to start emulated controller", ex);
                throw;
            }
            return ret;
        }

        private static void m_controllerProcess_Exited(object sender, System.EventArgs e)
        {
            try
            {
                if (m_controllerProcess != null &&
                    m_controllerProcess.ExitCode != 0)
                {
                    log.Info("Director has exited unexpectedly!");
                }
            }
            catch { } //just sink it, failing on an unexpected Process Exit is bad.
        }

        public static void StopController()
        {
            if (m_controllerProcess != null)
            {
                if (!m_controllerProcess.HasExited)
                {
                    log.Info("Stopping emulated controller.");
                    m_controllerProcess.Kill();
                }
                // Clearing the field means the next StartController skips the stop-and-wait step.
                m_controllerProcess = null;
            }
        }

        public static bool StartBrokerServer(string version)
        {
            //The broker has been having problems restarting
            //"without error", so let's kill it off if it exists, and then
            //start it back up.
            if (m_brokerProcess != null)
            {
                StopBrokerServer();
                System.Threading.Thread.Sleep(1000);
            }

            try
            {
                log.Info("Starting Broker Server.");

                KillProcess("node", Quasario.Client.FileManager.BrokerLocation);

                string strLogFile = System.IO.Path.Combine(Quasario.Client.FileManager.VirtualLogLocation, "broker.log");
                // The previous stream is closed first so its open handle does not block deleting
                // the file. File.Delete does not throw if the file is missing.
                if (m_brokerLogStream != null)
                {
                    m_brokerLogStream.Close();
                }
                // Each start begins a fresh broker.log and drops the earlier output.
                System.IO.File.Delete(strLogFile);
                m_brokerLogStream = System.IO.File.AppendText(strLogFile);
                m_brokerLogStream.Flush();

                ProcessStartInfo startInfo = new ProcessStartInfo(System.IO.Path.Combine(Quasario.Client.FileManager.BrokerLocation, "node.exe"));
                // The broker uses m_controllerPort, so StartController has to have reported a port
                // first. Otherwise 0 is passed.
                startInfo.Arguments = string.Format("broker.js --ip 127.0.0.1 --port {0} --appdataBrokerPath \"{1}\" --APPDATA \"\""
                    , m_controllerPort, System.IO.Path.Combine(Quasario.Client.FileManager.GetApplicationPath(), string.Format("Quasario\\{0}", version)));
                startInfo.WorkingDirectory = Quasario.Client.FileManager.BrokerLocation;

                //To write process output to a stream, the parent's UseShellExecute property must be false
                //and the associated processes' RedirectStandardOutput property must be true
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;

                m_brokerProcess = new Process();
                m_brokerProcess.StartInfo = startInfo;

                m_brokerProcess.Exited += new EventHandler(process_Exited);
                m_brokerProcess.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
                m_brokerProcess.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);

                if (m_brokerProcess.Start())
                {
                    // Asynchronous reads may only begin after Start. Both streams are drained so
                    // the broker cannot block on a full pipe.
                    m_brokerProcess.BeginOutputReadLine();
                    m_brokerProcess.BeginErrorReadLine();
                    // Wait until server is running
                    int timeout = 10;
                    // This is a fixed wait of up to 10 one-second steps, 10 seconds in all, unless
                    // cancelled. Nothing here checks whether the broker is actually listening.
                    while (timeout-- > 0)
                    {
                        if (m_Cancel == true)
                            break;
                        System.Threading.Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error("Unable to start Broker Server.", ex);
                return false;
            }

            return true;
        }

        private static void process_Exited(object sender, System.EventArgs e)
        {
            try
            {
                if (m_brokerProcess.ExitCode != 0)
                {
                    log.Info("Broker has exited unexpectedly!");
                }
                if (m_brokerLogStream != null)
                {
                    m_brokerLogStream.Flush();
                    m_brokerLogStream.Close();
                    m_brokerLogStream = null;
                }
            }
            catch { } //just sink it, failing on an unexpected Process Exit is bad.
        }

        private static void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data marks the end of that stream.
            if (string.IsNullOrEmpty(e.Data))
                return;

            // These handlers run on a background thread and can race with StopBrokerServer or
            // process_Exited closing the stream. Lines that arrive after the close are dropped by
            // the catch.
            try
            {
                m_brokerLogStream.WriteLine(e.Data);
                m_brokerLogStream.Flush();
            }
            catch { }
        }


        private static void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Data))
                return;

            try
            {
                m_brokerLogStream.WriteLine(e.Data);
                m_brokerLogStream.Flush();
            }
            catch { }
        }

        public static void StopBrokerServer()
        {
            if (m_brokerProcess != null)
            {
                if (!m_brokerProcess.HasExited)
                {
                    log.Info("Stopping Broker Server.");
                    // Kill does not wait for the process to exit. The log stream is closed right
                    // after, so any late output is lost.
                    m_brokerProcess.Kill();
                }
                m_brokerProcess = null;
            }

            try
            {
                if (m_brokerLogStream != null)
                {
                    m_brokerLogStream.Flush();
                    m_brokerLogStream.Close();
                    m_brokerLogStream = null;
                }
            }
            catch { }
        }

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int IsWindow(System.IntPtr hwnd);
    } //	End of class
} //	End of namespace
