using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;
using Quasario.ComposerHE;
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

        // In the main window (whose thread takes the Director's events), the variables agent's page makes a user
        // variable, renames it in its list and deletes it.
        [Fact]
        public void TheVariablesAgentMakesRenamesAndDeletesAVariable()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                try
                {
                    form.Show();
                    Assert.True(form.ConnectToDirector("127.0.0.1", director.Port, null));
                    DesignerView view = form.Views.Single(v => v.Name == "Agents");
                    form.ActivateView(view);
                    Pump(() => false, 300);

                    ListBox agents = All(view.NavControl).OfType<ListBox>().Single();
                    agents.SelectedIndex = agents.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("Variables");
                    Func<Control> page = () => All(view.ClientControl).FirstOrDefault(c => c.GetType().FullName == "Quasario.Designer.Variables.VariableViewControl" && c.Visible);
                    Assert.True(Pump(() => page() != null, 5000), "the agent's page did not open");
                    ObjectListView list = All(page()).OfType<ObjectListView>().Single(l => l.Name == "variablesListView");
                    Func<string> variables = () => director.Send("GetVariables");

                    using (Answer(("NewVarForm", dialog =>
                    {
                        All(dialog).OfType<TextBox>().Single(t => t.Name == "m_nameBox").Text = "PORCH";
                        All(dialog).OfType<Button>().Single(b => b.Name == "m_okButton").PerformClick();
                    })))
                    {
                        All(page()).OfType<Button>().Single(b => b.Name == "addButton").PerformClick();
                    }
                    Func<Variable> porch = () => list.Objects?.Cast<object>().OfType<Variable>().FirstOrDefault(v => v.Name.StartsWith("PORCH"));
                    Assert.True(Pump(() => porch() != null, 5000), "the new variable was not listed");
                    Assert.Contains("<name>PORCH</name>", variables());

                    list.EditModel(porch());
                    list.Controls.OfType<TextBox>().Single().Text = "PORCH_LIGHT";
                    list.FinishCellEdit();
                    Assert.True(Pump(() => variables().Contains("<name>PORCH_LIGHT</name>"), 5000), "the variable was not renamed");

                    list.SelectObject(porch());
                    using (Answer(("MessageBoxForm", box => All(box).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick())))
                    {
                        All(page()).OfType<Button>().Single(b => b.Name == "deleteButton").PerformClick();
                    }
                    Assert.True(Pump(() => !variables().Contains("PORCH"), 5000), "the variable was not deleted");
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
