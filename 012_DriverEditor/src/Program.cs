// The driver editor's start: opens the driver database, creates DESystem and shows the main
// window, with the driver project named on the command line if there is one.
using System;
using System.IO;
using System.Windows.Forms;
using DriverEditor.Data;

namespace DriverEditor
{
    public static class Program
    {
        /// <summary>
        /// The open driver project (.c4zproj); its folder holds the driver's files.
        /// </summary>
        public static string ProjectFile { get; set; }

        public static string ImagesFileDialogFilter = "Image Files (*.png;*.jpg;*.gif;*.bmp)|*.png;*.jpg;*.gif;*.bmp|All Files (*.*)|*.*";

        /// <summary>
        /// Where a file named without a folder is saved.
        /// </summary>
        public static string QuasarioDrivers
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Quasario", "Drivers"); }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Initialize(Application.StartupPath);

            MainForm form = new MainForm();
            if (args.Length > 0)
            {
                form.Shown += delegate { form.OpenProject(args[0]); };
            }
            Application.Run(form);
        }

        /// <summary>
        /// Makes the driver database (startPath\Data\Drivers.s3db) from Data\Drivers.sql when it
        /// does not answer yet, then initializes DESystem.
        /// </summary>
        public static void Initialize(string startPath)
        {
            DESystem.START_PATH = startPath;
            DB db = new DB();
            if (!db.TestConnection())
            {
                // One statement at a time: this SQLite provider fails on the empty statement that
                // follows the script's last semicolon inside a transaction, as ExecuteDBUpgrade
                // runs it.
                string script = File.ReadAllText(Path.Combine(Path.Combine(startPath, "Data"), "Drivers.sql"));
                foreach (string statement in script.Split(';'))
                {
                    if (statement.Trim().Length > 0) db.ExecuteNonQuery(statement + ";");
                }
            }
            DESystem.Instance.Initialize();
        }
    }
}
