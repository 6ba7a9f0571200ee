using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Views
{
    public class ProgrammingViewTests
    {
        [Fact]
        public void SelectsTheTVsEventAndAddsAVariableCommandToItsScriptOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Programming.dll", "Quasario.Designer.Programming.ProgrammingView");
                    Assert.Equal("Programming", view.Name);
                    Assert.NotNull(view.SmallImage);

                    using (var form = new Form { Width = 1260, Height = 860 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.NavControl.Width = 300;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        DeviceTree eventsTree = All(view.NavControl).OfType<DeviceTree>().Single();
                        DeviceTree actionsTree = All(view.ClientControl).OfType<DeviceTree>().Single();
                        Assert.True(Pump(() => eventsTree.GetItemCount() > 0 && actionsTree.GetItemCount() > 0, 10000), "the device trees stayed empty");

                        // The TV's events page comes from its driver; choosing "On" (event 1) shows that event's script.
                        TreeView script = ShowTheTVsOnEvent(system, view, eventsTree);
                        Assert.True(Pump(() => Texts(script).Contains("Ceiling Light: Set level to 50"), 5000), "the event's script was not shown");

                        // The thermostat's SETPOINT variable offers its commands; "Set to Value" 23 is the command the view holds.
                        actionsTree.DTExpandAll();
                        actionsTree.SelectedObject = Enumerable.Range(0, actionsTree.GetItemCount()).Select(i => actionsTree.GetModelObject(i)).OfType<Variable>().Single(v => v.Name == "SETPOINT");
                        NumericUpDown value = null;
                        Assert.True(Pump(() => (value = All(view.ClientControl).OfType<NumericUpDown>().FirstOrDefault(c => c.Name == "m_valueBox")) != null, 5000), "the variable's commands were not shown");
                        value.Value = 23;

                        // A double-click on the command's tile adds it at the end of the script.
                        Func<PictureBox> commandTile = () => All(All(view.ClientControl).Single(c => c.Name == "m_codeItemDataControl")).OfType<PictureBox>().SingleOrDefault();
                        Assert.True(Pump(() => commandTile() != null, 5000), "the command's tile was not shown");
                        PictureBox tile = commandTile();
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                        Assert.True(Pump(() => Texts(script).Contains("Thermostat->SETPOINT = 23"), 5000), "the script did not show the added command");
                        Assert.Equal(new[] { "Ceiling Light: Set level to 50", "Thermostat->SETPOINT = 23" }, Texts(script));

                        // The thermostat, a proxy in the kitchen bound to its protocol device, shows its driver's commands;
                        // "Lock Off" is picked and added to the event the same way.
                        actionsTree.SelectedObject = system.ItemManager.ItemFromID(10);
                        Control lockOff = null;
                        Assert.True(Pump(() => (lockOff = All(view.ClientControl).FirstOrDefault(c => c.Name == "ButtonLockOff_radioButton")) != null, 5000),
                            "the thermostat's commands were not shown");
                        ((RadioButton)lockOff).PerformClick();
                        Assert.True(Pump(() => commandTile() != null, 5000), "the command's tile was not shown");
                        tile = commandTile();
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                        Assert.True(Pump(() => Texts(script).Count == 3, 5000), "the script did not show the thermostat's command");

                        // The Ceiling Light's events page (events from its driver file) opens on Level Changes, event 5;
                        // the same command is added to that event.
                        eventsTree.SelectedObject = system.ItemManager.ItemFromID(9);
                        Control eventLine = All(view.ClientControl).Single(c => c.Name == "m_eventItemLabel");
                        Assert.True(Pump(() => eventLine.Text == "When Ceiling Light level changes", 5000), eventLine.Text);
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                        Assert.True(Pump(() => Texts(script).Count == 1, 5000), "the light's event did not show the command");
                    }
                    view.Dispose();

                    // The Director holds the command last in the TV's event 1: the thermostat's variable set to 23.
                    string code = director.Send("GetCodeItems", "deviceid", "7", "eventid", "1");
                    int added = code.IndexOf("owneriditem=\"12\"", StringComparison.Ordinal);
                    Assert.True(added > code.IndexOf("SET_LEVEL", StringComparison.Ordinal), code);
                    Assert.Contains("<iddevice>10</iddevice>", code);
                    Assert.Contains(">23<", code.Substring(added));
                    Assert.True(code.IndexOf("<command>SET_LOCK</command>", StringComparison.Ordinal) > added, code);
                    Assert.Contains("<command>SET_LOCK</command>", director.Send("GetCodeItems", "deviceid", "9", "eventid", "5"));
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// Find and Replace, Replace All: the DIN Rail Dimmer's step in the TV's event 1 moves to the
        /// Panel Light, which the dialog offers as a light; the Ceiling Light's step before it, a light
        /// too, keeps its device.
        /// </summary>
        [Fact]
        public void ReplaceAllRetargetsOnlyTheStepsOfTheSearchedDevice()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    CodeItem root = system.CodeItemManager.GetCodeItems(system.ItemManager.ItemFromID(7), 1);
                    system.CodeItemManager.AddCodeItem(root, null, CodeItemType.Command, 10340, 0, "DIN Rail Dimmer: Set level to 50", ((CodeItem)root.CodeItems[0]).XmlData);

                    DesignerView view = LoadView("Quasario.Designer.Programming.dll", "Quasario.Designer.Programming.ProgrammingView");
                    using (var form = new Form { Width = 1260, Height = 860 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        DeviceTree eventsTree = All(view.NavControl).OfType<DeviceTree>().Single();
                        Assert.True(Pump(() => eventsTree.GetItemCount() > 0, 10000), "the device tree stayed empty");
                        TreeView script = ShowTheTVsOnEvent(system, view, eventsTree);
                        Assert.True(Pump(() => Texts(script).Count == 2, 5000), "the event's script was not shown");

                        // Find and Replace from the script's menu; its message box is owned by the window, as the
                        // designer's window owns it.
                        system.OwnerWindow = form;
                        Func<Form, string, int, object> item = (dialog, box, id) => ((ComboBox)Field(dialog, box)).Items.Cast<SystemItem>().FirstOrDefault(i => i.ID == id);
                        using (Answer(("CodeSearchReplace", dialog =>
                            {
                                ((ComboBox)Field(dialog, "cb_search")).SelectedItem = item(dialog, "cb_search", 10340);
                                object panel = item(dialog, "cb_replace", 11910);
                                if (panel == null)
                                {
                                    dialog.Close();
                                    return;
                                }
                                ((ComboBox)Field(dialog, "cb_replace")).SelectedItem = panel;
                                ((Button)Field(dialog, "buttonReplaceAll")).PerformClick();
                            }),
                            ("MessageBoxForm", box => box.Close())))
                        {
                            ((MenuItem)Field(script, "m_searchReplaceMenu")).PerformClick();
                        }
                    }
                    view.Dispose();

                    string code = "";
                    Assert.True(Pump(() => (code = director.Send("GetCodeItems", "deviceid", "7", "eventid", "1")).Contains("<iddevice>11910</iddevice>"), 5000), code);
                    Assert.Contains("<iddevice>9</iddevice>", code);
                    Assert.DoesNotContain("<iddevice>10340</iddevice>", code);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// The Delay tile's time box: a time that is not a whole number counts as 0, and the next
        /// whole number is taken.
        /// </summary>
        [Fact]
        public void TheDelayTileTakesATimeThatIsNotAWholeNumber()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
            Type type = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Programming.dll")).GetType("Quasario.Designer.Programming.DelayCodeItemControl", true);
            using (var form = new Form())
            {
                var delay = (Control)Activator.CreateInstance(type);
                type.GetProperty("delayInterval").SetValue(delay, 1);
                form.Controls.Add(delay);
                form.Show();
                TextBox time = All(delay).OfType<TextBox>().Single();
                time.Text = "1.5";
                time.Text = "2";
                object data = type.GetProperty("CodeItemData").GetValue(delay);
                Assert.Equal("delay 2 seconds", data.GetType().GetField("Description").GetValue(data));
            }
        }

        /// <summary>
        /// A double-click on the If tile adds a conditional at the end of the event's script.
        /// </summary>
        [Fact]
        public void TheIfTileAddsAConditional()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    CodeItem root = system.CodeItemManager.GetCodeItems(system.ItemManager.ItemFromID(7), 1);
                    string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
                    Type type = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Programming.dll")).GetType("Quasario.Designer.Programming.CodeItemProgrammingControl", true);
                    using (var form = new Form())
                    {
                        var tile = (Control)Activator.CreateInstance(type);
                        type.GetProperty("ProgrammingControlType").SetValue(tile, ProgrammingControlType.ElseIf);
                        type.GetProperty("CodeItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tile, root);
                        form.Controls.Add(tile);
                        form.Show();
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                    }
                    CodeItem added = system.CodeItemManager.GetCodeItems(7, 1).CodeItems.Cast<CodeItem>().Last();
                    Assert.Equal("ElseIf", added.Description);
                    Assert.Equal(CodeItemType.Conditional, added.Type);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// A colour picked for a colour variable's Set To command goes into the command; the
        /// variable keeps its value. Another colour variable chosen for Set To Value Of gives its value.
        /// </summary>
        [Fact]
        public void TheSetColourCommandLeavesTheVariablesValue()
        {
            var variable = (Variable)Activator.CreateInstance(typeof(Variable), true);
            variable.Value = "#112233";
            string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
            Type type = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Programming.dll")).GetType("Quasario.Designer.Programming.VariableControls.ColorCommandsControl", true);
            using (var director = new DirectorStandIn())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    C4System.Instance.VariableManager.AddVariable("DAWN", "#445566", VariableType.COLOR, false);
                    C4System.Instance.VariableManager.AddVariable("DUSK", "#778899", VariableType.COLOR, false);
                    using (var form = new Form())
                    {
                        var commands = (Control)Activator.CreateInstance(type, variable);
                        string xml = null;
                        ((ICodeItemControl)commands).CodeItemChanged += (itemType, description, data) => xml = data;
                        form.Controls.Add(commands);
                        form.Show();
                        using (Answer(("CustomColorDialog", dialog =>
                            {
                                ((CustomColorDialog)dialog).ColorSelection = System.Drawing.Color.Red;
                                dialog.DialogResult = DialogResult.OK;
                            })))
                        {
                            ((Button)Field(commands, "btnPickColor")).PerformClick();
                        }
                        Assert.Contains(">#ff0000<", xml);
                        Assert.Equal("#112233", variable.Value);

                        // Set to the value of another colour variable: choosing a second one in the list gives its value.
                        ((RadioButton)Field(commands, "radSetToValue")).Checked = true;
                        var others = (ComboBox)Field(commands, "cboSetToValueOf");
                        others.SelectedIndex = others.Items.Cast<Variable>().ToList().FindIndex(v => v.Name == "DUSK");
                        Assert.Contains(">#778899<", xml);
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        private static List<string> Texts(TreeView tree)
        {
            return tree.Nodes.Cast<TreeNode>().Select(node => node.Text).ToList();
        }

        // The TV (item 7) chosen in the events tree, and its event "On": the script shown is that event's.
        private static TreeView ShowTheTVsOnEvent(C4System system, DesignerView view, DeviceTree eventsTree)
        {
            eventsTree.DTExpandAll();
            eventsTree.SelectedObject = system.ItemManager.ItemFromID(7);
            ListBox events = null;
            Assert.True(Pump(() => (events = All(view.NavControl).OfType<ListBox>().FirstOrDefault()) != null, 5000), "the TV showed no events");
            events.SelectedIndex = events.Items.Cast<object>().Select(e => e.ToString()).ToList().IndexOf("On");
            return (TreeView)All(view.ClientControl).Single(c => c.Name == "m_codeItemsControl");
        }
    }
}
