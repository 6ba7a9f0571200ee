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
    public class MediaViewTests
    {
        private const int MusicStorage = 40;

        [Fact]
        public void ShowsAMusicDevicesAlbumsAndRemovesOneOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Media.dll", "Quasario.Designer.Media.MediaView");
                    Assert.Equal("Media", view.Name);
                    Assert.Equal("&Media", view.MenuItem.Text);

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.NavControl.Width = 240;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();

                        TreeView tree = All(view.NavControl).OfType<TreeView>().Single();
                        Assert.True(Pump(() => tree.Nodes.Count == 4, 5000), "the navigator was not built");
                        Assert.Equal(new[] { "Media Scanning Options", "Stored", "Broadcast", "Playlists" },
                            tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                        // The page the navigator makes for a device of music files, shown as selecting its node does.
                        Device storage = Assert.IsType<ProxyDevice>(system.ItemManager.DeviceFromID(MusicStorage));
                        var page = (Control)Activator.CreateInstance(view.GetType().Assembly.GetType("Quasario.Designer.Media.AudioPlayerView", true), storage);
                        view.SelectObject(page);
                        Assert.Same(view.ClientControl, page.Parent);

                        ListView albums = All(page).OfType<ListView>().Single(l => l.Name == "m_list");
                        Assert.True(Pump(() => albums.Items.Count == 2, 5000), "the albums were not shown");
                        Assert.Equal(new[] { "Kind of Blue", "Time Out" },
                            albums.Items.Cast<ListViewItem>().Select(i => ((AlbumInfo)i.Tag).Title).OrderBy(t => t));

                        // Delete the selected album from the media library only, answering the page's dialog.
                        ListViewItem timeOut = albums.Items.Cast<ListViewItem>().Single(i => ((AlbumInfo)i.Tag).Title == "Time Out");
                        albums.Focus();
                        timeOut.Selected = true;
                        Pump(() => false, 200);
                        var answer = new Timer { Interval = 100 };
                        answer.Tick += delegate
                        {
                            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ModifyDeleteDialog" && f.Visible);
                            if (dialog == null)
                                return;
                            answer.Stop();
                            All(dialog).OfType<RadioButton>().Single(r => r.Text == "Delete from Media Library only").Checked = true;
                            All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        };
                        answer.Start();
                        All(page).OfType<Button>().Single(b => b.Name == "m_deleteButton").PerformClick();
                        answer.Dispose();

                        Assert.True(Pump(() => albums.Items.Count == 1, 5000), "the removed album stayed in the list");
                        Assert.Equal("Kind of Blue", ((AlbumInfo)albums.Items[0].Tag).Title);

                        string left = director.Send("GetMedia", "deviceid", MusicStorage.ToString());
                        Assert.DoesNotContain("<name>Time Out</name>", left);
                        Assert.DoesNotContain("<name>Take Five</name>", left);
                        Assert.Contains("<name>Kind of Blue</name>", left);
                        Assert.Contains("<name>So What</name>", left);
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
