// The driver editor's main window: opens a driver project (.c4zproj), shows its driver XML in the
// explorer, configuration and properties views, its Lua and documentation files in editors, and
// saves them all.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public class MainForm : Form
    {
        private MenuStrip menuStrip;
        private DockPanel dockPanel;
        private OpenFileDialog openFileDialog;

        private XMLExplorer explorer;
        private FunctionsAndVariables functions;
        private XDocument driverDocument;
        private string driverFile;

        public MainForm()
        {
            menuStrip = new MenuStrip();
            ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
            ToolStripMenuItem openMenuItem = new ToolStripMenuItem("&Open Project...", null, delegate { OpenProjectDialog(); });
            openMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            fileMenu.DropDownItems.Add(openMenuItem);
            ToolStripMenuItem saveMenuItem = new ToolStripMenuItem("&Save All", null, delegate { SaveAll(); });
            saveMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            fileMenu.DropDownItems.Add(saveMenuItem);
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, delegate { Close(); }));
            menuStrip.Items.Add(fileMenu);

            dockPanel = new DockPanel();
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel.Theme = new PlainTheme();
            dockPanel.ActiveDocumentChanged += dockPanel_ActiveDocumentChanged;

            openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Driver Projects (*.c4zproj)|*.c4zproj|All Files (*.*)|*.*";

            Controls.Add(dockPanel);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            Text = "DriverEditor";
            ClientSize = new System.Drawing.Size(1200, 800);
        }

        private void OpenProjectDialog()
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenProject(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Opens a driver project: an XML file whose Items element lists the driver's files
        /// (Item type="file" name="...", names relative to the project's folder). The first .xml
        /// or .c4i item is the driver XML, .lua items open in Lua editors and .rtf or .txt items
        /// in documentation editors.
        /// </summary>
        public void OpenProject(string projectFile)
        {
            foreach (IDockContent content in dockPanel.Contents.ToArray())
            {
                if (content != DESystem.Instance.OutputWindow) content.DockHandler.Form.Dispose();
            }

            Program.ProjectFile = Path.GetFullPath(projectFile);
            // The project's file names are relative to its folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(Program.ProjectFile);
            XElement project = XElement.Load(Program.ProjectFile);
            var files = (from i in project.Element("Items").Elements("Item")
                         where i.Attribute("type").Value.Equals("file")
                         select Path.Combine(Environment.CurrentDirectory, i.Attribute("name").Value)).ToList();

            DESystem.Instance.OutputWindow.Show(dockPanel, DockState.DockBottom);

            driverFile = files.FirstOrDefault(f => f.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) || f.EndsWith(".c4i", StringComparison.InvariantCultureIgnoreCase));
            if (driverFile != null)
            {
                driverDocument = XDocument.Load(driverFile);

                explorer = new XMLExplorer();
                explorer.DeviceData = driverDocument.Root;
                explorer.Show(dockPanel, DockState.DockLeft);

                ViewConfiguration configuration = new ViewConfiguration();
                configuration.DeviceData = driverDocument.Root;
                configuration.CallingForm = explorer;
                // Every document has a tool tip: the functions list matches open files by it.
                configuration.ToolTipText = driverFile;
                configuration.Show(dockPanel, DockState.Document);

                // The properties view lists config/properties, so it needs one.
                if (driverDocument.Root.Element("config") != null && driverDocument.Root.Element("config").Element("properties") != null)
                {
                    ViewProperties properties = new ViewProperties();
                    properties.DeviceData = driverDocument.Root;
                    properties.CallingForm = explorer;
                    properties.ToolTipText = driverFile;
                    properties.Show(dockPanel, DockState.Document);
                }
            }

            functions = new FunctionsAndVariables();
            functions.XmlProject = project;
            functions.Show(dockPanel, DockState.DockRight);

            foreach (string file in files)
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension == ".lua")
                {
                    EditorLua lua = new EditorLua();
                    lua.Type = EditorTypes.lua;
                    lua.FileName = file;
                    lua.Functions = functions;
                    lua.Show(dockPanel, DockState.Document);
                }
                else if (extension == ".rtf" || extension == ".txt")
                {
                    EditorDocumentation documentation = new EditorDocumentation();
                    documentation.Type = extension == ".rtf" ? EditorTypes.rtf : EditorTypes.txt;
                    documentation.FileName = file;
                    documentation.Show(dockPanel, DockState.Document);
                }
            }

            functions.ResetRunDateTime();
            Text = "DriverEditor - " + Path.GetFileName(Program.ProjectFile);
        }

        /// <summary>
        /// Saves every open editor, then the driver XML (XML editors write their element back to
        /// it first).
        /// </summary>
        public void SaveAll()
        {
            foreach (IDockContent content in dockPanel.Documents.ToArray())
            {
                if (content is EditorLua) ((EditorLua)content).Save();
                else if (content is EditorDocumentation) ((EditorDocumentation)content).Save();
            }
            if (driverDocument != null)
            {
                driverDocument.Save(driverFile);
                DESystem.Instance.OutputWindow.AppendText(string.Format("Saved {0}\r\n", driverFile));
            }
        }

        private void dockPanel_ActiveDocumentChanged(object sender, EventArgs e)
        {
            EditorLua lua = dockPanel.ActiveDocument as EditorLua;
            if (lua != null && functions != null) functions.CurrentDocument = lua.ToolTipText;
        }
    }
}
