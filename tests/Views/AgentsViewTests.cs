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

                        // The project's agent item (Intercom, assembly calvilio) is listed, not yet loaded.
                        ListBox agents = All(view.NavControl).OfType<ListBox>().Single();
                        Func<int> intercomIndex = () => agents.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("Intercom");
                        Assert.True(Pump(() => intercomIndex() >= 0, 5000), "the intercom agent was not listed");
                        int index = intercomIndex();
                        SystemAgent intercom = system.ItemManager.GetAgentByName("Intercom");
                        Assert.False(intercom.Loaded);

                        // Selecting it loads the agent from calvilio.dll and opens its pages.
                        agents.SelectedIndex = index;
                        Assert.True(Pump(() => All(view.NavControl).Any(c => c.GetType().FullName == "calvilio.NavigationControl" && c.Visible)
                            && All(view.ClientControl).Any(c => c.GetType().FullName == "calvilio.ViewControl" && c.Visible), 5000), "the agent's pages were not shown");
                        Assert.True(intercom.Loaded);
                        Assert.Equal("calvilio", intercom.Agent.Assembly);

                        // The pages asked the Director, through the agent's item, for the intercom's groups and devices.
                        string state = "";
                        Assert.True(Pump(() => (state = director.Send("GetDeviceState", "iddevice", intercom.ID.ToString())).Contains("getGroupList")
                            && state.Contains("getDeviceList"), 5000), state);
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
            WithVariablesPage((director, page) =>
            {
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
            });
        }

        // A NUMBER variable the Director holds below zero (as programming may set it), edited in the variables agent's list
        // under a culture that writes a decimal comma: the editor opens on its value, and the new value goes to the Director
        // written with a dot, as the Director writes it.
        [Fact]
        public void ANegativeNumberVariableIsEditedUnderACommaCulture()
        {
            WithVariablesPage((director, page) =>
            {
                ObjectListView list = All(page()).OfType<ObjectListView>().Single(l => l.Name == "variablesListView");
                C4System.Instance.VariableManager.AddVariable("LEVEL", "-2.500000", VariableType.VARIABLE_TYPE_NUMBER, false);
                Func<Variable> level = () => list.Objects?.Cast<object>().OfType<Variable>().FirstOrDefault(v => v.Name == "LEVEL");
                Assert.True(Pump(() => level() != null, 5000), "the variable was not listed");

                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    list.StartCellEdit(list.ModelToItem(level()), ((OLVColumn)Field(page(), "valueColumn")).Index);
                    var editor = list.Controls.OfType<NumericUpDown>().Single();
                    Assert.Equal(-2.5m, editor.Value);
                    editor.Value = -1.25m;
                    list.FinishCellEdit();
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.True(Pump(() => director.Send("GetVariables").Contains("<value>-1.25</value>"), 5000), director.Send("GetVariables"));
            });
        }

        // A device removed on the Director takes its variables with it (no event tells of them); the variables agent's
        // page, asked to refresh from its menu, no longer lists the removed thermostat's SETPOINT among the system variables.
        [Fact]
        public void TheVariablesAgentsPageNoLongerListsARemovedDevicesVariableAfterARefresh()
        {
            WithVariablesPage((director, page) =>
            {
                All(page()).OfType<CheckBox>().Single(c => c.Name == "m_includesystemCheckBox").Checked = true;
                ObjectListView list = All(page()).OfType<ObjectListView>().Single(l => l.Name == "systemvariablesListView");
                Func<bool> setpoint = () => list.Objects?.Cast<object>().OfType<Variable>().Any(v => v.Name == "SETPOINT") == true;
                Assert.True(Pump(setpoint, 5000), "the thermostat's variable was not listed");

                director.Send("RemoveItem", "id", "10");
                Assert.True(Pump(() => C4System.Instance.ItemManager.ItemFromID(10) == null, 5000), "the thermostat was not removed");
                ((ToolStripMenuItem)Field(page(), "refreshToolStripMenuItem")).PerformClick();
                Assert.True(Pump(() => !setpoint(), 5000), "the removed thermostat's variable is still listed");
            });
        }

        // Opens the main window (whose thread takes the Director's events) on a Director stand-in, picks the variables agent
        // in the Agents view and hands the test its page (as the view shows it), then disconnects.
        private static void WithVariablesPage(Action<DirectorStandIn, Func<Control>> test)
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

                    ListBox agents = All(view.NavControl).OfType<ListBox>().Single();
                    Func<int> variablesIndex = () => agents.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("Variables");
                    Assert.True(Pump(() => variablesIndex() >= 0, 5000), "the variables agent was not listed");
                    agents.SelectedIndex = variablesIndex();
                    Func<Control> page = () => All(view.ClientControl).FirstOrDefault(c => c.GetType().FullName == "Quasario.Designer.Variables.VariableViewControl" && c.Visible);
                    Assert.True(Pump(() => page() != null, 5000), "the agent's page did not open");
                    test(director, page);
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
