using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Views
{
    public class AgentsViewTests
    {
        [Fact]
        public void ListsTheProjectsAgentAndOpensItsNavigationAndViewPages()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Agents.dll", "Quasario.Designer.Agents.AgentsView");
                    Assert.Equal("Agents", view.Name);
                    Assert.NotNull(view.SmallImage);

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        Pump(() => false, 300);

                        // The project's agent item (Intercom, assembly calvilio) is listed, not yet loaded.
                        ListBox agents = All(view.NavControl).OfType<ListBox>().Single();
                        int index = agents.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("Intercom");
                        Assert.True(index >= 0);
                        SystemAgent intercom = system.ItemManager.GetAgentByName("Intercom");
                        Assert.False(intercom.Loaded);

                        // Selecting it loads the agent from calvilio.dll and opens its pages.
                        agents.SelectedIndex = index;
                        Pump(() => false, 300);
                        Assert.True(intercom.Loaded);
                        Assert.Equal("calvilio", intercom.Agent.Assembly);
                        Assert.Contains(All(view.NavControl), c => c.GetType().FullName == "calvilio.NavigationControl" && c.Visible);
                        Assert.Contains(All(view.ClientControl), c => c.GetType().FullName == "calvilio.ViewControl" && c.Visible);

                        // The pages asked the Director, through the agent's item, for the intercom's groups and devices.
                        string state = director.Send("GetDeviceState", "iddevice", intercom.ID.ToString());
                        Assert.Contains("getGroupList", state);
                        Assert.Contains("getDeviceList", state);
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
