using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Designer.Controls;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Tools
{
    public class DiagnosticsTests
    {
        [Fact]
        public void ToolsDeviceLogsLoadsTheNewestInstalledPagesAndConnectsThemToTheDirector()
        {
            // The diagnostics pages are installed under the user's application data; here a
            // folder of the test's own, with two versions of a page.
            string config = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                string pages = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Quasario\Diagnostics");
                foreach (string version in new[] { "version-7", "version-12" })
                {
                    Directory.CreateDirectory(Path.Combine(pages, version));
                    File.WriteAllText(Path.Combine(pages, version, "index.html"), "<html><body></body></html>");
                }

                using (var director = new DirectorStandIn())
                using (var form = new MainForm())
                {
                    try
                    {
                        // Connected as File > Connect to Director connects.
                        form.Show();
                        Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));
                        form.ExecuteCommand("Tools.DeviceLogs");
                        Form logs = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Quasario.Designer.Diagnostics.DeviceLogsForm");
                        try
                        {
                            WebBrowserControl browser = All(logs).OfType<WebBrowserControl>().Single();
                            string newest = Path.Combine(pages, "version-12", "index.html");
                            Assert.True(Pump(() => browser.Url == newest, 10000), "the newest pages are not loaded: " + browser.Url);
                            Assert.Equal("Device Logs", logs.Text);
                            // Once loaded, the pages are connected to the Director the client is on.
                            Assert.True(Pump(() => (string)Field(logs, "m_host") == "127.0.0.1", 10000), "the pages are not connected to the Director");
                        }
                        finally
                        {
                            logs.Close();
                        }
                    }
                    finally
                    {
                        C4System.Instance.Disconnect();
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                try { Directory.Delete(config, true); } catch (IOException) { }
            }
        }
    }
}
