using System;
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
                    devices.DTExpandAll();
                    var shown = Enumerable.Range(0, devices.GetItemCount()).Select(i => devices.GetModelObject(i)).OfType<SystemItem>().Select(item => item.Name).ToList();
                    Assert.Contains("Living Room", shown);
                    Assert.Contains("TV", shown);
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        [Fact]
        public void ToolsMenuOpensTheFormOfAMenuAgent()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));

                    // Opening the Tools menu offers the project's menu agents; the remote access agent's form asks for its state.
                    MenuItem tools = form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Name == "ToolsMenuItem");
                    typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tools, new object[] { EventArgs.Empty });
                    MenuItem accountServices = tools.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Account Services");
                    var close = new Timer { Interval = 200 };
                    close.Tick += delegate
                    {
                        Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (shown == null) return;
                        close.Stop();
                        shown.Close();
                    };
                    close.Start();
                    accountServices.PerformClick();
                    close.Dispose();

                    Assert.True(Pump(() => director.Send("GetDeviceState", "iddevice", "2076").Contains("GetState"), 5000), "the agent's form sent nothing");
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
