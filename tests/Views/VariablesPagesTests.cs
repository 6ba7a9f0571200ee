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
    public class VariablesPagesTests
    {
        [Fact]
        public void AContainerMadeOnTheDirectorIsListedAfterARefreshAndDeletedFromTheList()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // The variables agent's navigation page, from its assembly in bin/ as agents are loaded.
                    string bin = Path.GetDirectoryName(new System.Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
                    Assembly assembly = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Variables.dll"));
                    var agent = (IAgent)System.Activator.CreateInstance(assembly.GetType("Quasario.Designer.Variables.VariableAgent", true));
                    using (var form = new Form { Width = 400, Height = 400 })
                    {
                        Control navigation = agent.CreateControl(DriverControlType.AgentNavigation);
                        navigation.Dock = DockStyle.Fill;
                        form.Controls.Add(navigation);
                        form.Show();
                        var list = (ListView)All(navigation).Single(c => c.Name == "m_list");
                        System.Func<bool> listed = () => list.Items.Cast<ListViewItem>().Any(i => i.Text == "Scene Holder" && i.SubItems[1].Text == "container");

                        VariableBinding made = system.VariableManager.AddVariableBinding("Scene Holder", VariableType.VARIABLE_TYPE_INTEGER, null);
                        Assert.True(Pump(listed, 5000), "the new container is not listed");
                        system.Refresh();
                        Assert.True(Pump(listed, 5000), "the container is not listed after a refresh");

                        // Delete, answering Yes to the question.
                        list.Items.Cast<ListViewItem>().Single(i => i.Text == "Scene Holder").Selected = true;
                        var answer = new Timer { Interval = 100 };
                        answer.Tick += delegate
                        {
                            Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                            if (question == null) return;
                            answer.Stop();
                            question.DialogResult = DialogResult.Yes;
                        };
                        answer.Start();
                        ((Button)All(navigation).Single(c => c.Name == "m_deleteButton")).PerformClick();
                        answer.Dispose();
                        Assert.True(Pump(() => !listed(), 5000), "the deleted container is still listed");
                        Assert.DoesNotContain("<id>" + made.ID + "</id>", director.Send("GetVariableBindings"));
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
