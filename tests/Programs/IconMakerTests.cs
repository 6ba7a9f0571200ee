using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IconMaker;
using Xunit;

namespace Quasario.Tests.Programs
{
    public class IconMakerTests
    {
        [Fact]
        public void MakesTheImageSetUnderTheTargetsIconFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iconmaker-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "lamp.png");
                using (var bmp = new Bitmap(100, 80))
                    bmp.Save(source, ImageFormat.Png);
                string target = Path.Combine(dir, "driver");

                var maker = new MakeImages(source, target);
                maker.MakeTheIcons();

                string icons = Path.Combine(target, "www", "icons");
                Assert.Equal(new Size(32, 25), SizeOf(Path.Combine(icons, "device_lg", "lamp.png")));
                Assert.Equal(new Size(16, 12), SizeOf(Path.Combine(icons, "device_sm", "lamp.png")));
                Assert.Equal(new Size(80, 64), SizeOf(Path.Combine(icons, "80", "80_lamp.png")));
                Assert.True(File.Exists(Path.Combine(icons, "20", "20_lamp.png")));
                Assert.False(Directory.Exists(Path.Combine(icons, "90")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingSourceEndsWithTheInvalidSourceCode()
        {
            string exe = new Uri(typeof(MakeImages).Assembly.CodeBase).LocalPath;
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string args = "-s=\"" + missing + "\" -t=\"" + Path.GetTempPath() + "\"";
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(2, process.ExitCode);
                Assert.Contains("source value is invalid", output);
            }
        }

        private static Size SizeOf(string path)
        {
            using (var image = Image.FromFile(path))
                return image.Size;
        }
    }
}
