using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrightIdeasSoftware;
using DriverEditor;
using Quasario.Tests.Support;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Quasario.Tests.DriverEditor
{
    public class DriverEditorTests
    {
        private const string Project =
            "<Driver type=\"c4z\"><Items>" +
            "<Item type=\"file\" c4zDir=\"\" name=\"driver.xml\" exclude=\"false\" />" +
            "<Item type=\"file\" c4zDir=\"\" name=\"driver.lua\" exclude=\"false\" />" +
            "</Items></Driver>";

        private const string Driver =
            "<devicedata><version>3</version><manufacturer>Acme</manufacturer><model>Lamp-100</model>" +
            "<name>Acme Lamp</name><controlmethod>ip</controlmethod><config><properties>" +
            "<property><name>IP Address</name><type>STRING</type><default>192.168.1.50</default></property>" +
            "<property><name>Brightness</name><type>RANGED_INTEGER</type><minimum>0</minimum><maximum>100</maximum><default>50</default></property>" +
            "</properties></config></devicedata>";

        [Fact]
        public void OpensADriverChangesAPropertyAndTheLuaAndSavesThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drivereditor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string project = Path.Combine(dir, "lamp.c4zproj");
            File.WriteAllText(project, Project);
            File.WriteAllText(Path.Combine(dir, "driver.xml"), Driver);
            File.WriteAllText(Path.Combine(dir, "driver.lua"), "function OnDriverInit()\r\nend\r\n");
            try
            {
                EditAndReadBack(project);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Of two properties with one name, Remove on the second removes that one alone, from the grid and from the
        // saved driver.
        [Fact]
        public void RemovingOneOfTwoPropertiesWithOneNameKeepsTheOther()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drivereditor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string project = Path.Combine(dir, "lamp.c4zproj");
            File.WriteAllText(project, Project);
            File.WriteAllText(Path.Combine(dir, "driver.xml"), Driver.Replace("</properties>",
                "<property><name>Zone</name><type>STRING</type><default>Kitchen</default></property>" +
                "<property><name>Zone</name><type>STRING</type><default>Garage</default></property></properties>"));
            File.WriteAllText(Path.Combine(dir, "driver.lua"), "function OnDriverInit()\r\nend\r\n");
            try
            {
                Program.Initialize(Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath));
                using (var form = new MainForm())
                {
                    form.Show();
                    form.OpenProject(project);
                    DockPanel dockPanel = form.Controls.OfType<DockPanel>().Single();
                    Assert.True(Ui.Pump(() => dockPanel.Contents.OfType<ViewProperties>().Any(), 10000), "the project's views were not opened");
                    ObjectListView grid = PropertiesGrid(dockPanel);
                    grid.SelectedObject = grid.Objects.Cast<XElement>().Last(p => p.Element("name").Value == "Zone");
                    Ui.All(dockPanel.Contents.OfType<ViewProperties>().Single()).OfType<ToolStrip>()
                        .SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "removeToolStripButton").PerformClick();

                    Assert.Equal(new[] { "Kitchen" }, grid.Objects.Cast<XElement>().Where(p => p.Element("name").Value == "Zone").Select(p => p.Element("default").Value));
                    form.SaveAll();
                    XDocument saved = XDocument.Load(Path.Combine(dir, "driver.xml"));
                    Assert.Equal(new[] { "Kitchen" }, saved.Root.Element("config").Element("properties").Elements("property")
                        .Where(p => p.Element("name").Value == "Zone").Select(p => p.Element("default").Value));
                    form.Close();
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static void EditAndReadBack(string project)
        {
            string dir = Path.GetDirectoryName(project);
            // The driver database is made beside the program, from its Data/Drivers.sql.
            Program.Initialize(Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath));

            using (var form = new MainForm())
            {
                form.Show();
                form.OpenProject(project);
                DockPanel dockPanel = form.Controls.OfType<DockPanel>().Single();
                Assert.True(Ui.Pump(() => dockPanel.Contents.OfType<ViewProperties>().Any() && dockPanel.Contents.OfType<EditorLua>().Any(), 10000), "the project's views were not opened");

                // Change the IP Address default in the properties grid, as a cell edit does.
                ObjectListView grid = PropertiesGrid(dockPanel);
                XElement ipAddress = grid.Objects.Cast<XElement>().Single(p => p.Element("name").Value == "IP Address");
                Control editor = null;
                grid.CellEditStarting += (s, e) => editor = e.Control;
                grid.StartCellEdit(grid.ModelToItem(ipAddress), grid.GetColumn("Default").Index);
                Assert.NotNull(editor);
                editor.Text = "10.0.0.25";
                grid.FinishCellEdit();

                EditorLua lua = dockPanel.Contents.OfType<EditorLua>().Single();
                lua.ActiveEditor.Text += "function OnBrightnessSet(level)\r\nend\r\n";

                form.SaveAll();

                XDocument saved = XDocument.Load(Path.Combine(dir, "driver.xml"));
                Assert.Equal("10.0.0.25", saved.Root.Element("config").Element("properties").Elements("property")
                    .Single(p => p.Element("name").Value == "IP Address").Element("default").Value);
                Assert.Equal("50", saved.Root.Element("config").Element("properties").Elements("property")
                    .Single(p => p.Element("name").Value == "Brightness").Element("default").Value);
                Assert.Contains("function OnBrightnessSet(level)", File.ReadAllText(Path.Combine(dir, "driver.lua")));

                // Opened again, the views show what was saved.
                form.OpenProject(project);
                grid = PropertiesGrid(dockPanel);
                XElement reread = grid.Objects.Cast<XElement>().Single(p => p.Element("name").Value == "IP Address");
                Assert.Equal("10.0.0.25", grid.GetColumn("Default").GetStringValue(reread));
                Assert.Contains("function OnBrightnessSet(level)", dockPanel.Contents.OfType<EditorLua>().Single().ActiveEditor.Text);
                form.Close();
            }
        }

        private static ObjectListView PropertiesGrid(DockPanel dockPanel)
        {
            ViewProperties properties = dockPanel.Contents.OfType<ViewProperties>().Single();
            properties.Activate();
            var grid = (ObjectListView)properties.Controls.Find("objectListView1", true).Single();
            Assert.True(Ui.Pump(() => grid.Objects != null && grid.Objects.Cast<XElement>().Any(p => p.Element("name").Value == "IP Address"), 10000), "the driver's properties were not listed");
            return grid;
        }
    }
}
