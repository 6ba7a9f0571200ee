using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.AutomationWizard;
using Quasario.AutomationWizard.Interfaces;
using Quasario.Client;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Programs
{
    public class AutomationWizardTests
    {
        private static string Bin
        {
            get { return Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath); }
        }

        [Fact]
        public void FindsTheMigrationPlugInInTheWizardsFolderAndListsIt()
        {
            // As Program.RefreshWizards does, from <program folder>/Wizards.
            IWizardPlugin migration = WizardLoader.LoadPlugins(Path.Combine(Bin, "Wizards")).Single(p => p.Name == "Controller Migration Wizard");
            Assert.False(migration.AllowRemoteExecute);
            Assert.Equal("Wizards", Path.GetFileName(Path.GetDirectoryName(migration.GetType().Assembly.Location)));

            var wizards = (System.Collections.Generic.Dictionary<string, IWizardPlugin>)typeof(AutomationWizardForm).Assembly
                .GetType("Quasario.AutomationWizard.Program").GetField("Wizards").GetValue(null);
            wizards.Clear();
            wizards.Add(migration.Name, migration);
            C4System.Instance.IsRemoteController = true;
            try
            {
                using (var form = new AutomationWizardForm())
                {
                    form.Show();
                    Assert.True(Pump(() => All(form).OfType<WizardItem>().Any(), 5000), "the wizard was not listed");
                    WizardItem item = All(form).OfType<WizardItem>().Single();
                    Assert.Equal("Controller Migration Wizard", All(item).Single(c => c.Name == "nameLabel").Text);
                    Assert.Equal(migration.Description, All(item).Single(c => c.Name == "descriptionLabel").Text);
                    // Not allowed over a remote connection: the item warns.
                    Assert.True(All(item).Single(c => c.Name == "label2").Visible);
                    // The launched wizard takes its bounds from the list's window.
                    Assert.Same(form, item.Parent.Parent);
                }
            }
            finally
            {
                C4System.Instance.IsRemoteController = false;
                wizards.Clear();
            }
        }

        [Fact]
        public void MigratesAControllerToAnotherModelAndCarriesItsConnectionOver()
        {
            using (var director = new DirectorStandIn())
            {
                // The HC-800 (1036) drives the Fujitsu TV's serial input (1081, binding 1).
                Assert.Contains("result=\"1\"", director.Send("Bind", "providerdeviceid", "1036", "providerbinding", "3001",
                    "consumerdeviceid", "1081", "consumerbinding", "1", "class", "RS_232"));
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    IWizardPlugin migration = WizardLoader.LoadPlugins(Path.Combine(Bin, "Wizards")).Single(p => p.Name == "Controller Migration Wizard");
                    Type formType = migration.GetType().Assembly.GetType("Quasario.Wizard_ControllerMigration.WizardForm", true);
                    using (var form = (Form)Activator.CreateInstance(formType))
                    {
                        form.Show();
                        var next = (Button)Field(Field(form, "m_wizard"), "m_nextButton");
                        Func<string, ListView> list = name => (ListView)All(form).Single(c => c.Name == name);
                        Assert.True(Pump(() => next.Visible && next.Enabled, 5000));

                        next.PerformClick();
                        Assert.True(Pump(() => list("m_sourceList").Items.Cast<ListViewItem>().Any(i => i.Text == "HC-800"), 5000), "the HC-800 was not listed");
                        ListViewItem hc800 = list("m_sourceList").Items.Cast<ListViewItem>().Single(i => i.Text == "HC-800");
                        Assert.Equal("Secondary", hc800.SubItems[3].Text);
                        hc800.Selected = true;
                        Assert.True(Pump(() => next.Enabled, 2000));
                        next.PerformClick();
                        // The targets MigrationMapper allows for a secondary HC-800 whose driver file is installed.
                        ListViewItem ea3 = list("m_targetList").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "quasario_ea3.c4i");
                        ea3.Selected = true;
                        Assert.True(Pump(() => next.Enabled, 2000));
                        next.PerformClick();
                        // The summary, then the migration.
                        next.PerformClick();
                        Assert.True(Pump(() => next.Enabled && next.Text == "&Finish", 20000));

                        string steps = string.Join("\n", list("m_stepsList").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text));
                        Assert.DoesNotContain("Failed", steps);
                        Assert.Contains("Change HC-800 to EA-3: quasario_ea3.c4i", steps);
                        // Its serial output and its proxy binding (to the protocol device behind it) are carried over.
                        Assert.Contains("Carry over the connections: 2 of 2 connected carried over", steps);
                        ListViewItem carried = list("m_bindingsList").Items.Cast<ListViewItem>().Single(i => i.Text == "3001");
                        Assert.Contains("Fujitsu TV", carried.SubItems[1].Text);
                        Assert.Equal(new[] { "3001", "5001" }, list("m_bindingsList").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                    }

                    // The project item stays (name, room) with the new model's driver file, still bound to the TV.
                    Device controller = system.ItemManager.DeviceFromID(1036);
                    Assert.Equal("HC-800", controller.Name);
                    Assert.Equal("quasario_ea3.c4i", controller.ConfigDataFile);
                    XElement item = XDocument.Load(director.ProjectPath).Descendants("item").Single(i => (string)i.Element("id") == "1036" && i.Element("c4i") != null);
                    Assert.Equal("quasario_ea3.c4i", item.Element("c4i").Value);
                    Assert.Contains("<boundto><deviceid>1081</deviceid><bindingid>1</bindingid>", director.Send("GetBindings").Replace(" ", "").Replace("\r", "").Replace("\n", ""));
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // A Director's address on the command line without a password ("ipaddress=host") is taken, with no password,
        // as Main reads its arguments at the start.
        [Fact]
        public void TakesADirectorsAddressGivenWithoutAPassword()
        {
            Type program = typeof(AutomationWizardForm).Assembly.GetType("Quasario.AutomationWizard.Program");
            try
            {
                program.GetMethod("ProcessCommandLine", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "ipaddress=127.0.0.1" } });
                Assert.Equal("127.0.0.1", program.GetField("Host").GetValue(null));
                Assert.Equal("", program.GetField("Password").GetValue(null));
            }
            finally
            {
                program.GetField("Host").SetValue(null, "");
                program.GetField("Password").SetValue(null, "");
            }
        }
    }
}
