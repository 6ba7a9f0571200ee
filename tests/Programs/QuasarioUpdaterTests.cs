using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Tests.Support;
using Quasario.Updater;
using Xunit;

namespace Quasario.Tests.Programs
{
    public class QuasarioUpdaterTests
    {
        [Fact]
        public void InstallsTheUpdateManagerAndFinishesWhenTheControllerIsBackAfterItsRestart()
        {
            // The stand-in's system manager listens on 5800, the port the form asks first.
            using (var director = new DirectorStandIn())
            {
                string uuid = XDocument.Load(director.ProjectPath).Root.Element("directorinfo").Element("uuid").Value;
                string status = null, output = null;
                bool exitEnabled = false;
                var ui = new Thread(() =>
                {
                    using (var form = new UpdateForm { IPAddress = "127.0.0.1", UUID = uuid, AptURL = "http://127.0.0.1/apt" })
                    {
                        form.Show();
                        Control label = form.Controls.Find("m_statusLabel", true).Single();
                        DateTime deadline = DateTime.UtcNow.AddSeconds(60);
                        while (label.Text != "Update Manager Installed" && DateTime.UtcNow < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        status = label.Text;
                        output = form.Controls.Find("m_outputBox", true).Single().Text;
                        exitEnabled = form.Controls.Find("m_exitButton", true).Single().Enabled;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(90000), "the update form did not finish");

                Assert.Equal("Update Manager Installed", status);
                Assert.Contains("Setting up updatemanager (1.3.0)", output);
                Assert.True(exitEnabled);
                XElement sysman = XDocument.Load(director.ProjectPath).Root.Element("sysman");
                Assert.Equal("http://127.0.0.1/apt", sysman.Element("sources").Value);
                Assert.Equal("1.3.0", sysman.Element("packages").Elements("package").Single(p => p.Element("name").Value == "updatemanager").Element("version").Value);
            }
        }
    }
}
