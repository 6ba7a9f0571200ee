using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Quasario.Tests.Programs
{
    public class AppUpdaterTests
    {
        private const string Feed =
            "<DriverEditors><DriverEditor301><Version>3.1.0.0</Version>" +
            "<Files>DriverEditorSetup.exe</Files></DriverEditor301></DriverEditors>";

        [Fact]
        public void SilentRunReadsTheFeedAndExitsOneOnlyWhenItsVersionIsNewer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            int requests = 0;
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        byte[] body = context.Request.Url.AbsolutePath == "/DriverEditor.version"
                            ? Encoding.UTF8.GetBytes(Feed) : new byte[0];
                        context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                        Interlocked.Increment(ref requests);
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            server.Start();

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
