using System.Collections;
using System.Text.RegularExpressions;
using System.Threading;
using Quasario.Client;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Client
{
    public class MediaTests
    {
        private const int Receiver = 8;
        private const int Intercom = 11;

        private static int IdOf(string reply)
        {
            return int.Parse(Regex.Match(reply, @"<id>(\d+)</id>").Groups[1].Value);
        }

        [Fact]
        public void ReadsADevicesMediaAndKeepsAddedAndRemovedMediaOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                int blue = IdOf(director.Send("AddMedia", "deviceid", "8", "type", "ALBUM", "name", "Blue",
                    "data", "<album><artist>Joni</artist><genre>Folk</genre></album>"));
                int river = IdOf(director.Send("AddMedia", "deviceid", "8", "type", "SONG", "name", "River", "parentid", blue.ToString(),
                    "data", "<song><track>7</track><location>Blue/river.mp3</location></song>"));

                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    ArrayList albums = system.MediaManager.GetAlbumMediaByDevice(Receiver);
                    AlbumInfo read = Assert.IsType<AlbumInfo>(Assert.Single(albums));
                    Assert.Equal("Blue", read.Title);
                    Assert.Equal("Joni", read.Artist);
                    SongInfo song = Assert.IsType<SongInfo>(Assert.Single(read.Songs));
                    Assert.Equal(river, song.ID);
                    Assert.Equal("River", song.Name);
                    Assert.Equal("7", song.Track);
                    Assert.Equal("Blue", song.AlbumTitle);

                    var added = new ManualResetEventSlim();
                    MediaAddedEventHandler onAdded = (deviceId, media) => { if (deviceId == Receiver && media is AlbumInfo && ((AlbumInfo)media).Title == "Court and Spark") added.Set(); };
                    system.MediaAdded += onAdded;
                    var album = new AlbumInfo { Title = "Court and Spark", Artist = "Joni" };
                    album.Songs.Add(new SongInfo { Name = "Help Me", Track = "3" });
                    album.Songs.Add(new SongInfo { Name = "Free Man in Paris", Track = "4" });
                    int id = system.MediaManager.AddAlbumMedia(Receiver, album);
                    Assert.True(Ui.Pump(() => added.IsSet, 10000), "no MediaAdded for the new album");
                    system.MediaAdded -= onAdded;

                    string songs = director.Send("GetMedia", "parentid", id.ToString());
                    Assert.Contains("<name>Help Me</name>", songs);
                    Assert.Contains("<name>Free Man in Paris</name>", songs);

                    int playlist = system.MediaManager.AddPlaylistMedia(Intercom, new AlbumInfo { Title = "Mix" });
                    system.MediaManager.AddSongToPlayList(new PlaylistInfo { ID = playlist }, song, 0);
                    PlaylistInfo mix = system.MediaManager.GetPlaylistMediaInfo(playlist);
                    Assert.Equal("Mix", mix.Title);
                    Assert.Equal("Blue", Assert.IsType<SongInfo>(Assert.Single(mix.Songs)).AlbumTitle);

                    system.MediaManager.RemoveAlbumInfo(Receiver, read);
                    string left = director.Send("GetMedia", "deviceid", "8");
                    Assert.DoesNotContain("<name>Blue</name>", left);
                    Assert.DoesNotContain("<name>River</name>", left);
                    Assert.Contains("<name>Court and Spark</name>", left);
                    Assert.DoesNotContain("<songid>", director.Send("GetMedia", "id", playlist.ToString()));
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
