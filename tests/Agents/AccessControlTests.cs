using System;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Agents
{
    public class AccessControlTests
    {
        /// <summary>
        /// Loads the access control agent from its assembly in bin/, shows the project's users on
        /// choosing "Users" in its navigation page, and adds a user in a group through the view's
        /// Add button and its user form, which the Director keeps.
        /// </summary>
        [Fact]
        public void ListsTheUsersAndAddsOneInAGroup()
        {
            WithPages("Users", (director, system, view, list) =>
            {
                Func<string, ListViewItem> row = login =>
                    list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems.Count > 4 && i.SubItems[1].Text == login);
                Assert.True(Pump(() => row("ann") != null, 5000), "the Director's users were not listed");
                Assert.Equal("Family", row("ann").SubItems[4].Text);

                // Add opens the user form; it is filled in and confirmed as the user does.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "UserForm");
                    if (dialog == null)
                        return;
                    timer.Stop();
                    // The form's fields are public, as the view fills them.
                    Func<object, string, object> Field = (o, name) => o.GetType().GetField(name).GetValue(o);
                    ((TextBox)Field(dialog, "login_text_box_")).Text = "bobby";
                    ((TextBox)Field(dialog, "fullname_text_box_")).Text = "Bob Green";
                    ((TextBox)Field(dialog, "password_text_box_")).Text = "secret2";
                    ((TextBox)Field(dialog, "verify_text_box_")).Text = "secret2";
                    var groups = (CheckedListBox)Field(dialog, "groups_checked_list_box_");
                    groups.SetItemChecked(groups.Items.Cast<object>().ToList().FindIndex(g => g.ToString() == "Installers"), true);
                    ((Button)Field(dialog, "ok_button_")).PerformClick();
                };
                timer.Start();
                All(view).OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                timer.Dispose();

                string users = director.Send("GetUsers");
                Assert.Contains("<login>bobby</login><fullname>Bob Green</fullname>", System.Text.RegularExpressions.Regex.Replace(users, @">\s+<", "><"));
                Assert.True(Pump(() => row("bobby") != null, 5000), "the new user was not listed");
                Assert.Equal("Installers", row("bobby").SubItems[4].Text);

                // Remove asks first, and OK removes the chosen user.
                row("bobby").Selected = true;
                AnswerOk("Remove Users");
                All(view).OfType<Button>().Single(b => b.Text == "Remove").PerformClick();
                Assert.DoesNotContain("<login>bobby</login>", director.Send("GetUsers"));
                Assert.True(Pump(() => row("bobby") == null, 5000), "the removed user is still listed");
            });
        }

        /// <summary>
        /// The view drawn again (as when a dialog over it closes) keeps its rows and the chosen one, so Modify stays offered.
        /// </summary>
        [Fact]
        public void KeepsTheChosenRowWhenDrawnAgain()
        {
            WithPages("Users", (director, system, view, list) =>
            {
                Assert.True(Pump(() => list.Items.Cast<ListViewItem>().Any(i => i.SubItems.Count > 4 && i.SubItems[1].Text == "ann"), 5000), "the Director's users were not listed");
                ListViewItem ann = list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "ann");
                ann.Selected = true;
                Button modify = All(view).OfType<Button>().Single(b => b.Text == "Modify");
                Assert.True(Pump(() => modify.Enabled, 5000), "Modify was not offered for the chosen user");

                bool drawn = false;
                view.Paint += (s, e) => drawn = true;
                view.Invalidate();
                Assert.True(Pump(() => drawn, 5000), "the view was not drawn again");
                Assert.Contains(ann, list.Items.Cast<ListViewItem>());
                Assert.True(ann.Selected && modify.Enabled, "the chosen user or Modify was lost");
            });
        }

        /// <summary>
        /// Groups: Modify shows the group's rooms ticked in the group form's room tree, and OK keeps
        /// them with a room ticked now; Remove removes the chosen group after asking.
        /// </summary>
        [Fact]
        public void ModifiesAGroupsRoomsAndRemovesIt()
        {
            WithPages("Groups", (director, system, view, list) =>
            {
                Func<string, ListViewItem> row = name => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
                Assert.True(Pump(() => row("Family") != null, 5000), "the Director's groups were not listed");
                Assert.Equal("Living Room", row("Family").SubItems[1].Text);

                // Modify opens the group form with the group's room ticked; the kitchen is ticked too.
                row("Family").Selected = true;
                bool livingRoomTicked = false;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "GroupForm");
                    if (dialog == null)
                        return;
                    timer.Stop();
                    var rooms = (DeviceTree)dialog.GetType().GetField("room_tree_").GetValue(dialog);
                    livingRoomTicked = rooms.IsChecked(system.ItemManager.ItemFromID(5));
                    rooms.CheckObject(system.ItemManager.ItemFromID(6));
                    ((Button)Field(dialog, "ok_button_")).PerformClick();
                };
                timer.Start();
                All(view).OfType<Button>().Single(b => b.Text == "Modify").PerformClick();
                timer.Dispose();
                Assert.True(livingRoomTicked, "the group's room was not ticked");
                string family = System.Text.RegularExpressions.Regex.Match(Compact(director.Send("GetGroups")), "<name>Family</name>.*?</group>").Value;
                Assert.Contains("<rooms><roomid>5</roomid><roomid>6</roomid></rooms>", family);

                // Remove asks first, and OK removes the chosen group.
                Assert.True(Pump(() => row("Family") != null, 5000));
                row("Family").Selected = true;
                AnswerOk("Remove Groups");
                All(view).OfType<Button>().Single(b => b.Text == "Remove").PerformClick();
                Assert.DoesNotContain("<name>Family</name>", director.Send("GetGroups"));
            });
        }

        /// <summary>
        /// With the Director out of reach, choosing "Users" says the list could not be had and
        /// shows none.
        /// </summary>
        [Fact]
        public void ShowsNoUsersWhenTheDirectorCannotBeAsked()
        {
            WithPages("Groups", (director, system, view, list) =>
            {
                Assert.True(Pump(() => list.Items.Count > 0, 5000), "the Director's groups were not listed");
                system.Disconnect();
                bool told = false;
                using (Answer(("MessageBoxForm", box => { told = true; box.Close(); })))
                {
                    ListView choices = All(view.Parent).OfType<ListView>().Single(l => l != list);
                    choices.Items.Cast<ListViewItem>().Single(i => i.Text == "Users").Selected = true;
                    Assert.True(Pump(() => told, 5000), "no message said the users could not be had");
                }
                Assert.Empty(list.Items);
            });
        }

        /// <summary>
        /// Loads the access control agent from its assembly in bin/, opens its navigation and view pages
        /// in a form, chooses the given list in the navigation, and does the test on the view's list.
        /// </summary>
        private static void WithPages(string choice, Action<DirectorStandIn, C4System, Control, ListView> test)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    SystemAgent item = system.ItemManager.GetAgentByName("Security Administration");
                    Assert.Equal("Quasario.Designer.AccessControl", item.AssemblyName);
                    Assert.True(system.ItemManager.LoadAgent(item));

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        Control navigation = item.CreateControl(DriverControlType.AgentNavigation);
                        Control view = item.CreateControl(DriverControlType.AgentView);
                        navigation.Dock = DockStyle.Left;
                        view.Dock = DockStyle.Fill;
                        form.Controls.Add(view);
                        form.Controls.Add(navigation);
                        form.Show();

                        ListView choices = All(navigation).OfType<ListView>().Single();
                        ListView list = All(view).OfType<ListView>().Single();
                        Assert.True(Pump(() => choices.Items.Cast<ListViewItem>().Any(i => i.Text == choice), 5000), choice + " was not offered");
                        choices.Items.Cast<ListViewItem>().Single(i => i.Text == choice).Selected = true;
                        test(director, system, view, list);
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// Answers the next question with the given title OK, as the user does.
        /// </summary>
        private static void AnswerOk(string title)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
                if (question == null)
                    return;
                timer.Stop();
                timer.Dispose();
                question.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        private static string Compact(string xml)
        {
            return System.Text.RegularExpressions.Regex.Replace(xml, @">\s+<", "><");
        }
    }
}
