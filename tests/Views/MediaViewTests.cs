using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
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
                        Assert.True(Pump(() => ((AlbumInfo)Field(page, "m_album"))?.Title == "Time Out", 5000), "the album was not selected");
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

        // New... and Edit... of a device's albums open the album editor, which adds the album and then changes it;
        // the new album, still empty, and another one make a compilation.
        [Fact]
        public void TheAlbumEditorAddsAnAlbumAndEditsIt()
        {
            WithMediaView((director, view, tree) =>
            {
                var (page, albums, added) = AddBlueTrain(view);
                Func<bool> shown = () => ((AlbumInfo)Field(page, "m_album"))?.Title == "Blue Train";
                using (Answer(("EditAlbumForm", form =>
                {
                    All(form).OfType<TextBox>().Single(t => t.Name == "m_genreBox").Text = "Hard Bop";
                    All(form).OfType<Button>().Single(b => b.Name == "m_okButton").PerformClick();
                }), ("ModifyDeleteDialog", dialog =>
                {
                    All(dialog).OfType<RadioButton>().Single(r => r.Text == "Modify in Media Library only").Checked = true;
                    All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                })))
                {
                    All(page).OfType<Button>().Single(b => b.Name == "m_editButton").PerformClick();
                }
                Assert.True(Pump(() => director.Send("GetMedia", "deviceid", MusicStorage.ToString(), "type", "ALBUM").Contains("<genre>Hard Bop</genre>"), 5000),
                    "the album was not changed");

                // Create Compilation of the new, still empty album (selected first) and Kind of Blue, named as the new
                // album: the compilation (the first of the list, Kind of Blue) keeps the songs under that name.
                added().Selected = true;
                Assert.True(Pump(shown, 5000), "the new album was not selected");
                albums.Items.Cast<ListViewItem>().Single(i => ((AlbumInfo)i.Tag).Title == "Kind of Blue").Selected = true;
                Assert.True(Pump(() => ((MenuItem)Field(page, "m_combineMenu")).Enabled, 5000), "the two albums were not selected");
                using (Answer(("CombineForm", form =>
                {
                    All(form).OfType<TextBox>().Single(t => t.Name == "m_nameBox").Text = "Blue Train";
                    All(form).OfType<Button>().Single(b => b.Name == "m_okButton").PerformClick();
                })))
                {
                    ((MenuItem)Field(page, "m_combineMenu")).PerformClick();
                }
                string left = director.Send("GetMedia", "deviceid", MusicStorage.ToString(), "type", "ALBUM");
                Assert.DoesNotContain("<name>Kind of Blue</name>", left);
                Match train = Assert.Single(Regex.Matches(left, @"<id>(\d+)</id><type>ALBUM</type><name>Blue Train<").Cast<Match>());
                string songs = director.Send("GetMedia", "parentid", train.Groups[1].Value);
                Assert.Contains("<name>So What</name>", songs);
                Assert.Contains("<name>Freddie Freeloader</name>", songs);
            });
        }

        // Cancel in the album editor's Modify dialog saves nothing: the page's album keeps its genre too.
        [Fact]
        public void CancellingTheModifyDialogSavesNoAlbumEdit()
        {
            WithMediaView((director, view, tree) =>
            {
                var (page, _, _) = AddBlueTrain(view);
                using (Answer(("EditAlbumForm", form =>
                {
                    All(form).OfType<TextBox>().Single(t => t.Name == "m_genreBox").Text = "Hard Bop";
                    All(form).OfType<Button>().Single(b => b.Name == "m_okButton").PerformClick();
                }), ("ModifyDeleteDialog", dialog => All(dialog).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick())))
                {
                    All(page).OfType<Button>().Single(b => b.Name == "m_editButton").PerformClick();
                }
                Assert.NotEqual("Hard Bop", ((AlbumInfo)Field(page, "m_album")).Genre);
                Assert.DoesNotContain("<genre>Hard Bop</genre>", director.Send("GetMedia", "deviceid", MusicStorage.ToString(), "type", "ALBUM"));
            });
        }

        // Devices whose drivers hold movies (media storage), broadcasts (a tuner) or discs (changers) get the navigator's pages for them.
        [Fact]
        public void TheNavigatorListsAMovieAndARadioStation()
        {
            WithMediaView((director, view, tree) =>
            {
                TreeNode stored = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Stored");
                TreeNode broadcast = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Broadcast");
                Func<TreeNode, string, TreeNode> child = (parent, text) => parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                Assert.True(Pump(() => child(stored, "Music Storage") != null && child(broadcast, "Radio Tuner") != null, 5000), "the devices were not in the navigator");

                Func<IEnumerable<object>> listed = () => All(view.ClientControl).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.Tag);
                tree.SelectedNode = child(child(stored, "Music Storage"), "Video Media");
                Assert.True(Pump(() => listed().OfType<MovieInfo>().Any(m => m.Title == "Casablanca"), 5000), "the movie was not listed");
                tree.SelectedNode = child(broadcast, "Radio Tuner");
                Assert.True(Pump(() => listed().OfType<BroadcastInfo>().Any(b => b.Name == "Jazz FM"), 5000), "the radio station was not listed");

                // The disc changers (CD and DVD, as many discs as their drivers count) get their changer pages, a row a disc.
                foreach (var changer in new[] { ("Serial DVD Changer", 400), ("Disc Changer", 100) })
                {
                    Assert.True(Pump(() => child(stored, changer.Item1) != null, 5000), changer.Item1 + " was not in the navigator");
                    tree.SelectedNode = child(stored, changer.Item1);
                    Assert.True(Pump(() => All(view.ClientControl).Any(c => c.Name == "DiscChangerView"
                        && All(c).OfType<ListView>().Single(l => l.Name == "m_list").Items.Count == changer.Item2), 5000), changer.Item1 + " had no changer page");
                }
            });
        }

        // New Playlist makes a playlist on the project's music library, which the navigator then lists.
        [Fact]
        public void NewPlaylistMakesAPlaylist()
        {
            WithMediaView((director, view, tree) =>
            {
                TreeNode playlists = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Playlists");
                tree.SelectedNode = playlists;
                var newPlaylist = (MenuItem)Field(view.NavControl, "m_newPlaylistMenu");
                Assert.True(newPlaylist.Enabled, "New Playlist was not offered");
                newPlaylist.PerformClick();
                Assert.True(Pump(() => playlists.Nodes.Cast<TreeNode>().Any(n => n.Text == "New"), 5000), "the new playlist was not listed");
                Assert.Contains("<name>New</name>", director.Send("GetMedia", "type", "PLAYLIST"));
            });
        }

        // The music storage's albums page, to which the album editor (New...) adds "Blue Train", which the page then
        // holds as selected (once the list's selection reaches it).
        private static (Control page, ListView albums, Func<ListViewItem> added) AddBlueTrain(DesignerView view)
        {
            Device storage = C4System.Instance.ItemManager.DeviceFromID(MusicStorage);
            var page = (Control)Activator.CreateInstance(view.GetType().Assembly.GetType("Quasario.Designer.Media.AudioPlayerView", true), storage);
            view.SelectObject(page);
            ListView albums = All(page).OfType<ListView>().Single(l => l.Name == "m_list");
            Assert.True(Pump(() => albums.Items.Count == 2, 5000), "the albums were not shown");
            using (Answer(("EditAlbumForm", form =>
            {
                All(form).OfType<TextBox>().Single(t => t.Name == "m_nameBox").Text = "Blue Train";
                All(form).OfType<TextBox>().Single(t => t.Name == "m_artistBox").Text = "John Coltrane";
                All(form).OfType<Button>().Single(b => b.Name == "m_okButton").PerformClick();
            })))
            {
                All(page).OfType<Button>().Single(b => b.Name == "m_newButton").PerformClick();
            }
            Func<ListViewItem> added = () => albums.Items.Cast<ListViewItem>().FirstOrDefault(i => ((AlbumInfo)i.Tag).Title == "Blue Train");
            Assert.True(Pump(() => added() != null, 5000), "the new album was not listed");
            albums.Focus();
            added().Selected = true;
            Assert.True(Pump(() => ((AlbumInfo)Field(page, "m_album"))?.Title == "Blue Train", 5000), "the new album was not selected");
            return (page, albums, added);
        }

        // The Media view in a window, connected to the stand-in, its navigator built.
        private static void WithMediaView(Action<DirectorStandIn, DesignerView, TreeView> test)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    DesignerView view = LoadView("Quasario.Designer.Media.dll", "Quasario.Designer.Media.MediaView");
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
                        test(director, view, tree);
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
