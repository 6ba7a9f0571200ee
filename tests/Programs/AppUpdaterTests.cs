using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Programs
{
    public class AppUpdaterTests
    {
        private const string Feed =
            "<DriverEditors><DriverEditor301><Version>3.1.0.0</Version>" +
            "<Files>DriverEditorSetup.exe</Files></DriverEditor301></DriverEditors>";

        private const string FeedWithMissingReleaseNotes =
            "<DriverEditors><DriverEditor301><Version>3.1.0.0</Version><ReleaseNotes>notes.html</ReleaseNotes>" +
            "<Files>DriverEditorSetup.exe</Files></DriverEditor301></DriverEditors>";

        [Fact]
        public void SilentRunReadsTheFeedAndExitsOneOnlyWhenItsVersionIsNewer()
        {
            int requests = 0;
            int port;
            HttpListener listener = ServeFeed(Feed, out port, () => Interlocked.Increment(ref requests));
            try
            {
                RunUpdater(port, "3.0.5.0", 1);
                RunUpdater(port, "3.1.0.0", 0);
                RunUpdater(port, "3.2.0.0", 0);
                Assert.Equal(3, requests);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// The feed shows no release notes to scroll through (none named, or the named file is not served),
        /// so Upgrade! is enabled once the newer version is read.
        /// </summary>
        [Theory]
        [InlineData(Feed)]
        [InlineData(FeedWithMissingReleaseNotes)]
        public void UpgradeIsEnabledForANewerVersionWithoutReleaseNotesShown(string feed)
        {
            int port;
            HttpListener listener = ServeFeed(feed, out port, () => { });
            Type program = typeof(global::AppUpdater.AppUpdater).Assembly.GetType("AppUpdater.Program");
            program.GetField("HostURL").SetValue(null, "127.0.0.1:" + port);
            program.GetField("ProductVersion").SetValue(null, new Version("3.0.5.0"));
            try
            {
                using (var form = new global::AppUpdater.AppUpdater())
                {
                    form.Show();
                    var upgrade = (Button)Ui.Field(form, "upgradeButton");
                    Assert.True(Ui.Pump(() => upgrade.Enabled, 30000), "Upgrade! stays disabled");
                }
            }
            finally
            {
                listener.Close();
            }
        }

        private static HttpListener ServeFeed(string feed, out int port, Action served)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        byte[] body = context.Request.Url.AbsolutePath == "/DriverEditor.version"
                            ? Encoding.UTF8.GetBytes(feed) : new byte[0];
                        context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                        served();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            server.Start();
            return listener;
        }

        private static void RunUpdater(int port, string version, int expectedExitCode)
        {
            // CodeBase, not Location: the runner may shadow-copy the assembly away from its config and packages.
            string exe = new Uri(typeof(global::AppUpdater.AppUpdater).Assembly.CodeBase).LocalPath;
            string args = string.Format("product=DriverEditor url=127.0.0.1:{0} version={1} silent=true", port, version);
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)             {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            {
                string errors = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000), "AppUpdater did not exit");
                Assert.True(process.ExitCode == expectedExitCode, version + ": exit " + process.ExitCode + " " + errors);
            }
        }
    }
}
