using System;
using System.Linq;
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
                using (var form = new UpdateForm { IPAddress = "127.0.0.1", UUID = uuid, AptURL = "http://127.0.0.1/apt" })
                {
                    form.Show();
                    Control label = form.Controls.Find("m_statusLabel", true).Single();
                    Ui.Pump(() => label.Text == "Update Manager Installed", 60000);
                    Assert.Equal("Update Manager Installed", label.Text);
                    Assert.Contains("Setting up updatemanager (1.3.0)", form.Controls.Find("m_outputBox", true).Single().Text);
                    Assert.True(form.Controls.Find("m_exitButton", true).Single().Enabled);
                }
                XElement sysman = XDocument.Load(director.ProjectPath).Root.Element("sysman");
                Assert.Equal("http://127.0.0.1/apt", sysman.Element("sources").Value);
                Assert.Equal("1.3.0", sysman.Element("packages").Elements("package").Single(p => p.Element("name").Value == "updatemanager").Element("version").Value);
            }
        }
    }
}
