using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Designer;
using Quasario.Designer.Controls;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Shell
{
    public class MainFormTests
    {
        [Fact]
        public void FileConnectReadsTheDirectorsProjectIntoTheMainWindow()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Contains(form.Views, view => view.Name == "Monitoring");

                    // File > Connect to Director: answer its dialog with the stand-in's address.
                    var answer = new Timer { Interval = 100 };
                    answer.Tick += delegate
                    {
                        var dialog = Application.OpenForms.OfType<ConnectToDirectorForm>().FirstOrDefault();
                        if (dialog == null) return;
                        answer.Stop();
                        dialog.Address = "127.0.0.1";
                        dialog.Port = director.Port;
                        dialog.DialogResult = DialogResult.OK;
                    };
                    answer.Start();
                    form.ExecuteCommand("File.Connect");
                    answer.Dispose();

                    Assert.True(C4System.Instance.Connected);
                    DeviceTreeSearch tree = All(form).OfType<DeviceTreeSearch>().First();
                    DeviceTree devices = tree.GetDeviceTree();
                    var shown = new List<string>();
                    // The project read reaches the tree through this thread's message loop.
                    Pump(() =>
                    {
                        devices.DTExpandAll();
                        shown = Enumerable.Range(0, devices.GetItemCount()).Select(i => devices.GetModelObject(i)).OfType<SystemItem>().Select(item => item.Name).ToList();
                        return shown.Contains("TV");
                    }, 10000);
                    Assert.Contains("Living Room", shown);
                    Assert.Contains("TV", shown);
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        // One row per menu agent of the project: the text of its Tools menu item, its item and the
        // request its form sends through that item as it opens.
        [Theory]
        [InlineData("Account Services", 2076, "GetState")]
        [InlineData("Update Manager...", 2161, "GET_COMPONENT_REPOSITORIES")]
        public void ToolsMenuOpensTheFormOfAMenuAgent(string menuText, int id, string command)
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));

                    // Opening the Tools menu offers the project's menu agents; the agent's form asks the agent's item for its state.
                    MenuItem tools = form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Name == "ToolsMenuItem");
                    typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tools, new object[] { EventArgs.Empty });
                    MenuItem agentItem = tools.MenuItems.Cast<MenuItem>().Single(m => m.Text == menuText);
                    var close = new Timer { Interval = 200 };
                    close.Tick += delegate
                    {
                        Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (shown == null) return;
                        close.Stop();
                        shown.Close();
                    };
                    close.Start();
                    agentItem.PerformClick();
                    close.Dispose();

                    Assert.True(Pump(() => director.Send("GetDeviceState", "iddevice", id.ToString()).Contains(command), 5000), "the agent's form sent nothing");
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        [Fact]
        public void TheStartShowsTheSplashWhileItReadsTheDriverFiles()
        {
            var progress = new List<string>();
            ParseConfigDataProgressEventHandler seen = (current, total) =>
            {
                SplashForm splash = Application.OpenForms.OfType<SplashForm>().FirstOrDefault(f => f.Visible);
                if (splash != null)
                    progress.Add(All(splash).OfType<Label>().Single(l => l.Name == "m_progressLabel").Text);
            };
            C4System.Instance.ParseConfigDataProgress += seen;
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    Assert.Empty(Application.OpenForms.OfType<SplashForm>());
                    // Not connected, the main window offers its startup form once it is shown.
                    Assert.True(Pump(() => form.OwnedForms.OfType<StartupForm>().Any(), 5000), "no startup form");
                    form.OwnedForms.Single().Close();
                }
            }
            finally
            {
                C4System.Instance.ParseConfigDataProgress -= seen;
            }
            Assert.NotEmpty(progress);
            Assert.Contains(progress, text => text.StartsWith("Loading drivers... ") || text == "Locating installed driver packages...");
        }

        [Fact]
        public void TheUpdateManagersUpdatingMessageOpensTheUpdatingWindow()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));
                    SystemAgent updates = C4System.Instance.ItemManager.GetAgentByName("Update Manager");
                    Assert.True(C4System.Instance.ItemManager.LoadAgent(updates));

                    // The controller tells the update manager agent that it is updating.
                    Assert.Contains("result=\"1\"", director.Send("SendToDevice", "iddevice", updates.ID.ToString(),
                        "data", "<update><status>updating_director</status></update>"));
                    UpdatingControllerForm updating = null;
                    Assert.True(Pump(() => (updating = Application.OpenForms.OfType<UpdatingControllerForm>().FirstOrDefault()) != null, 10000),
                        "the updating window did not open");
                    Assert.Same(form, updating.DesignerForm);
                    Assert.Equal("127.0.0.1", updating.Address);
                    updating.Close();
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        [Fact]
        public void AnAgentsMessageForTheUserIsShownByTheMainWindow()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));
                    SystemAgent zwave = C4System.Instance.ItemManager.GetAgentByName("Z-Wave");
                    Assert.True(C4System.Instance.ItemManager.LoadAgent(zwave));

                    // The Z-Wave agent's deprecated call tells the user so in a message box.
                    Form shown = null;
                    var close = new Timer { Interval = 100 };
                    close.Tick += delegate
                    {
                        shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (shown == null) return;
                        close.Stop();
                        shown.Close();
                    };
                    close.Start();
                    ((Quasario.Designer.Interfaces.IZWaveAgent)zwave.Agent).ReplaceFailed("0A");
                    Assert.True(Pump(() => shown != null, 5000), "no message was shown");
                    close.Dispose();
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
