using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Quasario.Tests.Support;
using UpdateMe;
using Xunit;

namespace Quasario.Tests.Programs
{
    /// <summary>
    /// UpdateMe with its installer's host out of reach, as it always is here.
    /// </summary>
    public class UpdateMeTests
    {
        [Fact]
        public void ItsErrorsAreShownOnTheWindowsThreadAndExitIsOffered()
        {
            var shown = new List<string>();
            var open = Application.OpenForms.Cast<Form>().ToList();
            using (var form = new MainForm("Missing.exe"))
            using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Answers each box as a user would, noting its caption and whether it is on the window's thread.
                answer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && !open.Contains(f)).ToList())
                    {
                        shown.Add((box.InvokeRequired ? "other thread: " : "") + box.Text);
                        box.Close();
                    }
                };
                answer.Start();
                form.Show();
                var exit = (Button)Ui.Field(form, "m_okButton");
                Assert.True(Ui.Pump(() => exit.Enabled, 60000), "Exit is never offered; boxes: " + string.Join(", ", shown));
                Assert.Equal(new[] { "Error", "Error" }, shown);
            }
        }

        [Fact]
        public void TheDownloadsFolderIsMadeBeforeTheInstallerIsFetched()
        {
            string home = Path.Combine(Path.GetTempPath(), "updateme-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string exe = new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath;
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" Missing.exe") { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            using (var process = Process.Start(info))
            {
                try
                {
                    Assert.True(Ui.Pump(() => Directory.Exists(Path.Combine(home, "Downloads")), 60000), "no Downloads folder in " + home);
                }
                finally
                {
                    if (!process.HasExited)
                        process.Kill();
                    Directory.Delete(home, true);
                }
            }
        }
    }
}
